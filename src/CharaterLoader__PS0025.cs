/*
 * Spawns characters one at a time at configured spawn points, always taking the remaining point
 * nearest the hero. Awake records the position of the first object in the hero named list. After
 * that, each LateUpdate waits out a frame countdown, instantiates the prefab whose index matches
 * the nearest point, and removes that index from Positions, Prefabs and OptionKeyNames together.
 * The three arrays must therefore stay index-aligned and equally long. When no positions remain,
 * the loader destroys its own GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN.NamedList;



	public class CharaterLoader__PS0025 : MonoBehaviour {

		public string HeroNameList = "HeroCharacters";

		public Vector3[] Positions;
		public GameObject[] Prefabs;
		public string[] OptionKeyNames;
		/// <summary>
		/// Frames skipped between spawns. With 10, a spawn happens on one LateUpdate and the next
		/// spawn on the eleventh LateUpdate after it.
		/// </summary>
		public int Load_DelayFrame = 10;
		public bool Contain_kvTrigger = true;
		public string targetKey = "HP";
		public string targetValue = "0";
		public string triggerKey = string.Empty;
		public bool Insert_itempRequest_toCharacter = true;
		public string[] AddComps = new string[]{};
		/// <summary>
		/// Starts at 0, so the first LateUpdate spawns immediately.
		/// </summary>
		[SerializeField]
		int ref_Left_Delay = 0;

		/// <summary>
		/// Stays at the origin if the named list is empty or its first key object is null, and
		/// nearness is then measured from the world origin.
		/// </summary>
		Vector3 HeroPosition = Vector3.zero;



		void Awake () {
			FindHero();
		}

		void FindHero () {
			NamedList__PS0016 NList = NamedList__PS0016.AddList( HeroNameList );
			OneData_Infor[] Infor = NList.get_InforList().ToArray();

			if ( Infor == null || Infor.Length == 0 ) return;

			GameObject KeyObj = Infor[0].Key;
			if ( KeyObj == null ) return;

			HeroPosition = new Vector3( KeyObj.transform.position.x, KeyObj.transform.position.y, KeyObj.transform.position.z );


		}

		void LateUpdate () {
			if ( Load_Pall() ) return; 

			// Checked after the countdown, so the loader removes itself one delay period after the
			// last spawn.
			if ( Positions == null || Positions.Length == 0 ) {
				Destroy( gameObject );
				return;
			}

			LoadCharacter();

			ref_Left_Delay = Load_DelayFrame;
		}

		bool Load_Pall () {
			
			if ( ref_Left_Delay > 0 ) {
				ref_Left_Delay--;
				return true;
			}

			return false;
		}

		void LoadCharacter () {


			// Index of the nearest point so far; only a strictly closer point replaces it, so ties
			// keep the earlier index. Example: hero at (0,0,0) with Positions (5,0,0), (2,0,0),
			// (3,0,0) ends with LID 1.
			int LID = 0;


			// 히어로에게서 가장 가까운 포지션 설정.
			for ( int i = 1 ; i < Positions.Length ; i++ ) {
				Vector3 vl = Positions[LID];
				Vector3 vr = Positions[i];

				float dl = Vector3.Distance( HeroPosition, vl );
				float dr = Vector3.Distance( HeroPosition, vr );


				if ( dl > dr ) LID = i;

			}

			GameObject use_Prefab = Prefabs[LID];

			// The prefab may be swapped by CharacterChanger__PS0025 before instantiation, and the
			// swapped prefab is also what the drop requester receives below.
			use_Prefab = CharacterChanger__PS0025.put_ChagerPrefab( use_Prefab );
			
			GameObject containObj = (GameObject)Instantiate( use_Prefab );
			containObj.transform.position = Positions[LID];


			// 리스트 초기화
			List<Vector3> newPositions = new List<Vector3>( Positions );
			newPositions.RemoveAt( LID );
			Positions = newPositions.ToArray();

			List<GameObject> newPrefabs = new List<GameObject>( Prefabs );
			newPrefabs.RemoveAt( LID );
			Prefabs = newPrefabs.ToArray();

			// Comp Set
			foreach ( string Each in AddComps ) 
				containObj.AddComponent( Each );
			
			// The option key is read before OptionKeyNames is shrunk, so it still matches the
			// chosen index.
			string OptionInitType = OptionKeyNames[LID];

			List<string> newOptionKeyNames = new List<string>( OptionKeyNames );
			newOptionKeyNames.RemoveAt( LID );
			OptionKeyNames = newOptionKeyNames.ToArray();


			LoadOptionner__PS0026[] Optionners = containObj.GetComponentsInChildren<LoadOptionner__PS0026>();

			// Only the first option component whose KeyName matches is applied.
			foreach ( LoadOptionner__PS0026 EachOption in Optionners ) {

				if ( EachOption.KeyName == OptionInitType ) {
					EachOption.set_Options();
					break;
				}

			}

			// The added trigger gets copies of this loader's key settings plus the combo found in
			// the spawned character's children.
			if ( Contain_kvTrigger ) {
				kvTrigger__PS0025 kvt = containObj.AddComponent<kvTrigger__PS0025>();

				kvt.targetKey = targetKey;
				kvt.targetValue = targetValue;
				kvt.triggerKey = triggerKey;

				kvt.cCombo = containObj.GetComponentInChildren<CharacterCombo__PS0006>();
			}



			if ( Insert_itempRequest_toCharacter ) {
				ItempDropRequester__PS0025 Itempper = containObj.AddComponent<ItempDropRequester__PS0025>();
				Itempper.Init( use_Prefab, OptionInitType );
			}


		}








	}
