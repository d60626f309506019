/*
 * Moves a "moving part" toward a destination marker each LateUpdate and arms a fight intruder with
 * key-value data describing the attack. Fire creates the marker first, then writes the attack
 * strings into a fresh Cluster on fRegion, then enables the intruder. The marker is either a fixed
 * point or a copy of a target's position, and it can be made to follow that target. LateUpdate
 * does nothing until the marker exists. After that it steps the motion, counts the life time, and
 * destroys the object once the goal is reached (when goalSelf_Destroy is set) or the life time
 * runs out.
 */
using UnityEngine;
using ZENRIVAN.KeyValue;
using ZENRIVAN.KeyReg;

public class CustomMissle : MonoBehaviour {

	/// <summary>
	/// The static constructor runs before the first access to any of these fields, so
	/// Manager.keyReg(typeof(Keys)) is always called before createKValue reads a key.
	/// </summary>
	public class Keys
	{
		[Marker]
		public static readonly int FS_AttackType;
		[Marker]
		public static readonly int FS_TouchedPart;
		[Marker]
		public static readonly int FS_TouchedType;
		[Marker]
		public static readonly int FS_TouchedWType;
		[Marker]
		public static readonly int FS_AttackerAngle;
		[Marker]
		public static readonly int FS_AttackerAngleString;
		[Marker]
		public static readonly int FS_HitMove_Distance;
		[Marker]
		public static readonly int FS_HitMove_Time;
		[Marker]
		public static readonly int FS_HitPower;
		[Marker]
		public static readonly int FS_HitPowerString;
		[Marker]
		public static readonly int FS_TouchedPowerString;
		
		static Keys ()
		{
			Manager.keyReg(typeof(Keys));
		}
	}



	[SerializeField] Intruder_Fight__PS0014 fIntruder;
	[SerializeField] IntruderOption__PS0008 iOption;

	public Region_Fight__PS0014 fRegion;
	/// <summary>
	/// Distance covered per second: each frame moves Time.deltaTime * Speed units toward the
	/// marker.
	/// </summary>
	[SerializeField] float Speed = 0.1f;
	/// <summary>
	/// A negative value turns off the life-time limit, because checkLifeTime returns at once.
	/// </summary>
	[SerializeField] float LifeTime = -1;


	
	/// <summary>
	/// These four strings are stored in the cluster exactly as written; checkRequired only reports
	/// empty ones.
	/// </summary>
	[SerializeField] string AttackType = "Straight";
	[SerializeField] string HitPowerString = "Normal";
	[SerializeField] string HitMove_Distance = "0.4";
	[SerializeField] string HitMove_Time = "0.1";
	
	[SerializeField] bool goalSelf_Destroy;
	[SerializeField] GameObject movingPart;

	/// <summary>
	/// Stays null until a Fire call, which keeps LateUpdate idle. A second createMaker logs an
	/// error and keeps the first marker.
	/// </summary>
	GameObject DestinationMaker;
	float runTime = 0;
	bool goDestroy = false;

	void Awake () {
	}
	
