/*
 * Reads every row of the workbook from aEvent_Linker into AEList. Init adds an AnimationEvent to
 * each row's clip, except end-only rows, with the row's index as the int parameter, then collects
 * the child callers. When an event fires, the row runs only if its clip equals mainAnimation,
 * which regEndEvents sets. Running a row calls its global method, then one AM_Caller chosen from
 * its caller string, then any global command. regEndEvents first runs the end rows stored for the
 * previous clip, so it acts as the switch between clips. Init must run before any event or clip
 * switch, because runCaller searches the callers array it fills.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine;

using ZENRIVAN.KeyValue;
using ZENRIVAN.SSIO;
using ZENRIVAN.ActionMethod;
using ZENRIVAN.GlobalMethod;

/// <summary>
/// AnimationEvent호출 Method.cs
/// </summary>
public class ActionMethod__PS0010 : MonoBehaviour
{
    public const string gmParametaSeparator = "&ActionMethod_Parameta$";

	public Linker_SSIO__PS0001 aEvent_Linker;

    public CharacterAction__PS0004 cAction;
    public GameObject MainObj;

    public AM_Caller__PS0010[] callers;

    //------------
    // Cache
    //------------
    AEList_inner _AEList = null;
    /// <summary>
    /// Built on first access and then reused, so the row indexes stored in animation events keep
    /// pointing at the same rows.
    /// </summary>
    AEList_inner AEList
    {
        get
        {
            if (_AEList == null)
            {
                _AEList = new AEList_inner(aEvent_Linker.get_workBook());
            }
            return _AEList;
        }
    }

    /// <summary>
    /// ParsingString uses these three separators. With the defaults, "*A=1?B=2" is split on "?"
    /// into entries, each entry is split on "=" into a name and an option, and a leading "*" marks
    /// the name for ChangeLately.
    /// </summary>
    public string latelyCheckMark = "*";
    public string OptionSeparator = "=";
    public string ArraySeparator = "?";

    public string mainAnimation = string.Empty;
    /// <summary>
    /// End rows (isEnd or isEndOnly) of the clip in mainAnimation. They are run and replaced by the
    /// next regEndEvents call.
    /// </summary>
    ZENRIVAN.ActionMethod.Data[] EndMethdos = new ZENRIVAN.ActionMethod.Data[0];

    void Awake()
    {
    }

    /// <summary>
    /// Logs an error for the first of the three references found null and stops checking at that
    /// point.
    /// </summary>
    void check_requiredComp()
    {
        if (aEvent_Linker == null)
        {
            Debug.LogError(string.Format("aEvent_Linker에 값이 설정되지 않았습니다.\n{0}게임 오브젝트 속 {1} 컴포넌트에 설정해 주세요.", this.name, "ActionMethod__PS0010"));
            return;
        }

        if (cAction == null)
        {
            Debug.LogError(string.Format("cAction에 값이 설정되지 않았습니다.\n{0}게임 오브젝트 속 {1} 컴포넌트에 설정해 주세요.", this.name, "CharacterAction__PS0004"));
            return;
        }

        if (MainObj == null)
        {
            Debug.LogError(string.Format("MainObj에 값이 설정되지 않았습니다.\n{0}게임 오브젝트 속 {1} 컴포넌트에 설정해 주세요.", this.name, "CharacterAction__PS0004"));
            return;
        }
    }

    /// <summary>
    /// Events are registered first and the callers are gathered after. GetComponentsInChildren also
    /// includes a caller on this object itself.
    /// </summary>
    public void Init()
    {
        reg_AllActionMethod();
        callers = GetComponentsInChildren<AM_Caller__PS0010>();
    }

    /// <summary>
    /// Runs the global method and caller of each stored end row, but not the global command. It
    /// then makes _clipName the active clip and stores its end rows. On the first call EndMethdos
    /// is empty, so nothing runs.
    /// </summary>
    public void regEndEvents(string _clipName)
    {
        // old
        foreach (ZENRIVAN.ActionMethod.Data vv in EndMethdos)
        {
            vv.RunGlobalMethod();
            runCaller(vv.Caller_Name);
        }

        mainAnimation = _clipName;
        EndMethdos = AEList.get_EndDatas(_clipName);
    }

    public void reg_AllActionMethod()
    {
        for (int ii = 0; ii < AEList.Count; ii++)
        {
            ZENRIVAN.ActionMethod.Data xx = AEList[ii];

            // End-only rows get no animation event and run only through regEndEvents.
            if (xx.isEndOnly == true)
                continue;

            AddActionMethod(ii, xx);
        }
    }

    /// <summary>
    /// The event invokes ae_CallBack_Method__PS0010 by name at the row's time, passing _index so
    /// the callback can find the row again in AEList.
    /// </summary>
    public void AddActionMethod(int _index, ZENRIVAN.ActionMethod.Data _d)
    {
        AnimationEvent aEv = new AnimationEvent();
        aEv.time = _d.Time;
        aEv.functionName = "ae_CallBack_Method__PS0010";
        aEv.intParameter = _index;

        animation[_d.ClipName].clip.AddEvent(aEv);
    }

    /// <summary>
    /// _index is a position in AEList. Events from a clip other than mainAnimation are ignored.
    /// </summary>
    public void ae_CallBack_Method__PS0010(int _index)
    {
        ZENRIVAN.ActionMethod.Data lateData = AEList[_index];

        if (mainAnimation != lateData.ClipName)
            return;

        lateData.RunGlobalMethod();

        runCaller(lateData.Caller_Name);

        if (string.IsNullOrEmpty(lateData.GlobalCommand) == false)
        {
            // Every "~~" becomes "~name~" using MainObj's name. For example, "hit~~" on an object
            // named Hero becomes "hit~Hero~".
            string realCommand = lateData.GlobalCommand.Replace("~~",
                string.Format("~{0}~", MainObj.name));

            GlobalCommand__PS0023.executeCommand(realCommand);
        }
    }

    /// <summary>
    /// Parses the caller string, lets ChangeLately swap in a group's remembered caller, and then
    /// runs exactly one caller.
    /// </summary>
    void runCaller(string _originStr)
    {
        if (string.IsNullOrEmpty(_originStr) == true)
            return;
        
        List<string> CallerNames;
        List<string> Options;
        List<bool> isLately;

        ParsingString(_originStr, out CallerNames, out Options, out isLately);
        ChangeLately(ref CallerNames, ref Options, ref isLately);
        Run_OldColler(ref CallerNames, ref Options);        
    }

    /// <summary>
    /// With several names, the caller with the smallest LatelyNum wins, and on a tie the earliest
    /// wins. For example, values 3, 1, 1 pick the second entry with its option. With one name, that
    /// caller is used directly.
    /// </summary>
    void Run_OldColler(ref List<string> CallerNames, ref List<string> Options)
    {
        AM_Caller__PS0010 judgeCaller = null;
        string judgeOption = string.Empty;
        uint judgeLatelyNum = 0;

        if (CallerNames.Count > 1)
        {
            for (int ii = 0; ii < CallerNames.Count; ii++)
            {
                AM_Caller__PS0010 test = get_Caller(CallerNames[ii]);

                uint testLatley = test.LatelyNum();

                if (judgeCaller == null)
                {
                    judgeCaller = test;
                    judgeLatelyNum = testLatley;
                    judgeOption = Options[ii];
                }
                else if (testLatley < judgeLatelyNum)
                {
                    judgeCaller = test;
                    judgeLatelyNum = testLatley;
                    judgeOption = Options[ii];
                }
                    
            }
        }
        else
        {
            judgeCaller = get_Caller(CallerNames[0]);
            judgeOption = Options[0];
        }

        // The current animation name and play time are passed so that AM_Caller skips a second
        // trigger at the same animation and time.
        judgeCaller.call_Method(cAction.Played_animName, cAction.PlayTime,  judgeOption);

        // Records the chosen caller's methodName in its group. A later "*"-marked entry for a
        // caller in that group is then replaced by this name.
        if (judgeCaller.LatelyGroup != null)
            judgeCaller.LatelyGroup.LatelyCaller = judgeCaller.methodName;
    }

    /// <summary>
    /// Only the first "*"-marked entry is handled, and only its name changes while its option
    /// stays. If that caller has no LatelyGroup, the list is left unchanged.
    /// </summary>
    void ChangeLately(ref List<string> CallerNames, ref List<string> Options, ref List<bool> isLately)
    {
        for (int ii = 0; ii < isLately.Count; ii++)
        {
            if (isLately[ii] == false)
                continue;

            AM_Caller__PS0010 cc = get_Caller(CallerNames[ii]);

            if (cc.LatelyGroup == null)
                return;

            CallerNames[ii] = cc.LatelyGroup.LatelyCaller;

            return;
        }
    }

    /// <summary>
    /// Linear search by methodName. The first match wins, and null is returned when no caller
    /// matches.
    /// </summary>
    AM_Caller__PS0010 get_Caller(string _callerName)
    {
        foreach (AM_Caller__PS0010 vv in callers)
        {
            if (vv.methodName == _callerName)
                return vv;
        }

        return null;
    }

    /// <summary>
    /// For example, "*A=1?B=2" gives names [A, B], options [1, 2] and isLately [true, false]. Each
    /// entry needs a non-empty name and an OptionSeparator, or the indexing throws. Text after a
    /// second OptionSeparator is dropped.
    /// </summary>
    void ParsingString(string originStr, out List<string> CallerNames, out List<string> Options, out List<bool> isLately)
    {
        CallerNames = new List<string>();
        Options = new List<string>();
        isLately = new List<bool>();

        string[] strArray = originStr.Split(new string[] { ArraySeparator }, StringSplitOptions.None);

        foreach (string vv in strArray)
        {
            string[] strElement = vv.Split(new string[] { OptionSeparator }, StringSplitOptions.None);

            // Only the first character of the name is compared with latelyCheckMark. The mark is
            // then cut off with Substring(1).
            if (strElement[0][0] + string.Empty == latelyCheckMark)
            {
                CallerNames.Add(strElement[0].Substring(1));
                isLately.Add(true);
            }
            else
            {
                CallerNames.Add(strElement[0]);
                isLately.Add(false);
            }

            Options.Add(strElement[1]);
        }
    }

    /// <summary>
    /// Used as the type argument of the GlobalMethod.Manager that each Data row builds.
    /// </summary>
    public delegate void Del_eventMethod(ZENRIVAN.ActionMethod.Data _data);

    /// <summary>
    /// 내부클래스
    /// </summary>
    public class AEList_inner : List<ZENRIVAN.ActionMethod.Data>
    {
        /// <summary>
        /// Sheets are read in order and their rows are appended, so a row's index is its position
        /// across all sheets joined together.
        /// </summary>
        public AEList_inner(WorkBook _wb)
        {
            foreach (Sheet vv in _wb)
            {
                readData_fromSheet(vv);
            }
        }

        public void readData_fromSheet(Sheet _sheet)
        {
            foreach (ZENRIVAN.SSIO.Data vv in _sheet)
            {
                Add(new ZENRIVAN.ActionMethod.Data(vv));
            }
        }

        /// <summary>
        /// Returns the rows whose ClipName matches, in list order. The array is empty when there is
        /// no match.
        /// </summary>
        public ZENRIVAN.ActionMethod.Data[] get_Datas(string _clipName)
        {
            List<ZENRIVAN.ActionMethod.Data> getDatas = new List<ZENRIVAN.ActionMethod.Data>();

            foreach (ZENRIVAN.ActionMethod.Data vv in this)
            {
                if (vv.ClipName == _clipName)
                    getDatas.Add(vv);
            }

            return getDatas.ToArray();
        }

        /// <summary>
        /// isEnd rows run both at their event time and at a clip switch. isEndOnly rows run only at
        /// the switch.
        /// </summary>
        public ZENRIVAN.ActionMethod.Data[] get_EndDatas(string _clipName)
        {
            ZENRIVAN.ActionMethod.Data[] getDatas = get_Datas(_clipName);

            List<ZENRIVAN.ActionMethod.Data> listDatas = new List<ZENRIVAN.ActionMethod.Data>();
            foreach (ZENRIVAN.ActionMethod.Data vv in getDatas)
            {
                if (vv.isEnd == true || vv.isEndOnly == true)
                    listDatas.Add(vv);
            }

            return listDatas.ToArray();
        }
    }

}
