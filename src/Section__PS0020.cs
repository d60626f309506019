/*
 * Collects the Zone__PS0020 components below this object and sets their mySection to this section.
 * After FindRoute__afterFrameCount + 1 late updates (the 11th with the default of 10), it asks the
 * manager for the nearest route from the first zone to the second and then disables itself. With
 * fewer than two zones it stays enabled and returns early every frame.
 */
using UnityEngine;

public class Section__PS0020 : MonoBehaviour
{
	public Zone__PS0020[] Zones;
	
	int remainFrameCount;
	
	public int FindRoute__afterFrameCount = 10;
	
	void Awake()
	{
		researchZone();
		reg_ChildZones();
		remainFrameCount = FindRoute__afterFrameCount;
	}
	void checkRequired()
	{
		if(Zones == null || Zones.Length == 0)
		{
			Debug.LogError(string.Format("'{0}' 섹션에는 존이 존재하지 않습니다.", name));
		}
	}
	
	public void researchZone()
	{
		Zones = GetComponentsInChildren<Zone__PS0020>();
	}
	
	void reg_ChildZones()
	{
		foreach(Zone__PS0020 _ch in Zones)
		{
			_ch.mySection = this;
		}
	}
	
	void LateUpdate()
	{
		remainFrameCount -= 1;
		if(remainFrameCount < 0)
		{
			FindRoute();
		}
	}
	void FindRoute()
	{
		if(Zones.Length < 2)
		{
			return;
		}
		float _distance = 0;
		ZSE_Manager__PS0020.ZSE_Manager.get_NearRoute(Zones[0], Zones[1], ref _distance);
		enabled = false;
	}
}
