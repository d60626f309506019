/*
 * A global registry of named lists, each pairing a key GameObject with a data component. The
 * static NamedLists property lazily creates a holder object under Picnic.My along with the list of
 * lists. AddList returns an existing list found by GameObject name, or creates a child object
 * carrying a new list. Each list drops entries whose key object has been destroyed, once per
 * LateUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

using ZENRIVAN.NamedList;

public class NamedList__PS0016 : MonoBehaviour{
	
	//-------------------------------------------
	
	private static List<NamedList__PS0016> _NamedLists;
	
	List<OneData_Infor> InforList = new List<OneData_Infor>();
	
	//-------------------------------------------
	
	static GameObject nListObj = null;
	
	//-------------------------------------------
	// Public
	
	public void Add_Data(GameObject _key,OneData__PS0016 _data)
	{
		InforList.Add(new OneData_Infor(_key,_data));	
	}
	
	public OneData__PS0016 Get_Data(GameObject _key)
	{
		foreach(OneData_Infor oi in InforList)
		{
			if(oi.Key == _key)
				return oi.Data;
		}
		
		return null;
	}
	
	//-------------------------------------------
	
	void LateUpdate()
	{
		Delete_null();
	}
	
	void Delete_null()
	{
		// Iterates backwards so that RemoveAt does not shift entries that have not been visited
		// yet.
		for(int i = InforList.Count - 1;i > -1;i--)
		{
			OneData_Infor od = InforList[i];
			
			if(od.Key == null)
			{
				InforList.RemoveAt(i);
			}
		}
	}
	
	//-------------------------------------------
	// Getter
	
	public List<OneData_Infor> get_InforList()
	{
		return InforList;
	}
	
	public OneData__PS0016[] get_Datas()
	{
		List<OneData__PS0016> temps = new List<OneData__PS0016>();
		
		foreach(OneData_Infor oi in InforList)
		{
			temps.Add(oi.Data);
		}
		
		return temps.ToArray();
	}
	
	
	//-------------------------------------------
	// STatic Getter
	
	public static List<NamedList__PS0016> NamedLists
	{	
		get
		{
			if(_NamedLists == null)
			{
				nListObj = new GameObject("NamedList");
				nListObj.AddComponent<NameList_Destoier__PS0016>();
				nListObj.transform.position = Vector3.zero;
				nListObj.transform.parent = Picnic.My.transform;
				
				_NamedLists = new List<NamedList__PS0016>();
			}
			
			return _NamedLists;
		}
	}
	
	
	// Static func
	
	public static NamedList__PS0016 AddList(string _name)
	{
		// GetList reads NamedLists first, which creates nListObj on first use. This must happen
		// before the new object is parented under it.
		NamedList__PS0016 exists = GetList(_name);
		if(exists != null)
			return exists;
			
		GameObject go = new GameObject(_name);
		go.transform.position = Vector3.zero;
		go.transform.parent = nListObj.transform;
		
		NamedList__PS0016 nL = go.AddComponent<NamedList__PS0016>();
		
		NamedLists.Add(nL);
		
		return nL;
	}
	
	public static NamedList__PS0016 GetList(string _name)
	{
		List<NamedList__PS0016> temp = NamedLists;
		
		foreach(NamedList__PS0016 nl in temp)
		{
			if(nl.name == _name)
				return nl;
		}
		
		return null;
	}
	
	public static void DeleteNamedList()
	{
		// Only the static reference is cleared. The next NamedLists access creates a new holder
		// object and a fresh, empty list.
		_NamedLists = null;
	}
}

namespace ZENRIVAN.NamedList
{
	public class OneData_Infor
	{
		public GameObject Key;
		public OneData__PS0016 Data;
		
		public OneData_Infor(GameObject _Key,OneData__PS0016 _Data )
		{
			Key = _Key;
			Data = _Data;
		}
	}
}
