/*
 * Applies a set of character options identified by KeyName: it enables an AI component, sets a
 * character ID's status from KeyName, and puts one material on the listed objects. It runs in
 * Start when StartSet is true, or when a caller such as the character loader matches KeyName and
 * calls set_Options.
 */
using UnityEngine;

public class LoadOptionner__PS0026 : MonoBehaviour {

	/// <summary>
	/// Compared with the loader's OptionKeyNames entries and passed as the status key to the ID
	/// component.
	/// </summary>
	public string KeyName = string.Empty;
	
	public bool StartSet = false;
	public AI__PS0017 target_AI;
	public CharacterID__PS0025 target_ID;
	public Material target_Mat;

	/// <summary>
	/// Each object here needs a Renderer when target_Mat is set.
	/// </summary>
	public GameObject[] MatObjs;
	

	void Start () {
		if ( StartSet ) set_Options();
	}

	void checkRequired () {

		// 문자 요청
		if ( string.IsNullOrEmpty( KeyName ) ) {
			Debug.LogError( string.Format( "{0} 값을 지정하지 않았습니다.\n{1}게임오브젝트 속, {2} 컴포넌트.", "KeyName", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "LoadOptionner__PS0026" ) );
			return;
		}


		// 설정 값 필요 체크
		if ( 
			target_AI == null &&
			target_ID == null &&
			target_Mat == null
			) {

			Debug.LogError( string.Format( "설정값을 하나도 지정하지 않았습니다.\n{0}게임오브젝트 속, {1} 컴포넌트.", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( gameObject ), "LoadOptionner__PS0026" ) );
			return;
		}

		// 메테리얼 필요 체크 (객체를 넣지 않음.)
		if ( target_Mat != null ) {
			if ( MatObjs == null || MatObjs.Length == 0 ) {
				Debug.LogError( string.Format( "메터리얼이 설정되어 있는데, 대상이 될 게임오브젝트를 하나도 선택하지 않았습니다.\n{0} 게임오브젝트 속, {1}  컴포넌트.", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( gameObject ), "LoadOptionner__PS0026" ) );
				return;
			}
		}

	}

	/// <summary>
	/// Each of the three options is applied independently, and any null target is skipped.
	/// </summary>
	public void set_Options () {
		// AI 교체 가능
		if ( target_AI != null )
			target_AI.enabled = true;

		// ID 교체가능
		if ( target_ID != null )
			target_ID.Set_Status( KeyName );

		// Material 교체 가능
		if ( target_Mat != null ) {
			// The same material asset goes to every listed object.
			foreach ( GameObject Each in MatObjs )
				Each.renderer.material = target_Mat;

	
		}

	}

}
