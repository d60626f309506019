/*
 * A keyed trigger that registers with the stage coordinator in Awake and fires after ShotCount
 * pulls. On firing it instantiates each ShotPrefabs entry, destroys each DelObjList object and, if
 * selfDestroy_afterShot is set, destroys its own GameObject. Returning true tells the coordinator
 * to drop it and delete the objects registered under the same key.
 */
using UnityEngine;
using System.Collections.Generic;


public class Trigger__PS0025 : MonoBehaviour {

	public string keyName = string.Empty;

	[SerializeField]
	int ShotCount = 1;
	public GameObject[] ShotPrefabs;
	[SerializeField]
	bool selfDestroy_afterShot = false;
	int curShotcount = 0;

	public List<GameObject> DelObjList = new List<GameObject>();

	
	public void Awake () {
		StageCordinator__PS0025.stageCordinator.set_Trigger( this );
	}

	void cehckRequired () {
		if ( string.IsNullOrEmpty( keyName) ) {

			Debug.LogError( string.Format( "‘{0}’값을 지정하지 않았습니다.\n’{1}’ 게임오브젝트 속, ‘{2}’  컴포넌트.", "keyName", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "Trigger__PS0025" ) );
			return;
		}
	}

	public bool Shot () {

		// Pre-increment: with ShotCount 2, the first pull counts 1 and returns false, and the
		// second counts 2 and fires.
		if ( (++curShotcount) >= ShotCount ) {

			foreach ( GameObject Each in ShotPrefabs )
				Instantiate( Each );


			foreach ( GameObject Each in DelObjList ) {
				Destroy( Each );
			}

			if ( selfDestroy_afterShot && this.gameObject != null) 
				Destroy( this.gameObject );


			return true;
		}

		return false;
	}
	
}
