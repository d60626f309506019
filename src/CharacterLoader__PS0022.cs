/*
 * Each frame after updates, while its named character list is short enough, this component loads
 * the prefabs of one child setter whose object name matches a zone reported by the assigned mover.
 * It then destroys that setter and drops it from the list, so each setter loads only once. Setters
 * are gathered from the children in Awake. Without a mover the component disables itself until
 * reStart supplies one. The blocker object is handed from setter to setter by reference, so each
 * setter can keep, replace or clear the one the previous setter left.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterLoader__PS0022 : MonoBehaviour
{
    /// <summary>
    /// Loading proceeds only while the named list holds at most this many entries, and a value
    /// below 1 turns the limit off. Example: with 5 and 6 entries, loading pauses.
    /// </summary>
    public int triggerCharCount;

    public Mover_ZSE__PS0020 mover;

    private NamedList__PS0016 CharacterList;
    /// <summary>
    /// Holds the current blocker instance between setter loads; All_Load updates it through ref.
    /// </summary>
    private GameObject Blocker;
    

    public List<cl_Setter__PS0022> setterList = new List<cl_Setter__PS0022>();
    public string listName = string.Empty;

    void Awake()
    {
        setterList = new List<cl_Setter__PS0022>(GetComponentsInChildren<cl_Setter__PS0022>());

        if (!string.IsNullOrEmpty(listName))
        {
            // Runs only when listName is set; otherwise CharacterList stays null and isOKLoad
            // ignores the count.
            CharacterList = NamedList__PS0016.AddList(listName);
        }

        Stop_nohadMover();
    }

    void checkRequired()
    {
        if (setterList.Count == 0)
        {
            Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 셋터가 하나도 없습니다.", "CharacterLoader__PS0022", name));
            return;
        }
    }

    void Stop_nohadMover()
    {
        if (mover == null)
        {
            enabled = false;
        }
    }

    public void reStart(Mover_ZSE__PS0020 _mover)
    {
        mover = _mover;
        enabled = true;
    }
	
	void LateUpdate ()
    {
        if (isOKLoad())
        {
            CharacterLoad();
        }
	}

    bool isOKLoad()
    {
        if (triggerCharCount < 1)
        {
            return true;
        }

        if (CharacterList == null)
        {
            return true;
        }

        int t_CharCunt = CharacterList.get_Datas().Length;

        if (t_CharCunt <= triggerCharCount)
        {
            return true;
        }

        return false;
    }

    void CharacterLoad()
    {
        // Iterating backward keeps RemoveAt from shifting unvisited entries, and the return after
        // a match means at most one setter loads per frame.
        for (int i = setterList.Count - 1; i > -1; i--)
        {
            cl_Setter__PS0022 setter = setterList[i];
            bool isInZone = false;

            Zone__PS0020[] innerZones = mover.get_InnerZones();

            foreach (Zone__PS0020 zone in innerZones)
            {
                if (setter.name == zone.name)
                {
                    isInZone = true; break;
                }
            }

            if ( isInZone )
            {
                setter.All_Load(ref Blocker);
                Destroy(setter);
                setterList.RemoveAt(i);
                return;
            }

        }
    }
}
