/*
 * Turns an option string into global commands: it splits the string on DataSeparator, rewrites
 * each "~~" to the main object's name wrapped in tildes, and hands the whole array to
 * GlobalCommand__PS0023.
 */
using UnityEngine;
using System;

public class Effect_AMCaller__PS0024 : AM_Caller__PS0010 {

	// ‘메인 오브젝트’를 지정해주세요.
	public GameObject MainObj;

	// 명령어 구분자.
	public string DataSeparator = "@";
	
	void Awake () {
	}

	void checkRequired()
	{
		if(MainObj == null)
		{
			Debug.LogError(string.Format("'{0}'값을 지정하지 않았습니다.\n" +
			                             "(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트.)", "MainObj", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "Effect_AMCaller__PS0024"));
			return;
		}

		if(string.IsNullOrEmpty(DataSeparator))
		{
			Debug.LogError(string.Format("'{0}'값을 지정하지 않았습니다.\n" +
			                             "(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트.)", "DataSeparator", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "Effect_AMCaller__PS0024"));
			return;
		}
	}

	public override void call_Method (string Option) {

		// Example: with "@" and MainObj named "Hero", "Play~~@Stop" becomes "Play~Hero~" and
		// "Stop"; empty pieces are kept.
		string [] Commands = Option.Split(new string[1]{DataSeparator},System.StringSplitOptions.None);

		// ~~ 값을 자신의 이름으로 치환함.
		for (int n = 0; n < Commands.Length; n++)
			Commands[n] = ChangeWord(Commands[n]);

		GlobalCommand__PS0023.executeCommand(Commands);
	}

	string ChangeWord (string _Command) {

		// ~~를 현재 오브젝트의 이름으로 대체합니다.
		string Result = _Command.Replace("~~", string.Format("~{0}~",MainObj.name));

		return Result;
	}

	public override uint LatelyNum () {
		return 0;
	}
}
