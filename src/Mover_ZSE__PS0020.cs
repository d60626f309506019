/*
 * Tracks which zones a moving object currently overlaps. Awake ensures a kinematic rigidbody
 * exists and makes the object's collider a trigger, so trigger enter and exit add and remove the
 * Zone__PS0020 found directly on the other collider. get_InnerZones returns a snapshot array, and
 * get_InnerSections collapses the zones to their distinct sections.
 */
using UnityEngine;
using System.Collections.Generic;

public class Mover_ZSE__PS0020 : MonoBehaviour
{
	public List<Zone__PS0020> InnerZoneList = new List<Zone__PS0020>();
	
	void Awake()
	{
		adding_Comp();
		set_Collider();
	}
	
	void checkRequired()
	{
		if(rigidbody != null && rigidbody.isKinematic == false)
		{
			Debug.LogError(string.Format("'{0}'무버에는 리지드 바디가 있지만, isKinematic이 설정되어 있지 않습니다.", name));
			return;
		}
		
		if(collider == null)
		{
			Debug.LogError(string.Format("'{0}' 게임오브젝트에 컬라이더가 없습니다. '{1}' 컴포넌트는 컬라이더를 필요로 합니다.", name, typeof(Mover_ZSE__PS0020)));
			return;
		}
	}
	
	void adding_Comp()
	{
		if(rigidbody == null)
		{
			gameObject.AddComponent<Rigidbody>();
			rigidbody.isKinematic = true;
		}
	}
	
	void set_Collider()
	{
		collider.isTrigger = true;
	}
	
	void OnTriggerEnter(Collider _cor)
	{
		Zone__PS0020 _zone = _cor.GetComponent<Zone__PS0020>();
		if(_zone == null)
		{
			return;
		}
		InnerZoneList.Add(_zone);
	}
	
	void OnTriggerExit(Collider _cor)
	{
		Zone__PS0020 _zone = _cor.GetComponent<Zone__PS0020>();
		if(_zone == null)
		{
			return;
		}
		// Remove drops one occurrence, matching the single Add made on entry.
		InnerZoneList.Remove(_zone);
	}
	
	public Zone__PS0020[] get_InnerZones()
	{
		return InnerZoneList.ToArray();
	}
	public Section__PS0020[] get_InnerSections()
	{
		List<Section__PS0020> list = new List<Section__PS0020>();
		foreach(Zone__PS0020 _zone in InnerZoneList)
		{
			// Sections are compared by reference, so a zone with no section contributes a single
			// null entry.
			if(list.IndexOf(_zone.mySection) != -1)
			{
				continue;
			}
			list.Add(_zone.mySection);
		}
		return list.ToArray();
	}
}
