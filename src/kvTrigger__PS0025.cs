/*
 * Watches one key-value entry of a character combo and pulls a named trigger when its first value
 * equals targetValue. The character loader adds this component to spawned characters and fills in
 * its keys. Start turns targetKey into a registered number, and each LateUpdate reads the string
 * values for that number and compares the first one. After a match it pulls triggerKey and removes
 * itself, so the pull happens once.
 */
using UnityEngine;

public class kvTrigger__PS0025 : MonoBehaviour {
	public CharacterCombo__PS0006 cCombo;

	/// <summary>
	/// Stays 0 until Start registers targetKey.
	/// </summary>
	int targetKey_No = 0;
	public string targetKey = string.Empty;
	public string targetValue = string.Empty;
	public string triggerKey = string.Empty;



	// Use this for initialization
	void Start () {
		targetKey_No = ZENRIVAN.KeyReg.Manager.keyReg( targetKey );
	}

	void checkRequired () {


		if ( string.IsNullOrEmpty( targetKey ) ) {

			Debug.LogError( string.Format("‘{0}’ 값을 지정하지 않았습니다.\n ’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트", "targetKey", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject), "kvTrigger__PS0025" ) );
			return;
		}


		if ( string.IsNullOrEmpty( targetValue ) ) {

			Debug.LogError( string.Format("‘{0}’ 값을 지정하지 않았습니다.\n ’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트", "targetValue", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject), "kvTrigger__PS0025" ) );
			return;

		}
		
		if ( string.IsNullOrEmpty(triggerKey) ) {

			Debug.LogError( string.Format("‘{0}’ 값을 지정하지 않았습니다.\n ’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트", "triggerKey", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject), "kvTrigger__PS0025" ) );
			return;

		}
		
		if ( cCombo == null ) {

			Debug.LogError( string.Format("‘{0}’ 값을 지정하지 않았습니다.\n ’{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트", "cCombo", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject), "kvTrigger__PS0025" ) );
			return;

		}
		

	}
	
	// Update is called once per frame
	void LateUpdate () {
	
		// Skips frames until the combo has a key-value store; cCombo itself must be set.
		if ( cCombo.kvCluster == null ) return;

		string[] values = cCombo.kvCluster.ref_data<string>( targetKey_No );

		// Compares only the first element. With the loader's defaults, this fires when HP reads
		// "0".
		if ( targetValue == values[0] ) {
			StageCordinator__PS0025.stageCordinator.Pull_Trigger( triggerKey );
			// Removing only this component stops further checks, while the character itself is
			// left in place.
			Destroy( this );
		}

	}
}
