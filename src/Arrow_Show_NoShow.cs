/*
 * Switches the material on an assigned arrow object between a shown look and a hidden look, driven
 * by option strings passed through the inherited call_Method. Awake starts it in the shown look.
 * After that, an option equal to keyWord_Show picks ShowMaterial and every other option picks
 * noShowMaterial.
 */
using UnityEngine;

public class Arrow_Show_NoShow : AM_Caller__PS0010 {
	public GameObject ArrowObj;
	public Material ShowMaterial;
	public Material noShowMaterial;

	public string keyWord_Show = "Show";
	public string keyWord_NoShow = "NoShow";

	void Awake() {
		Show_Arrow();
	}

	/// <summary>
	/// Reports only the first missing setting, in the order listed, and then stops, so a second gap
	/// is logged only after the first one is filled.
	/// </summary>
	void checkRequired() {
		if (ArrowObj == null) {
			Debug.LogError(string.Format("'{0}’값을 지정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’컴포넌트." , "ArrowObj" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "Arrow_Show_NoShow"));
			return;
		}
		if (ShowMaterial == null) {
			Debug.LogError(string.Format("'{0}’값을 지정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’컴포넌트." , "ShowMaterial" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "Arrow_Show_NoShow"));
			return;
		}
		if (noShowMaterial == null) {
			Debug.LogError(string.Format("'{0}’값을 지정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’컴포넌트." , "noShowMaterial" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "Arrow_Show_NoShow"));
			return;
		}

		if (string.IsNullOrEmpty(keyWord_Show)) {
			Debug.LogError(string.Format("'{0}’값을 지정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’컴포넌트." , "keyWord_Show" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "Arrow_Show_NoShow"));
			return;
		}
		if (string.IsNullOrEmpty(keyWord_NoShow)) {
			Debug.LogError(string.Format("'{0}’값을 지정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’컴포넌트." , "keyWord_NoShow" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "Arrow_Show_NoShow"));
			return;
		}
	}

	/// <summary>
	/// Only an exact match with keyWord_Show shows the arrow; keyWord_NoShow, null, an empty string
	/// or any other text all fall through to the hidden material.
	/// </summary>
	public override void call_Method (string Option) {
		if (Option == keyWord_Show) {
			Show_Arrow();
		} else {
			noShow_Arrow();
		}
	}

	void Show_Arrow() {
		ArrowObj.renderer.material = ShowMaterial;
	}

	void noShow_Arrow() {
		ArrowObj.renderer.material = noShowMaterial;
	}

	public override uint LatelyNum () {
		Debug.LogError(string.Format("형식적으로 구현한 메소드들 호출했습니다.\n{0} 게임오브젝트 속", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject)));
		return 0;
	}
}
