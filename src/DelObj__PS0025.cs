/*
 * Registers its GameObject with the stage coordinator, which destroys it when the trigger named by
 * TriggerKeyName fires.
 */
using UnityEngine;


public class DelObj__PS0025 : MonoBehaviour {

	public string TriggerKeyName = string.Empty;

	void Awake () {


	}

	void checkRequired () {

		if ( string.IsNullOrEmpty( TriggerKeyName ) ) {
			Debug.LogError( string.Format("‘{0}’값을 설정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’컴포넌트", "TriggerKeyName", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "DelObj__PS0025" ) );
			return;
		}
	

	}


	/// <summary>
	/// Registered in Start, so the coordinator's static instance must already have been set in its
	/// Awake.
	/// </summary>
	void Start () {
		StageCordinator__PS0025.stageCordinator.SetDelObj( this );

	}


}
