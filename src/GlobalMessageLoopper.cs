/*
 * Runs registered callbacks every frame from one shared component, created on first use on a
 * GameObject named "gmLooperObj". reg_Looper wraps a callback, its priority and its owner in a
 * GMLoop and inserts it into the Update or LateUpdate list in ascending priority. The matching
 * Unity message then calls the entries in list order. Entries whose owner has been destroyed are
 * dropped each frame, so owners need no unregister call.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalMessageLoopper__PS0000 : MonoBehaviour
{
    public List<GMLoop> Update_List = new List<GMLoop>();
    public List<GMLoop> LateUpdate_List = new List<GMLoop>();

    static GlobalMessageLoopper__PS0000 _gmLooper = null;
    void Update()
    {
        // Entries whose owning MonoBehaviour has been destroyed are removed before iterating, so a
        // dead owner's callback is never called. A copy is walked, so a loop registered by a
        // callback runs from the next frame.
        Del_Null(this.Update_List);
        foreach (GMLoop oneLoop in new List<GMLoop>(this.Update_List))
            oneLoop.LoopMethod();
    }
    void LateUpdate()
    {
        Del_Null(this.LateUpdate_List);
        foreach (GMLoop oneLoop in new List<GMLoop>(this.LateUpdate_List))
            oneLoop.LoopMethod();
    }
    /// <summary>
    /// Walks backward so RemoveAt never shifts an entry that has yet to be checked; a destroyed
    /// MonoBehaviour compares equal to null under Unity's equality rules.
    /// </summary>
    void Del_Null(List<GMLoop> _gmL)
    {
        // 오브젝트가 날아가는 경우 자기자신을 정리하면서 종료한다.
        for (int oneInt = _gmL.Count - 1; oneInt > -1; oneInt--)
        {
            if (_gmL[oneInt].mono == null)
            {
                _gmL.RemoveAt(oneInt);
            }
        }
    }
    public static void MethodList_to_Console()
    {
        Debug.Log(MethodList_to_String());
    }
    /// <summary>
    /// Going through gmLooper creates the looper if none exists yet.
    /// </summary>
    public static string MethodList_to_String()
    {
        string result = string.Empty;

        result += "Update :\n\n";
        result += MethodOneList_to_String(GlobalMessageLoopper__PS0000.gmLooper.Update_List);

        result += "LateUpdate :\n\n";
        result += MethodOneList_to_String(GlobalMessageLoopper__PS0000.gmLooper.LateUpdate_List);

        return result;
    }

    public static string MethodOneList_to_String(List<GMLoop> target_List)
    {
        string result = string.Empty;
        foreach (GMLoop oneLoop in target_List)
        {
            result += string.Format("{0}\t{1}\n", oneLoop.Priority, oneLoop.mono.gameObject.name);
        }
        return result;
    }



    /// <summary>
    /// If the cached component has been destroyed it compares as null, so a new GameObject with
    /// empty lists is created.
    /// </summary>
    static GlobalMessageLoopper__PS0000 gmLooper
    {
        get
        {
            if (_gmLooper == null)
            {
                GameObject gmObj = new GameObject("gmLooperObj");
                _gmLooper = gmObj.AddComponent<GlobalMessageLoopper__PS0000>();
            }

            return _gmLooper;
        }
    }
    public static void reg_Looper(int _Priority, GMLoop.LooperKinds _looperType, MonoBehaviour _mono, GMLoop.LoopDelegate _loopDelegate)
    {
        GMLoop new_gmLoop = new GMLoop(_Priority, _looperType, _mono, _loopDelegate);
        // Any kind other than LateUpdate goes to the Update list.
        switch (_looperType)
        {
            case GMLoop.LooperKinds.LateUpdate:
                Add_Infor(new_gmLoop, GlobalMessageLoopper__PS0000.gmLooper.LateUpdate_List);
                break;
            default:
                Add_Infor(new_gmLoop, GlobalMessageLoopper__PS0000.gmLooper.Update_List);
                break;
        }
    }
    static void Add_Infor(GMLoop gmLoop_Infor, List<GMLoop> _list)
    {
        // Inserts before the first entry with a strictly higher priority, so equal priorities keep
        // registration order. Into priorities [50, 100, 100], a 60 goes to index 1 and a 100 goes
        // after the last 100.
        for (int one = 0; one < _list.Count; one++)
        {
            if (_list[one].Priority > gmLoop_Infor.Priority)
            {
                _list.Insert(one, gmLoop_Infor);
                return;
            }
        }

        _list.Add(gmLoop_Infor);
    }

}

public class GMLoop
{
    public delegate void LoopDelegate();
    public enum LooperKinds { LateUpdate, Update }
    public LooperKinds looperType;
    public MonoBehaviour mono;
    public LoopDelegate LoopMethod;
    /// <summary>
    /// Lower values run earlier within a frame; the constructor always overwrites this default.
    /// </summary>
    public int Priority = 100;

    public GMLoop(int _Priority, LooperKinds _looperType, MonoBehaviour _mono, LoopDelegate _LoopMethod)
    {
        Priority = _Priority;
        looperType = _looperType;
        mono = _mono;
        LoopMethod = _LoopMethod;
    }
}
