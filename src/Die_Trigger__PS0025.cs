/*
 * Pulls the trigger named keyName on the stage coordinator when this object is destroyed.
 */
using UnityEngine;

public class Die_Trigger__PS0025 : MonoBehaviour {

	public string keyName = string.Empty;

	
	void Awake () {
		
	}

	void checkRequierd () {

		if ( string.IsNullOrEmpty( keyName ) ) {

			Debug.LogError( string.Format("'{0}' 값을 지정하지 않았습니다.\n'{1}'", "keyName", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( gameObject ) ) );
			return;
		}
	}

	/// <summary>
	/// Runs on any destruction of this object and reads the static coordinator instance, which must
	/// be set at that time.
	/// </summary>
	void OnDestroy () {
		StageCordinator__PS0025.stageCordinator.Pull_Trigger( keyName );
	}
}
