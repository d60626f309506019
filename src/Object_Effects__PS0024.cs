using UnityEngine;
using System;

/// <summary>
/// Runs a stored command chosen by key, after swapping placeholder words in it; CommandKeys and
/// Commands are parallel arrays matched by index.
/// </summary>
public class Object_Effects__PS0024 : MonoBehaviour {

	// ‘메인오브젝트’ 를 설정해주세요.
	public GameObject MainObj;

	// 연출의 키 이름을 설정해주세요.
	// 연출 실행 명령어를 설정해주세요. (전역 커멘드를 사용하는 예제 입니다.)
	// Example - 자신의 이름을 치환함 : "$$ {Debug.Log("Example~~");}" 
	// Example - 특정 위치에서 효과 실행함 : "$$ {Debug.Log("SpotPosition~SpotPosition~");}" 
	[HideInInspector]
	public string[] CommandKeys = new string[0];
	[HideInInspector]
	public string[] Commands = new string[0];

	// 예제 변경 Word.
	// SpotPosition : 지정한 좌표에서 직접 생성됩니다
	[SerializeField]
	string SpotPostion_ChangeWord = "SpotPosition";

	void Awake () {
	}

	void checkReQuired()
	{
		// 메인오브젝트 확인.
		if(MainObj == null)
		{
			Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n" +
			                             "(‘{1}’ 게임오브젝트 속 ‘{2} 컴포넌트')", 
			                             "MainObj", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "Object_Effects__PS0024"));
			return;
		}
		
		// 현재 게임오브젝트에 ‘UniqueNaming’가 존재하는지 확인.
		UniqueNaming__PS0000 UN = MainObj.GetComponent<UniqueNaming__PS0000>();
		if(UN == null)
		{
			Debug.LogError(string.Format("'{0}’게임오브젝트 속에는 " +
			                             "'{1}' 컴포넌트가 존재하지 않습니다. \n" +
			                             "(‘{2}’ 게임오브젝트 속 ‘{3} 컴포넌트')", name, "UniqueNaming__PS0000", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "Object_Effects__PS0024"));
			return;
		}	

		// CommandKeys 는 필수약속값 입니다.
		if(CommandKeys == null || CommandKeys.Length == 0)
		{
			Debug.LogError(string.Format("'{0}’ 값을 하나도 설정하지 않았습니다.\n" +
			                             "(‘{1}’ 게임오브젝트 속 ‘{2} 컴포넌트')", 
			                             "CommandKeys 와 Commands", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "Object_Effects__PS0024"));
			return;
		}
	}

	// SpotPosition : 지정한 좌표에서 직접 생성됩니다
	public void Effect_Que (string _Que, string SpotPosition) {

		// 값 검색.
		for (int n = 0; n < CommandKeys.Length; n++) {
			// Only the first matching key runs; a later duplicate key is never reached.
			if(CommandKeys[n] == _Que)
			{
				// 코멘드 값이 문제있다면 실행하지 않습니다.
				// null 또는 빈 공백.
				if(string.IsNullOrEmpty(Commands[n]))
					return;

				// Position is substituted before the main object name, so "~SpotPosition~" is
				// replaced whole before "~~" could touch it.
				string Command = Change_Position(Commands[n],SpotPosition);
				Command = Change_MainObjectName(Command);

				GlobalCommand__PS0023.executeCommand(Command);

				return;
			}
		}
	}

	// 변경 함수.
	string Change_Position (string _source, string SpotPosition) {
		// Example: with SpotPosition "1~2~3", "~SpotPosition~" becomes "~1~2~3~".
		return _source.Replace(string.Format("~{0}~", SpotPostion_ChangeWord), string.Format("~{0}~", SpotPosition));
	}


	/// <summary>
	/// Same lookup without a spot position, so "~SpotPosition~" stays in the command unchanged.
	/// </summary>
	public void Effect_Que (string _Que) {

		// 값 검색.
		for (int n = 0; n < CommandKeys.Length; n++) {
			if(CommandKeys[n] == _Que)
			{
				// 코멘드 값이 문제있다면 실행하지 않습니다.
				// null 또는 빈 공백.
				if(string.IsNullOrEmpty(Commands[n]))
					return;

				string Command = Change_MainObjectName(Commands[n]);
				
				GlobalCommand__PS0023.executeCommand(Command);

				return;
			}
		}
	}

	// 변경 함수.
	string Change_MainObjectName (string _source) {
		// Every "~~" becomes "~Name~"; MainObj must be set or this throws.
		return _source.Replace("~~", string.Format("~{0}~", MainObj.name));
	}
}
