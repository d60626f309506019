using UnityEngine;

/// <summary>
/// Runs a command when an item is picked up, after putting in the picker's name and the pickup
/// position.
/// </summary>
public class ItemEffect__PS0025 : MonoBehaviour {

	// 발동 조건의 케릭터의 이름을 설정합니다. (""인 경우, 모두 발동 됨)
	public string CharacterName = string.Empty;

	// 효과 실행할 코멘드를 설정해주세요 (전역 커멘드) 가장 첫번째 Awake 시점에 검사합니다.
	// Example - 자신의 이름을 치환함 : "$$ {Debug.Log("Example~~");}" 
	// Example - 특정 위치에서 효과 실행함 : "$$ {Debug.Log("SpotPosition~SpotPosition~");}" 
	public string Cmd = string.Empty;

	// 변경된 mainObjectName으로 변경합니다.
	// ~~ -> ~MainObjectName~
	// ~SpotPosition~ -> ~{0}~{1}~{2}~
	[SerializeField]
	string SpotPostion_ChangeWord = "SpotPosition";

	void Awake () {
		if(string.IsNullOrEmpty(Cmd))
		{
			Debug.Log(string.Format("'{0}’ 값을 지정하지 않았습니다.\n" +
			                        "’{1}’게임오브젝트 속, ‘{2}’ 컴포넌트.", "Cmd", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "ItemEffect__PS0025"));
			return;
		}
	}


	// 큐(동작 실행).
	public void effectQue (string _pickup_CharacterName, GameObject _obj, Vector3 _Position) {

		// 주울 수 없음(전용 아이템).
		if(!string.IsNullOrEmpty(CharacterName) && 
		   _pickup_CharacterName != CharacterName)
			return;

		// 실행 명령 설정.
		string spotPosition = string.Format("{0}~{1}~{2}",_Position.x,_Position.y,_Position.z);
		string Command = Cmd;
		// The name is replaced first; "~~" inside the position text cannot arise, because the
		// position is added afterwards.
		Command = Change_MainObjectName(Command,_obj);
		Command = Change_Position(Command, spotPosition);
		
		GlobalCommand__PS0023.executeCommand(Command);
	}
	
	// 변경 함수.
	string Change_MainObjectName (string _source, GameObject _obj) {
		return _source.Replace("~~", string.Format("~{0}~",_obj.name));
	}
	
	// 변경 함수.
	string Change_Position (string _source, string SpotPosition) {
		return _source.Replace(string.Format("~{0}~", SpotPostion_ChangeWord), string.Format("~{0}~", SpotPosition));
	}
}
