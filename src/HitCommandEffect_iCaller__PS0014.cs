using UnityEngine;
using System.Collections.Generic;

using System.Linq;
using ZENRIVAN.KeyValue;


/// <summary>
/// 충돌 지점의 위치로 키밸류에 저장된 이펙트 명령들을 만들어 GlobalCommand로 실행하는 아이 캐스터.
/// </summary>
public class HitCommandEffect_iCaller__PS0014 : IntruderCaller__PS0008
{
    /// <summary>
    /// !!! Never delete it. 
    /// key-value cluster 의 존재를 위해서 필요하다.
    /// 만약 어떠한 key-value도 이 아이캐스터 가 생성한 것이 없다면 삭제되어도 상관없다. 
    /// </summary>
    public CharacterCombo__PS0006 cCombo;

    /// <summary>
    /// Key-value cluster save 
    /// </summary>
    ZENRIVAN.KeyValue.Cluster kvCluster;
    int myKey;
    public string myKeyName = "Hit_EffectCommand";
    
    public bool SelfCreateKeyValue = true;
    public string CommnadName = "Effect";
    public string CommnadFunctionName = "PositionEffect";

    void Awake()
    {
        myKey = ZENRIVAN.KeyReg.Manager.keyReg(myKeyName);

        // Calls cCombo's Awake directly so its kvCluster exists before this component reads it.
        cCombo.Awake();
        kvCluster = cCombo.kvCluster;

        if (SelfCreateKeyValue)
        {
            // Adds a Perm key-value under myKeyName when SelfCreateKeyValue is on; turn it off
            // only if something else creates this key.
            kvCluster.Add(new ZENRIVAN.KeyValue.Perm_KeyValue(myKeyName));
        }
    }

    /// <summary>
    /// 이 IntruderCaller 이 Awake 되기 전까지의 시간 동안에 발생한 오류 체크.
    /// The function that check error happenned before Awake time.
    /// </summary>
    void checkRequired()
    {
        if (cCombo == null)
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)에 {2}값을 설정하지 않았습니다.",
                GetType().Name, name, "cCombo"));
            return;
        }
        if (string.IsNullOrEmpty(myKeyName))
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)에 {2}값을 설정하지 않았습니다.",
                GetType().Name, name, "myKeyName"));
            return;
        }
    }

    /// <summary>
    /// 이 IntruderCaller 이 Awake 된 이후에 발생하는 오류 체크.
    /// The function that check error happenned after Awake time.
    /// </summary>
    void checkAvailable_keyValue()
    {
        ZENRIVAN.KeyValue.KeyValue data = kvCluster.get_keyValue(myKey);

        if (data == null)
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)의 키 밸류에 '{2}'의 키를 가진 키밸류가 없습니다.",
                GetType().Name, name, myKeyName));
            return;
        }

        ZENRIVAN.KeyValue.Perm_KeyValue result = data as ZENRIVAN.KeyValue.Perm_KeyValue;

        if (result == null)
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)의 키 밸류에 '{2}'의 키밸류는 Perm 형식 아닙니다.",
                GetType().Name, name, myKeyName));
            return;
        }
    }


    public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        var h_CommandList = kvCluster.get_data<string>(myKey);

        // No stored commands means nothing is run.
        if (h_CommandList == null || h_CommandList.Length == 0)
        {
            return;
        }

        Vector3 hitPoint = _col.contacts[0].point;

        List<string> CommandList = new List<string>();
        foreach (var item in h_CommandList)
        {
            // Builds one command per stored item, ten fields joined by '~': the command name, the
            // function name, hit x, y and z, "DOT", three zeros and the item.
            string CommandStr = string.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}~{7}~{8}~{9}",
                CommnadName, CommnadFunctionName, hitPoint.x, hitPoint.y, hitPoint.z, "DOT", 0f, 0f, 0f, item);
            CommandList.Add(CommandStr);
        }

        GlobalCommand__PS0023.executeCommand(CommandList.ToArray());
    }

    public override void at_Enable(Intruder__PS0008 _intruder)
    {

    }

    public override void at_Disable(Intruder__PS0008 _intruder)
    {

    }
}
