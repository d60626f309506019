/*
 * Two components that each spawn one character at their own position and rotation in Awake and
 * then destroy their own game object, leaving the character unparented in the scene. The prefab
 * variant picks from prefab references in an array, while the other loads a prefab by name through
 * Resources. Both skip spawning when the current character already carries the chosen prefab's
 * name. When nothing was spawned, the selector object stays in the scene.
 */
using UnityEngine;

public class CharacterSelecter_Prefab__PS0022 : MonoBehaviour
{
    public GameObject[] CharacterPrefabs;

    [HideInInspector]
    public GameObject Character;

    /// <summary>
    /// -1 means not yet chosen; createCharacter turns any negative value into 0.
    /// </summary>
    [HideInInspector]
    public int Selected_Prefab = -1;

    
    void Awake()
    {
        createCharacter();

        DestroySelf();
    }

    void checkRequired()
    {
        if (CharacterPrefabs == null || CharacterPrefabs.Length == 0)
        {
            Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 설정된 케릭터가 하나도 없습니다.", "CharacterLoader__PS0022", name));
            return;
        }
    }

    void DestroySelf()
    {
        if (Character == null)
        {
            return;
        }

        // Detaching first keeps the spawned character alive, since it was parented to this object
        // and would be destroyed with it.
        Character.transform.parent = null;
        Destroy(gameObject);
    }

    public void createCharacter()
    {
        // With no prefabs nothing is spawned, so DestroySelf then leaves this object in place.
        if (CharacterPrefabs.Length == 0)
        {
            return;
        }
        // Only negative indexes are clamped to 0; other values are used as given.
        if (Selected_Prefab < 0)
        {
            Selected_Prefab = 0;

        }
        GameObject t_Prefab = CharacterPrefabs[Selected_Prefab];




        if (t_Prefab == null)
        {
            Debug.LogWarning(string.Format("선택한 인덱스의 프리팹은 null 입니다. ('{0}' 게임오브젝트 속 '{1}' 컴포넌트).", name, "CharacterLoader__PS0022"));
            return;
        }

        // The same-name check keeps the character already present instead of spawning a duplicate.
        if (Character != null && Character.name == t_Prefab.name)
        {
            return;
        }


        Character = Object.Instantiate(t_Prefab) as GameObject;
        Character.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        Character.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
        Character.name = t_Prefab.name;
        // The character stays under this object until DestroySelf detaches it.
        Character.transform.parent = transform;
    }

}
public class CharacterSelecter__PS0022 : MonoBehaviour
{
    public string[] CharacterPrefabNameList;

    [HideInInspector]
    public GameObject Character;

    [HideInInspector]
    public int SelectedCharactrer = -1;

    void Awake()
    {
        createCharacter();

        selfDestroy();
    }

    void checkRequired()
    {
        if (Character == null)
        {
            Debug.LogWarning(string.Format("'{0}' 컴포넌트('{1}' 게임오브젝트 속)에 케릭터가 생성되지 않았습니다. 설정일 올바른지 확인해주세요.", "CharacterSelecter__PS0022", name));
            return;
        }
    }

    void selfDestroy()
    {
        if (Character == null)
        {
            return;
        }

        Character.transform.parent = null;
        Destroy(gameObject);
    }

    public void createCharacter()
    {
        setIndex();

        GameObject t_Prefab = get_Prefab();

        if (t_Prefab == null)
        {
            return;
        }

        if (Character != null && Character.name == t_Prefab.name)
        {
            return;
        }


        // The old character is destroyed immediately so that only one exists once the new one is
        // created.
        if (Character != null)
        {
            DestroyImmediate(Character.gameObject);
        }


        Character = Object.Instantiate(t_Prefab) as GameObject;
        Character.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        Character.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
        // Unlike the prefab variant, the character is not parented here, so the detach in
        // selfDestroy changes nothing.
        Character.name = t_Prefab.name;
    }

    /// <summary>
    /// Normalizes the index: -1 becomes 0, a missing or empty list forces -1, and an index past the
    /// end wraps to 0. Example: index 3 with two names becomes 0.
    /// </summary>
    void setIndex()
    {
        if (SelectedCharactrer == -1)
        {
            SelectedCharactrer = 0;
        }

        if (CharacterPrefabNameList == null || CharacterPrefabNameList.Length == 0)
        {
            SelectedCharactrer = -1;
            return;
        }

        if (SelectedCharactrer >= CharacterPrefabNameList.Length)
        {
            SelectedCharactrer = 0;
            return;
        }
    }

    GameObject get_Prefab()
    {
        if (SelectedCharactrer < 0)
        {
            return null;
        }

        // A name that Resources cannot load gives null, which createCharacter treats as nothing to
        // spawn.
        return Resources.Load(CharacterPrefabNameList[SelectedCharactrer]) as GameObject;
    }

    /// <summary>
    /// Copies this object's current position and rotation onto an existing character, for example
    /// after the selector has moved.
    /// </summary>
    public void setPostion()
    {
        if (Character == null)
        {
            return;
        }

        Character.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        Character.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
    }
}
