using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN.FinderSystem;



public class Runner__PS0013 : MonoBehaviour
{
    /// <summary>
    /// Used only in the debug listing.
    /// </summary>
    public string RunnerName = string.Empty;
    /// <summary>
    /// Must match one of a Finder's SearchTypes exactly for this Runner to be found.
    /// </summary>
    public string TypeName = string.Empty;
    public float Range = 0;

    List<Runner__PS0013> RunnerList;

    /// <summary>
    /// 이 Runner를 소유한 주인님.
    /// Checker로 부터 주인님의 정체가 알려지고 이 Runner의 주인이 정해지면,
    /// Checker는 주인님에게 이 Runner가 '누가 소유했다' 라고 알린다.
    /// </summary>
    public MonoBehaviour Owner = null;

    public void Awake()
    {
        // Registers in Awake and leaves in OnDestroy, so the shared list holds only live Runners.
        RunnerList = Manager.get_RunnerList().Data;
        RunnerList.Add(this);
    }

    void OnDestroy()
    {
        RunnerList.Remove(this);
    }
}
