/*
 * Each LateUpdate rebuilds the list of unowned runners within reach of this finder, sorted nearest
 * first, and hands every caller a copy. Runners register in a global list shared through the
 * FinderSystem Manager, and the finder reads that list. A runner counts when the sum of both Range
 * values is at least their distance apart and its Owner is null. ownership_Near then claims the
 * nearest such runner for a given owner. The Manager also formats the global list as text for
 * on-screen display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 범위 안에 있는 Runner들을 찾아 Caller들에게 알려주는 컴포넌트.
/// </summary>
public class Finder__PS0013 : MonoBehaviour
{
    public float Range;
    public string[] SearchTypes;

    [HideInInspector]
    public List<Runner__PS0013> RunnerList;

    public FinderCaller__PS0013[] Callers;

    public string FinderName = string.Empty;
    public string Description = string.Empty;

    /// <summary>
    /// 범위 안에 있고 주인이 없는 Runner들. 가까운 순서로 정렬되어 있다.
    /// </summary>
    public Runner__PS0013[] inRangeList = new Runner__PS0013[0];

    void Awake()
    {
        RunnerList = ZENRIVAN.FinderSystem.Manager.get_RunnerList().Data;
    }

    void checkRequired()
    {
        checkSearchType();
    }

    void checkSearchType()
    {
        Dictionary<string, int> checkedTypes = new Dictionary<string, int>();

        foreach (string searchType in SearchTypes)
        {
            // Returns at the first duplicate, so only one duplicate is reported per check.
            if (checkedTypes.ContainsKey(searchType))
            {
                Debug.LogError
                    (string.Format
                    ("{0} 게임 오브젝트 속 Finder__PS__0013 컴포넌트의 SearchTypes 변수에 '{1}'값이 중복되어 설정되었습니다.",
                    name, searchType));
                return;
            }

            checkedTypes.Add(searchType, 0);
        }
    }

    void LateUpdate()
    {
        find_Targets();

        foreach (FinderCaller__PS0013 caller in Callers)
        {
            // Each caller gets its own array copy, so changing that array does not alter
            // inRangeList or what other callers received.
            caller.update_AvaliableOwnership(new List<Runner__PS0013>(inRangeList).ToArray());
        }
    }

    /// <summary>
    /// 가장 가까운 주인 없는 Runner를 _Owner의 소유로 정하고 넘겨줍니다.
    /// _Owner가 없으면 이 Finder가 주인이 됩니다.
    /// </summary>
    public Runner__PS0013 ownership_Near(MonoBehaviour _Owner)
    {
        MonoBehaviour owner = _Owner;

        if (owner == null)
        {
            owner = this;
        }

        // inRangeList comes from the last LateUpdate. A runner claimed since then fails the Owner
        // check, so two calls in one frame get different runners.
        foreach (Runner__PS0013 runner in inRangeList)
        {
            if (runner.Owner == null)
            {
                runner.Owner = owner;
                return runner;
            }
        }

        // Null when every listed runner already has an owner or the list is empty.
        return null;
    }

    void find_Targets()
    {
        List<RunnerDistance> allDistances = new List<RunnerDistance>();

        foreach (string searchType in SearchTypes)
        {
            allDistances.AddRange(find_Targets_for_oneType(searchType));
        }

        List<RunnerDistance> innDistances = new List<RunnerDistance>();

        foreach (RunnerDistance rd in allDistances)
        {
            if (rd.isInn)
            {
                innDistances.Add(rd);
            }
        }

        // Sort_RD empties the list it is given, so only the returned list holds the runners.
        innDistances = Sort_RD(innDistances);

        List<Runner__PS0013> runners = new List<Runner__PS0013>();

        foreach (RunnerDistance rd in innDistances)
        {
            runners.Add(rd.Runner);
        }

        inRangeList = runners.ToArray();
    }

    /// <summary>
    /// 거리가 가까운 순서로 정렬합니다. Sources는 비워집니다.
    /// </summary>
    List<RunnerDistance> Sort_RD(List<RunnerDistance> Sources)
    {
        List<RunnerDistance> sorted = new List<RunnerDistance>();

        if (Sources.Count == 0)
        {
            return sorted;
        }

        do
        {
            RunnerDistance nearest = null;

            foreach (RunnerDistance rd in Sources)
            {
                // Strict greater-than keeps the earliest of equal distances, so ties stay in list
                // order. For example, distances 3, 1, 3 come out as 1, then the first 3, then the
                // second 3.
                if (nearest == null || nearest.Distance > rd.Distance)
                {
                    nearest = rd;
                }
            }

            // Selection sort: each pass removes the nearest remaining entry, so n runners take n
            // passes over a shrinking list.
            Sources.Remove(nearest);
            sorted.Add(nearest);
        }
        while (Sources.Count > 0);

        return sorted;
    }

    RunnerDistance[] find_Targets_for_oneType(string _targetType)
    {
        List<RunnerDistance> result = new List<RunnerDistance>();

        foreach (Runner__PS0013 runner in RunnerList)
        {
            if (runner.TypeName == _targetType)
            {
                result.Add(new RunnerDistance(runner, this));
            }
        }

        return result.ToArray();
    }

    public class RunnerDistance
    {
        public float Distance;
        public Runner__PS0013 Runner;
        public Finder__PS0013 originFinder;
        public float innDistance;
        public bool isInn;

        public RunnerDistance(Runner__PS0013 _Runner, Finder__PS0013 _originFinder)
        {
            Runner = _Runner;
            originFinder = _originFinder;

            Distance = Vector3.Distance(Runner.transform.position, originFinder.transform.position);
            // The runner and finder ranges add up. With ranges 1 and 2, a runner counts up to 3
            // units away, and exactly 3 is included.
            innDistance = _Runner.Range + _originFinder.Range;

            if (innDistance >= Distance && Runner.Owner == null)
            {
                isInn = true;
            }
        }
    }
}

namespace ZENRIVAN.FinderSystem
{
    /// <summary>
    /// 'Variables' are consists of 'Setter's member.
    /// And 'Variables' are showed at 'Behaviours'.
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// Key under which the shared runner list is kept as a global value.
        /// </summary>
        const string FinderSystemGlobalKey = "^&* Finder System Global Key ^&*";

        public static void toScreen(float _height)
        {
            GUI.Label(
                new Rect(0, _height, Screen.width, Screen.height),
                get_RunnerLsit_InforString()
                );
        }

        public static string get_RunnerLsit_InforString()
        {
            Runner__PS0013[] List_arr = get_RunnerList().Data.ToArray();

            string output = string.Empty;

            for (int i = 0; i < List_arr.Length; i++)
            {
                Runner__PS0013 el = List_arr[i];

                if (!string.IsNullOrEmpty(output))
                {
                    output += "\n";
                }

                // The index is padded to four digits. For example, item 7 of type "T" named "N"
                // prints "0007. T    N".
                output += string.Format("{0:D4}. {1}    {2}", i, el.TypeName, el.RunnerName);
            }

            // Empty output means the list had no runners, so a no-data line replaces the header.
            if (output.Length == 0)
            {
                output = "RunnerList : No Data";
            }
            else
            {
                output = "RunnerList : \n\n" + output;
            }

            return output;
        }
        public static Global_Value<List<Runner__PS0013>> get_RunnerList()
        {
            Global_Value<List<Runner__PS0013>> globValue =
                new Global_Value<List<Runner__PS0013>>
                    (
                        true,
                        FinderSystemGlobalKey,
                        new List<Runner__PS0013>()
                    );

            return globValue;
        }
    }
}
