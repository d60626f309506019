/*
 * Once StartFollowing registers G_LateUpdate with the global loop at GLateUpdate_Priority, this
 * object copies the target's position on every late update. Rotation is not copied.
 */
using UnityEngine;

public class Follower__PS0014 : MonoBehaviour{
	
	GameObject target;
	
	public int GLateUpdate_Priority = 400;
	
	public void G_LateUpdate()
	{
		samePostionning();	
	}
	
	public void StartFollowing( GameObject _target )
	{
		target = _target;
		GlobalMessageLoopper__PS0000.reg_Looper(
		           GLateUpdate_Priority,
		           GMLoop.LooperKinds.LateUpdate,
		           this,
		           new GMLoop.LoopDelegate(G_LateUpdate));
	}
	
	public void samePostionning()
	{
		this.transform.position = new Vector3(target.transform.position.x,target.transform.position.y,target.transform.position.z);
	}
	
}