	/// <summary>
	/// Logs only the first missing value it finds, because each check returns after it logs.
	/// </summary>
	void checkRequired(){
		if(fRegion == null){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
		                                                 "Missle" , this.name , "fRegion") );
			return;	}
		if(iOption == null){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
		                                                   "Missle" , this.name , "iOption") );
			return;	}
		if(fIntruder == null){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
		                                                     "Missle" , this.name , "fIntruder"));
			return;	}
		if(string.IsNullOrEmpty(AttackType)){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
		                                                                  "Missle" , this.name , "AttackType"));
			return;	}
		if(string.IsNullOrEmpty(HitPowerString)){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
				                                                              "Missle" , this.name , "HitPowerString") );
			return;	}
		if(string.IsNullOrEmpty(HitMove_Distance)){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
		                                                                        "Missle" , this.name , "HitMove_Distance") );
			return;	}
		if(string.IsNullOrEmpty(HitMove_Time)){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
		                                                                   "Missle" , this.name , "HitMove_Time") );
			return;	}
		if(movingPart == null){ Debug.LogError( string.Format("{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다." ,
		                                       "Missle" , this.name , "movingPart") );
			return;	}
	}
	
	void LateUpdate () {
		if(DestinationMaker == null ){ return ;}
		MoveOnce();
		checkLifeTime();
		SelfDestroier();
	}

	// Setting
	public void Fire( Vector3 _Destination){
		// The marker is created before the intruder is enabled, so movement starts with the next
		// LateUpdate.
		createMaker( _Destination );
		createKValue();
		fIntruder.Enable_Intruder( iOption );
	}
	public void Fire(GameObject _target , bool isFollowTraget ){
		createMaker( _target , isFollowTraget );
		createKValue();
		fIntruder.Enable_Intruder(iOption);
	}


	public void createKValue(){
		// A new Cluster replaces any earlier one, so only the four values set below come from this
		// missile.
		fRegion.kvCluster = new Cluster();
		fRegion.checkKeyValue(true);
		
		fRegion.kvCluster.Set_data( Keys.FS_AttackType , AttackType );
		fRegion.kvCluster.Set_data( Keys.FS_HitPowerString , HitPowerString  );
		fRegion.kvCluster.Set_data( Keys.FS_HitMove_Distance , HitMove_Distance  );
		fRegion.kvCluster.Set_data( Keys.FS_HitMove_Time , HitMove_Time );	
	}

	public void createMaker( Vector3 _Destination){
		if(DestinationMaker != null){
			Debug.LogError(string.Format("{0} 컴포넌트({1}게임 오브젝트 속)에는 이미 목적지 마커가 존재합니다." , "Missle" , this.name));
			return;
		}
		DestinationMaker = new GameObject("Destiantion Maker");
		DestinationMaker.transform.position = new Vector3( _Destination.x  ,
		                                                  _Destination.y  ,
		                                                  _Destination.z  );
	}
	public void createMaker( GameObject _target ,  bool isFollowTraget ){
		if(DestinationMaker != null){
			Debug.LogError(string.Format("{0} 컴포넌트({1}게임 오브젝트 속)에는 이미 목적지 마커가 존재합니다." , "Missle" , this.name));
			return;
		}
		DestinationMaker = new GameObject("Destiantion Maker");
		// Only the position at call time is copied. After that, only the Follower added below
		// moves the marker.
		DestinationMaker.transform.position = new Vector3( _target.transform.position.x  ,
		                                                  _target.transform.position.y  ,
		                                                  _target.transform.position.z  );
		if(isFollowTraget){
			Follower__PS0014 follwer =DestinationMaker.gameObject.AddComponent<Follower__PS0014>();
			follwer.StartFollowing(_target);
		}
	}



	void MoveOnce(){
		// The step is turned into a Lerp fraction of the remaining distance. For example, Speed
		// 0.1 and deltaTime 0.02 give 0.002; with dist 1 the fraction is 0.002, so the part moves
		// 0.002 units. When dist is 0 or smaller than the step, the fraction reaches 1 and Lerp
		// snaps onto the marker.
		float Progress = Time.deltaTime * Speed;
		float dist = Vector3.Distance( DestinationMaker.transform.position , movingPart.transform.position );
		float calcProgress = 1.0f;
		if(dist > 0 ){
			calcProgress = Progress / dist;
		}

		movingPart.transform.position = Vector3.Lerp(	movingPart.transform.position ,
		                                     DestinationMaker.transform.position  , 
		                                     calcProgress );
		movingPart.transform.LookAt( DestinationMaker.transform.position );
		// The goal counts as reached only on a frame whose step covers the whole remaining
		// distance.
		if(calcProgress >= 1 && goalSelf_Destroy){ goDestroy = true; return;}
	}

	void checkLifeTime(){
		if(LifeTime < 0){ return ; }
		runTime += Time.deltaTime;
		// The comparison is strict: with LifeTime 2, destruction is flagged on the first frame
		// where runTime exceeds 2.
		if(LifeTime < runTime){
			goDestroy = true;
		}
	}
	void SelfDestroier(){
		if(goDestroy){
			// Unity's Destroy takes effect at the end of the frame, and OnDestroy then removes the
			// marker, which is a separate root object.
			Destroy(gameObject);
		}
	}

	void OnDestroy () {
		if(DestinationMaker != null ){
			Destroy( DestinationMaker );
		}
	}

}
