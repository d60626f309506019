/*
 * Holds prefabs that CharacterLoader instantiates together when this setter's zone is entered, and
 * updates the single blocker object that the loader passes in by reference.
 */
using UnityEngine;

public class cl_Setter__PS0022 : MonoBehaviour
{
    public GameObject[] prefabs;

    public GameObject prefabBlocker;

    void Awake()
    {
              
    }

    void checkRequired()
    {
        if (prefabs.Length == 0)
        {
            Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 단 하나의 프리팹도 없습니다.", "cl_Setter__PS0022", name));
            return;
        }
        
    }

    public void All_Load(ref GameObject _preBlocker)
    {
        foreach (GameObject obj in prefabs)
        {
            Instantiate(obj);
        }

        // Blocker rules: with no blocker here the previous one is removed; a blocker with the same
        // name is kept; otherwise the old blocker is destroyed and this one is created. Example:
        // previous "WallA" and this "WallB" destroy WallA and create WallB.
        if (prefabBlocker == null && _preBlocker != null)
        {
            Destroy(_preBlocker);
            _preBlocker = null;
            return;
        }

        if (prefabBlocker == null)
        {
            return;
        }        

        if (_preBlocker != null && _preBlocker.name == prefabBlocker.name)
        {
            return;
        }

        if (_preBlocker != null)
            Destroy(_preBlocker);

        _preBlocker = Instantiate(prefabBlocker) as GameObject;
        // Naming the instance after the prefab lets the next setter's name comparison recognise
        // it.
        _preBlocker.name = prefabBlocker.name;
    }
}
