/*
 * Copies the layout of its child positioners into a character loader as three parallel arrays, so
 * index n of Positions, Prefabs and OptionKeyNames describes the same child.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSetter__PS0025 : MonoBehaviour {

	// 세팅으로 인해 갱신할 로더를 설정해주세요.
	public CharaterLoader__PS0025 TargetLoader;

	// 세팅 로더를 갱신합니다. 
	// 이 후 게임오브젝트는 삭제 해도됩니다.
	public void Update_toLoader () {
	
		if(TargetLoader == null)
		{
			Debug.LogError(string.Format("'{0}’ 값을 지정하지 않았습니다.\n" +
			                             "'{1}' 게임오브젝트 속.", "TargetLoader", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject)));
			return;
		}

		// 자식 중 CharacterSetterPositionner를 탐색.
		CharacterSetterPositionner__PS0025[] Settings = GetComponentsInChildren<CharacterSetterPositionner__PS0025>();

		List<Vector3> TempPositions = new List <Vector3>();
		List<GameObject> TempPrefabs = new List <GameObject>();
		List<string> TempOptionKeyNames = new List <string>();

		// Positioners are read in GetComponentsInChildren order, and positions are world
		// positions, not local ones.
		foreach (var item in Settings) {
			
			TempPositions.Add(new Vector3(item.transform.position.x,item.transform.position.y,item.transform.position.z));
			TempPrefabs.Add(item.TargetCharacter);
			TempOptionKeyNames.Add(item.OptionKey);
		}

		// 세팅 영역 설정.
		TargetLoader.Positions = TempPositions.ToArray();
		// The loader's arrays are replaced whole, so old entries are dropped even when no
		// positioner is found and the arrays come back empty.
		TargetLoader.Prefabs = TempPrefabs.ToArray();
		TargetLoader.OptionKeyNames = TempOptionKeyNames.ToArray();
	}
}
