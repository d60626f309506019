using UnityEngine;
using ZENRIVAN.KeyValue;

/// <summary>
/// Destroys targetObj once HP has stayed at zero or below for Delay seconds.
/// </summary>
public class CharacterDeleter__PS0025 : MonoBehaviour {

	// ‘케릭터 콤보’를 설정해주세요.
	public CharacterCombo__PS0006 cCombo;

	// 클레야 할 오브젝트를 지정해주세요.
	public GameObject targetObj;

	// 체력 1의 키값을 설정해주세요.
	public string Key_HP = "HP";

	// 소멸까지 시간을 설정해주세요.
	public float Delay = 4.0f;

	// 체력1의 키값.
	int kNO_HP;

	// 현재 딜레이.
	float runDelay;
	
	void Awake () {
		// The key number is resolved once in Awake; changing Key_HP later has no effect.
		kNO_HP = ZENRIVAN.KeyReg.Manager.keyReg(Key_HP);
		// A deleter missing its settings says so once and stays off.
		if(checkRequired())
			enabled = false;
	}

	bool checkRequired () {

		// 검사.
		if(cCombo == null)
		{
			Debug.LogError(string.Format("‘{0}’  값을 지정하지 않았습니다.\n" +
			                             "’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트.", cCombo, ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "CharacterDeleter__PS0025"));
			return true;
		}

		if(targetObj == null)
		{
			Debug.LogError(string.Format("‘{0}’  값을 지정하지 않았습니다.\n" +
			                             "’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트.", targetObj, ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "CharacterDeleter__PS0025"));
			return true;
		}

		if(string.IsNullOrEmpty(Key_HP))
		{
			Debug.LogError(string.Format("‘{0}’  값을 지정하지 않았습니다.\n" +
			                             "’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트.", Key_HP, ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "CharacterDeleter__PS0025"));
			return true;
		}

		return false;
	}
	
	// 시간 지남과 동시에 업데이트 딜레이가 지나면 삭제.
	void LateUpdate () {

		// 체력 체크.
		float TempHP = 0;
		// HP is read as text each frame; unparsable text counts as 0 and so starts the countdown.
		string strHP = cCombo.kvCluster.ref_data<string>(kNO_HP)[0];
		float.TryParse(strHP,out TempHP);

		if(TempHP > 0)
			return;

		// The timer is never reset, so time spent dead adds up even if HP rises and falls again.
		runDelay += Time.deltaTime;

		// Example: Delay 4 at 60 frames per second removes the object after about 240 dead frames.
		if(Delay <= runDelay)
			Destroy(targetObj);
	}
}
