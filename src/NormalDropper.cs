/*
 * Drops an item onto the ground below it. StartDrop finds a DropMaker and a Runner inside the item
 * and places a marker at the DropMaker's pose. It casts a ray straight down from the marker and
 * takes an "Earth" layer hit. It then levels the marker to zero rotation, carrying the item with
 * it, and shifts the item so that the marker point lands on the hit point. The dropper object
 * destroys itself whether the drop succeeds or fails.
 */
using UnityEngine;

public class NormalDropper : Dropper {
	// 떨어뜨리기 표준 설정

	// 재료지정
	[HideInInspector]public GameObject DropStandardMarker;
	[HideInInspector]public Runner__PS0013 runner;


	public override void StartDrop(  GameObject _ItemObj  ){
		Vector3 DropPos = Vector3.zero;
		if(!search_Comps( _ItemObj)){ FailEnd();return;}
		if(!get_Position( out DropPos,_ItemObj)){ FailEnd(); return;}
		
		// runner.Owner points to this dropper only while the two moves run, and is cleared
		// afterward.
		runner.Owner = this;
		Drop_AngleZero( _ItemObj);
		DropMoveItemp( DropPos,_ItemObj);
		runner.Owner = null;

		Destroy(gameObject);
	}


	private void Drop_AngleZero(GameObject _ItemObj){
		// Parenting to the marker, zeroing the marker's rotation and then unparenting rotates the
		// item about the marker point by the same amount that levels the marker.
		_ItemObj.transform.parent = DropStandardMarker.transform;
		DropStandardMarker.transform.eulerAngles = Vector3.zero;
		_ItemObj.transform.parent = null;
	}


	void DropMoveItemp(  Vector3 _DropPostion ,GameObject _ItemObj ){
		// Example: the marker is at (0,2,0) and the ground hit is at (0,0,0), so dif is (0,-2,0)
		// and an item at (1,3,0) moves to (1,1,0).
		Vector3 dif = new Vector3(_DropPostion.x - DropStandardMarker.transform.position.x,
		                          _DropPostion.y - DropStandardMarker.transform.position.y,
		                          _DropPostion.z - DropStandardMarker.transform.position.z);
		
		_ItemObj.transform.position = new Vector3( dif.x + _ItemObj.transform.position.x,
		                                          dif.y + _ItemObj.transform.position.y,
		                                          dif.z + _ItemObj.transform.position.z);
	}


	bool search_Comps(GameObject _ItemObj){
		DropMaker__PS0014 Maker = _ItemObj.GetComponentInChildren<DropMaker__PS0014>( );
		if(Maker == null){ return false; }
		runner = _ItemObj.GetComponentInChildren<Runner__PS0013>();
		if(runner == null){ return false; }

		DropStandardMarker = new GameObject("Standard Maker");
		// The marker takes the DropMaker's world pose and is then reparented under this dropper.
		// Setting transform.parent keeps the world pose, and destroying the dropper also removes
		// the marker.
		DropStandardMarker.transform.parent = Maker.transform;
		DropStandardMarker.transform.localPosition = Vector3.zero;
		DropStandardMarker.transform.localEulerAngles = Vector3.zero;
		
		DropStandardMarker.transform.parent = transform;

		return true;
	}
	
	/// @param _Position The position.
	/// @param _ItemObj The item object.
	public bool get_Position(  out Vector3 _Position , GameObject _ItemObj ){
		int LayerNum = LayerMask.NameToLayer( EarthLayer );

		_Position = Vector3.zero;
		
		// RaycastAll does not sort its hits by distance, so the Earth hit taken is the first one
		// in array order.
		RaycastHit[] hits = Physics.RaycastAll( DropStandardMarker.transform.position , Vector3.down);
		foreach(RaycastHit hit in hits){
			if(hit.collider.gameObject.layer != LayerNum){ continue;}
			_Position = hit.point;

			return true;
		}

		// With no Earth-layer hit, StartDrop ends through FailEnd without moving the item.
		return false;
	}

	void FailEnd(){
		Destroy( gameObject );
	}
}
