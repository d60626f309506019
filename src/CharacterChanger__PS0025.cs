/*
 * Keeps one map, shared by every instance, from a key prefab to the prefab that should replace it:
 * each component registers its own pair on Awake, and callers swap a prefab through
 * put_ChagerPrefab, which gives the key back unchanged when no pair exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterChanger__PS0025 : MonoBehaviour {

	// 변경될(키가 될) 프리팹을 설정해주세요.
	public GameObject key_Prefab;

	// 변경될(값이 될) 프리팹을 설정해주세요.
	public GameObject Change_Prefab;


	// 인스턴스 여러개를 사용하는 것은 괜찮지만 전역 변수에는 몰아 넣지는 말아주세요.
	static Dictionary<GameObject,GameObject> ChangePrefabs = null;


	 void Awake () {

		// 초기화.
		if(checkRequired())
			return;
		// Runs only when both prefabs are set; checkRequired logs the first missing one and
		// returns true to skip registration.
		reg_Prefab(key_Prefab, Change_Prefab);

	}

	bool checkRequired()
	{
		if(key_Prefab == null)
		{
			Debug.LogError(string.Format("‘{0}’값을 설정하지 않았습니다.\n" +
			                             "’{1}’게임오브젝트 속, ‘{2}’컴포넌트.", "key_Prefab", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject),"CharacterChanger__PS0025"));
			return true;
		}

		if(Change_Prefab == null)
		{
			Debug.LogError(string.Format("‘{0}’값을 설정하지 않았습니다.\n" +
			                             "’{1}’게임오브젝트 속, ‘{2}’컴포넌트.", "Change_Prefab", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "CharacterChanger__PS0025"));
			return true;
		}
		return false;
	}


	// 등록.
	public static void reg_Prefab (GameObject _key,GameObject _obj) {

		// The map is created on first registration, so a lookup before that sees null and returns
		// the key.
		if(ChangePrefabs == null)
			ChangePrefabs = new Dictionary<GameObject, GameObject>();

		// 이미 있다면 등록 안함.
		if(ChangePrefabs.ContainsKey(_key))
			return;
		
		// The first pair for a key wins, and later pairs with the same key are ignored.
		ChangePrefabs.Add(_key,_obj);
	}

	// 변경 하고 다시 설정.
	public static GameObject put_ChagerPrefab (GameObject _key) {

		if(ChangePrefabs == null || !ChangePrefabs.ContainsKey(_key))
			return _key;
		
		return ChangePrefabs[_key];
	}

	public static void clear_ChangePrefabList () {

		ChangePrefabs = new Dictionary<UnityEngine.GameObject, UnityEngine.GameObject> ();

	}
}
