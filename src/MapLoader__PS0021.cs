/*
 * Streams map pieces by section. Each frame, when the mover reports exactly one inner section,
 * MapLoader finds the child LoadSet whose sectionName matches that section's name. It destroys
 * loaded maps the set does not list and instantiates listed prefabs not yet loaded. Loaded maps
 * are tracked by instance name, which createMap sets to the prefab name, so all matching is by
 * name. Maps from AwakeMpas are created once at start and stay until an active set leaves them
 * out. Without a mover the component disables itself until reStart.
 */
using UnityEngine;
using System.Collections.Generic;


public class LoadSet__PS0021 : MonoBehaviour
{
    public GameObject[] prefabs;
    /// <summary>
    /// Compared with the name of the mover's single inner section.
    /// </summary>
    public string sectionName = string.Empty;

    void Awake()
    {
    }


    void checkRequired()
    {
        if (string.IsNullOrEmpty(sectionName))
        {
            Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 지정하지 않았습니다.", "LoadSet__PS0021", name, "sectionName"));
            return;
        }
        if (prefabs == null || prefabs.Length == 0)
        {
            Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 지정하지 않았습니다.", "LoadSet__PS0021", name, "prefabs"));
            return;
        }

    }
}

public class MapLoader__PS0021 : MonoBehaviour
{
    public Mover_ZSE__PS0020 Mover;

    [SerializeField]
    private LoadSet__PS0021[] mySets;

    [SerializeField]
    private GameObject[] AwakeMpas;

    public List<GameObject> Loaded_Maps = new List<GameObject>();



    void Awake()
    {
        // Maps are created before the mover check, so the awake maps exist even when the component
        // is then disabled.
        research_Loader();
        createMaps_atAwake();
        disableAwake();
    }

    void disableAwake()
    {
        if (Mover == null)
        {
            enabled = false;
        }
    }

    void checkRequired()
    {
        if (mySets == null || mySets.Length == 0)
        {
            Debug.LogError(string.Format("'{0}'게임오브젝트 및 그 자식 게임오브젝트에 설정된 '{1}'이 하나도 없습니다. '{2}'컴포넌트 실행에 '{1}'가 필요합니다.", name, "LoadSet__PS0021", "MapLoader__PS0021"));
            return;
        }
    }

    void createMaps_atAwake()
    {
        if (AwakeMpas == null || AwakeMpas.Length == 0)
        {
            return;
        }

        foreach (GameObject g in AwakeMpas)
        {
            createMap(g);
        }
    }


    public void reStart(Mover_ZSE__PS0020 _mover)
    {
        Mover = _mover;
        enabled = true;
    }

    public void research_Loader()
    {
        mySets = gameObject.GetComponentsInChildren<LoadSet__PS0021>();
    }

    void LateUpdate()
    {
        LoadMap();
    }

    void LoadMap()
    {
        Section__PS0020[] t_Sections = Mover.get_InnerSections();

        // With zero or several inner sections the loaded maps stay unchanged.
        if (t_Sections.Length != 1)
        {
            return;
        }

        LoadSet__PS0021 t_LoadSet = get_LoadSet(t_Sections[0].name);

        if (t_LoadSet == null)
        {
            return;
        }

        Delete_NoSetMap(t_LoadSet);
        createMap_need(t_LoadSet);
    }

    void createMap_need(LoadSet__PS0021 _loadSet)
    {
        // A prefab is needed when no loaded map shares its name. Example: with set {A, B} and A
        // already loaded, only B is created.
        List<GameObject> t_buff = new List<GameObject>();

        foreach (GameObject prefab in _loadSet.prefabs)
        {
            bool t_isValid = true;

            foreach (GameObject Loaded in Loaded_Maps)
            {
                if (prefab.name == Loaded.name)
                {
                    t_isValid = false;
                    break;
                }
            }

            if (t_isValid)
            {
                t_buff.Add(prefab);
            }
        }

        foreach (GameObject p in t_buff)
        {
            createMap(p);
        }

    }

    void createMap(GameObject _prefab)
    {
        GameObject t_buff = Object.Instantiate(_prefab) as GameObject;
        // Naming the instance after the prefab drops Unity's "(Clone)" suffix, so later name
        // comparisons match.
        t_buff.name = _prefab.name;
        Loaded_Maps.Add(t_buff);
    }

    void Delete_NoSetMap(LoadSet__PS0021 _loadSet)
    {
        // Iterating backward keeps RemoveAt from skipping entries.
        for (int i = Loaded_Maps.Count - 1; i > -1; i--)
        {
            GameObject t_preLoaded = Loaded_Maps[i];

            foreach (GameObject prefab in _loadSet.prefabs)
            {
                if (prefab.name == t_preLoaded.name)
                {
                    // Nulling the local marks this map as listed, so it is kept.
                    t_preLoaded = null;
                    break;
                }
            }

            if (t_preLoaded != null)
            {
                Destroy(t_preLoaded);
                Loaded_Maps.RemoveAt(i);
            }
        }
    }

    LoadSet__PS0021 get_LoadSet(string setName)
    {
        foreach (LoadSet__PS0021 t_LoadSet in mySets)
        {
            if (t_LoadSet.sectionName == setName)
            {
                return t_LoadSet;
            }
        }
        return null;
    }
}
