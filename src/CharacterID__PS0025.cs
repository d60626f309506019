/*
 * Applies a named status set to a character, on Start or on request. It finds the first entry in
 * the global status loader whose type and option match. It then writes each of that entry's
 * key-separator-value strings into the character's key-value cluster.
 */
using UnityEngine;
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;
using System;

public class CharacterID__PS0025 : MonoBehaviour {

	// ‘케릭터 콤보’를 설정해주세요.
	public CharacterCombo__PS0006 cCombo;

	// Awake 시점에 자동으로 설정할지 여부를 설정합니다.
	public bool StartSet = true;

	// 케릭터 타입을 설정해주세요.
	public string CharacterType = string.Empty;

	// 케릭터 옵션을 설정해주세요.
	public string CharacterOptionKeyName = string.Empty;

	/// <summary>
	/// Start runs after the Awake of every object active at load, so the status loader has already
	/// filled its list and registered itself.
	/// </summary>
	void Start () {
		if(StartSet)
			Set_Status(CharacterOptionKeyName);
	}

	// 수동 설정.
	public void Set_Status (string OptionName) {
		CharacterInfor__PS0025 Temp = null;

		// Loader에서 찾음.
		foreach (var item in StatusLoader__PS0025.StatusLoader.Ch_Infors) {
			if(item.CharacterType == CharacterType && item.OptionKeyName == OptionName)
			{
				Temp = item;
				break;
			}
		}

		// 못 찾으면 오류.
		if(Temp == null)
		{
			Debug.LogError(string.Format("‘{0} : {1}’ 이름의 케릭터 타입을 스테이터스 로더에서 찾지 못햇습니다.",
			                             CharacterType,OptionName));
			return;
		}
		// 찾으면 적용.
	
		// 케릭터에 설정.
		set_Status(Temp);

	}

	void set_Status (CharacterInfor__PS0025 _ci) {
		
		// 값 설정 시작.
		foreach (string temp in _ci.Statuses) {
			Set_oneStatus(_ci,temp);
		}
	}

	public void Set_oneStatus (CharacterInfor__PS0025 _ci, string _data) {

		// With separator ";", "Acc;300" yields key "Acc" and value "300"; any text after a second
		// separator is ignored.
		string[] TempStr = _data.Split(new string[1]{_ci.StatusSeparater},System.StringSplitOptions.None);
		
		int key = Manager.keyReg(TempStr[0]);
		KeyValue kv = cCombo.kvCluster.get_keyValue(key);
		if(kv == null)
		{
			Debug.LogError(string.Format("'{0}’ 이름을 가진 키가 존재 하지 않습니다.\n" +
			                             "’{1}’ 게임오브젝트 속, ‘{2}’  컴포넌트 입니다.", TempStr[0], ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "CharacterID__PS0025"));
			return;
		}

		kv.Set_data(TempStr[1]);
	}
		
}
