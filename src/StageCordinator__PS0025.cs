/*
 * Coordinates a stage through one shared instance. On Awake it spawns queued prefabs and
 * resources; it also keeps triggers by key name and deletes registered objects when a trigger
 * fires. Triggers register in their Awake, so this Awake must run first, and deletable objects
 * register in their Start. Pull_Trigger, called by touch, destroy and key-value triggers, counts a
 * shot; once the trigger reports it has fired, the coordinator drops it and destroys every
 * registered object with the same key. The static create_Resource and create_Prefabs let other
 * code queue what the next stage creates, and both are cleared once consumed.
 */
using UnityEngine;
using System.Collections.Generic;


public class StageCordinator__PS0025 : MonoBehaviour {

	/// <summary>
	/// Separator for create_Resource, so one string can name several resources.
	/// </summary>
	[SerializeField]
	string DataSeparator = ";";

	/// <summary>
	/// Unity does not serialize Dictionary fields, so this map exists only at runtime despite the
	/// attribute.
	/// </summary>
	[SerializeField]
	Dictionary<string, Trigger__PS0025> Dic_Trigger = new Dictionary<string, Trigger__PS0025>();

	List<DelObj__PS0025> DelObj_List = new List<DelObj__PS0025>();


	// 프로퍼티
	static StageCordinator__PS0025 _stageCordinator;
	public static StageCordinator__PS0025 stageCordinator { get { return _stageCordinator; } }
	public static GameObject[] create_Prefabs;
	public static string create_Resource = string.Empty;



	void Awake () {
		Reg_StageCordinator();
		InitStage();
	}




	void Reg_StageCordinator () {
		// If a shared instance already exists, it is kept and this one does not replace it.
		if ( _stageCordinator != null ) return;

		_stageCordinator = this;
	}


	public bool checkRequired () {

		return true;
	}

	void InitStage () {

		ResourceArrayLoad( create_Resource );
		create_Resource = string.Empty;


		if ( create_Prefabs != null ) {

			foreach ( GameObject Each in create_Prefabs )
				Instantiate( Each );

			create_Prefabs = null;

		}

	}


	void ResourceArrayLoad ( string _loadTarget ) {
		if ( string.IsNullOrEmpty( _loadTarget ) ) return;

		// Empty entries are dropped, so "a;;b;" loads "a" and "b".
		string[] LoadTargets = _loadTarget.Split( new string[]{ DataSeparator }, System.StringSplitOptions.RemoveEmptyEntries );

		foreach ( string Each in LoadTargets ) {
			ResourceLoad( Each );
		}

	}

	void ResourceLoad ( string _loadTarget ) {

		// The path is relative to a Resources folder.
		GameObject LoadTargetPrefab = (GameObject)Resources.Load( _loadTarget );

		Instantiate( LoadTargetPrefab );
	}


	public void set_Trigger ( Trigger__PS0025 _trigger ) {

		// For duplicate keys, the first trigger registered keeps the slot.
		if ( Dic_Trigger.ContainsKey( _trigger.keyName ) ) return;
		Dic_Trigger.Add( _trigger.keyName, _trigger );
	}

	public void Pull_Trigger ( string _triggerName ) {
		if ( !Dic_Trigger.ContainsKey( _triggerName ) ) return;

		Trigger__PS0025 Targeter =  Dic_Trigger[_triggerName];
		// Shot returns true once the pull count reaches ShotCount; the key is then removed, so
		// later pulls do nothing. Example: with ShotCount 3, the third pull deletes the objects.
		if ( Targeter.Shot() ) {

			Dic_Trigger.Remove( _triggerName );

			Del_Objs( _triggerName );
		}

	}


	void Del_Objs ( string _key ) {

		// Walks backwards so RemoveAt does not shift entries that are still to be visited.
		for ( int i = DelObj_List.Count - 1 ; i > -1 ; i-- ) {

			if ( DelObj_List[i].TriggerKeyName != _key )
				continue;

			Destroy( DelObj_List[i].gameObject );
			DelObj_List.RemoveAt( i );

		}
	}


	public void SetDelObj ( DelObj__PS0025 _delObj ) {

		DelObj_List.Add( _delObj );
	}


	public void Exp_toDebug () {

		string Exp = string.Empty;
		Exp += "StageCordinator__PS0025 사용 설명입니다.\n\n";
		Exp += "';' 문자열로 여러개의 데이터로드 할 수 있습니다.";

		Debug.Log( Exp );

	}



	// 프레임 조절
	void TestFrameAdjust () {

		// Key 1 sets normal speed, 2 sets one tenth, and 3 sets six times; only the first matching
		// key in a frame applies.
		if ( Input.GetKeyDown( "1" ) ) {

			Time.timeScale = 1.0f;
			Debug.Log(string.Format( "프레임속도를 '{0}’ 배속으로 조절하였습니다.", Time.timeScale ) );
			return;

		}

		if ( Input.GetKeyDown( "2" ) ) {

			Time.timeScale = 0.1f;
			Debug.Log(string.Format( "프레임속도를 '{0}’ 배속으로 조절하였습니다.", Time.timeScale ) );
			return;

		}

		if ( Input.GetKeyDown( "3" ) ) {

			Time.timeScale = 6.0f;
			Debug.Log(string.Format( "프레임속도를 '{0}’ 배속으로 조절하였습니다.", Time.timeScale ) );
			return;

		}

	}




	/// <summary>
	/// Once the destroy completes, Unity's null check on the stored instance reports null, so the
	/// next coordinator's Awake can register itself.
	/// </summary>
	public static void ClearCordinator ( ) {

		if ( _stageCordinator != null )

			Destroy( _stageCordinator.gameObject );
	
	}

}
