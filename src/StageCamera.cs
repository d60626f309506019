/*
 * Places this object at a fixed offset from the first entry in the named hero list, searching the
 * list each frame until a hero is found.
 */
using UnityEngine;
using ZENRIVAN;
using System.Collections.Generic;

public class StageCamera : MonoBehaviour 
{
	public string HeroListName="HeroCharacters";

	public Vector3 Distance_FromHero=Vector3.zero;

	NamedList__PS0016 HeroList;

	GameObject HeroObj;

	void Awake()
	{
		HeroList =  NamedList__PS0016.AddList(HeroListName);
	}

	void LateUpdate()
	{
		if(HeroObj == null)
		{
			FindHero();
		}
		else
		{
			Lookat_Hero();
		}
	}

	void Lookat_Hero()
	{
	
		transform.position =
			new Vector3(HeroObj.transform.position.x + Distance_FromHero.x,
			            HeroObj.transform.position.y + Distance_FromHero.y,
			            HeroObj.transform.position.z + Distance_FromHero.z);
		
	}
	
	void FindHero()
	{
		List<ZENRIVAN.NamedList.OneData_Infor> _list= 
			HeroList.get_InforList();

		if(_list.Count == 0)
		{
			return;
		}

		// Once set, HeroObj is kept. If that object is destroyed, it compares equal to null and
		// the search runs again.
		HeroObj = _list[0].Key;
	}

}
