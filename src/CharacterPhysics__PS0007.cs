/*
 * Wraps the rigidbody's gravity flag; turning gravity off also zeroes vertical velocity so the
 * body stops rising or falling at once.
 */
using UnityEngine;

public class CharacterPhysics__PS0007 : MonoBehaviour
{
	public bool isGravity
	{
		get
		{ return rigidbody.useGravity; }
		set
		{
			rigidbody.useGravity = value;
			
			if(rigidbody.useGravity == false)
			{rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);}
			
		}
	}
	
}
