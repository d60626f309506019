/*
 * Marks one end of an escape path and finds the zone it sits in. The owning path calls checkStart,
 * which adds a kinematic rigidbody and a trigger sphere of colliderRadius. The first overlapped
 * collider with a Zone__PS0020 on itself or a child becomes myZone; the rigidbody and collider are
 * then destroyed, the component disables itself, and the path is notified through
 * TerminalCallback.
 */
using UnityEngine;

public class EscapePathTerminal__PS0020 : MonoBehaviour
{
	[SerializeField]
	EscapePath__PS0020 myPath;
	
	public Zone__PS0020 myZone;
	
	public float colliderRadius = 0.2f;
	
	void Awake()
	{
		Light _light = GetComponent<Light>();
		if(_light != null)
		{
			Destroy(_light);
		}
	}
	
	public void checkStart(EscapePath__PS0020 _myPath)
	{
		myPath = _myPath;
		gameObject.AddComponent<Rigidbody>();
		rigidbody.isKinematic = true;
		SphereCollider _col = gameObject.AddComponent<SphereCollider>();
		_col.radius = colliderRadius;
		_col.isTrigger = true;
	}
	void LateUpdate()
	{
		Vector3 nowPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		transform.position = new Vector3(nowPosition.x + 0.001f, nowPosition.y, nowPosition.z);
		transform.position = nowPosition;
	}
	
	void OnTriggerEnter(Collider _cor)
	{
		if(myZone != null)
		{
			return;
		}
		
		myZone = _cor.GetComponentInChildren<Zone__PS0020>();
		if(myZone == null)
		{
			return;
		}
		Destroy(rigidbody);
		Destroy(collider);
		enabled = false;
		
		myPath.TerminalCallback();
	}
}
