/*
 * Pins the object's world y to Height on each late-update callback it registers for with the
 * global looper at Priority_lateUpdate, keeping x and z.
 */
using UnityEngine;

public class KeepHeight__PS0019 : MonoBehaviour
{
	public float Height;
	
	public int Priority_lateUpdate = 400;
	
	void Awake()
	{
		 GlobalMessageLoopper__PS0000.reg_Looper(Priority_lateUpdate, GMLoop.LooperKinds.LateUpdate, this, priority_LateUpdate);
	}
	
	void priority_LateUpdate()
    {
       transform.position = new Vector3(transform.position.x, Height, transform.position.z);
    }
}
