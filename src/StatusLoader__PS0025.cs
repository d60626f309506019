/*
 * Gathers the status sets found among its children and exposes the first loaded instance through
 * the static StatusLoader property.
 */
using UnityEngine;
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;

public class StatusLoader__PS0025 : MonoBehaviour {

	// 등록하는 필수값. (30개 미만 권장)
	public CharacterInfor__PS0025[] Ch_Infors;

	// 전역 이용.
	private static StatusLoader__PS0025 _StatusLoader = null;
	public static StatusLoader__PS0025 StatusLoader { get {
			return _StatusLoader;
		} }
	
	public void Awake () {

		// 전역 설정.
		Ch_Infors = GetComponentsInChildren<CharacterInfor__PS0025>();

		// 초기화.
		if(_StatusLoader!= null)
		{	
			// Each loader gathers its children before this check, but a later one only logs here
			// and never replaces the registered instance.
			Debug.LogError(string.Format("전역에 ‘{0}’가 이미 존재합니다.\n" +
			                             "’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트입니다.", "StatusLoader", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "StatusLoader__PS0025"));
				return;
		}
		_StatusLoader = this;
	}
}
