/*
 * Registry of zones and escape paths that enumerates multi-zone routes and picks the shortest one
 * between two zones. The static ZSE_Manager property creates the manager on first use on a new
 * game object, while isCreatedManager checks without creating one. Paths wait in noGood_List until
 * both terminals resolve and then move to okList. Every change to okList or zoneList clears the
 * cached routes, which the routes getter rebuilds on demand.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZSE_Manager__PS0020 : MonoBehaviour
{
	static ZSE_Manager__PS0020 _ZSE_Manager = null;
	public static ZSE_Manager__PS0020 ZSE_Manager
	{
		get
		{
			if(_ZSE_Manager == null)
			{
				GameObject obj = new GameObject("PS0020__ZSE_Manager");
				obj.transform.position = Vector3.zero;
				obj.transform.eulerAngles = Vector3.zero;
				obj.transform.parent = Picnic.My.transform;
				_ZSE_Manager = obj.AddComponent<ZSE_Manager__PS0020>();
			}
			return _ZSE_Manager;
		}
	}
	
	public static bool isCreatedManager
	{
		get
		{
			if(_ZSE_Manager == null)
			{
				return false;
			}	
			return true;
		}
	}
	
	[SerializeField]
	List<EscapePath__PS0020> noGood_List = new List<EscapePath__PS0020>();
	
	[SerializeField]
	List<EscapePath__PS0020> okList = new List<EscapePath__PS0020>();
	
	[SerializeField]
	List<Zone__PS0020> zoneList = new List<Zone__PS0020>();
	
	[SerializeField]
	List<Route__PS0020> routeList = new List<Route__PS0020>();
	
	public int checkStep = 4;
	
	public void add_noGood(EscapePath__PS0020 _path)
	{
		noGood_List.Add(_path);
	}
	
	public void add_okList(EscapePath__PS0020 _path)
	{
		noGood_List.Remove(_path);
		okList.Add(_path);
		del_routes();
	}
	
	/// <summary>
	/// A path still pending was never used in any route, so removing it needs no cache reset;
	/// otherwise it leaves okList and the cache is cleared.
	/// </summary>
	public void delete_Path(EscapePath__PS0020 _path)
	{
		int count = noGood_List.Count;
		noGood_List.Remove(_path);
		if(count != noGood_List.Count)
		{
			return;
		}
		okList.Remove(_path);
		del_routes();
	}
	
	public void add_Zone(Zone__PS0020 _zone)
	{
		zoneList.Add(_zone);
		del_routes();
	}
	public void remove_Zone(Zone__PS0020 _zone)
	{
		zoneList.Remove(_zone);
		del_routes();
	}
	
	List<Route__PS0020> _routes;
	
	public Route__PS0020[] routes
	{
		get
		{
			if(_routes == null)
			{
				_routes = createRoutes();
			}
			// Each call returns a new array, but the Route objects in it are shared with the
			// cache.
			return _routes.ToArray();
		}
	}
	
	void del_routes()
	{
		_routes = null;
	}
	
	/// <summary>
	/// For n registered zones and each chain length i from 2 to checkStep, counts j from 0 to n^i -
	/// 1 and reads j's base-n digits as zone indices. It keeps the chains with no repeated zone and
	/// with an ok path between each neighbouring pair.
	/// </summary>
	List<Route__PS0020> createRoutes()
	{
		List<Route__PS0020> list = new List<Route__PS0020>();
		
		if(checkStep < 2)
		{
			// The new value persists for later rebuilds; chains of n + 1 zones are tried, but they
			// always repeat a zone and are dropped.
			checkStep = zoneList.Count + 1;
		}
		
		for(int i=2; i<checkStep+1; ++i)
		{
			int[] pows = get_Pows(i);
			for(int j=0; j<pows[0]; ++j)
			{
				Route__PS0020 _r = new Route__PS0020();
				foreach(int _n in pows)
				{
					// column is j % n^k / n^(k-1), the base-n digit for this place. With n = 3 and
					// j = 5, place 9 gives 5 / 3 = 1 and place 3 gives 2 / 1 = 2, so the zones are
					// 1 then 2. The zero case would also give 0.
					int column = j%_n;
					if(column != 0)
					{
						column = column / (_n / zoneList.Count);
					}
					_r.ZoneList.Add(zoneList[column]);
				}
				if(isRoute_hasOverapZone(_r) == true)
				{
					continue;
				}
				if(check_validRoute(_r) == false)
				{
					continue;
				}
				
				list.Add(_r);
			}
		}
		return list;
	}
	
	/// <summary>
	/// Returns the powers of the zone count, largest first: n = 3 and dimNum = 2 give [9, 3].
	/// </summary>
	int[] get_Pows(int dimNum)
	{
		List<int> list = new List<int>();
		for(int i = 1; i<dimNum+1; ++i)
		{
			int pow = zoneList.Count;
			for(int j=1; j<i; ++j)
			{
				pow = pow*zoneList.Count;
			}
			list.Insert(0, pow);
		}
		return list.ToArray();
	}
	
	bool isRoute_hasOverapZone(Route__PS0020 SourceRoute)
	{
		for(int i=0; SourceRoute.ZoneList.Count > i; ++i)
		{
			if(SourceRoute.ZoneList.IndexOf(SourceRoute.ZoneList[i], i+1) != -1)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// For each neighbouring pair, takes an ok path whose two terminal zones are both in the pair,
	/// in either direction. When several paths match, the last one in okList wins. Returns false at
	/// the first pair with no match.
	/// </summary>
	bool check_validRoute(Route__PS0020 _Route)
	{
		for(int i=1; i<_Route.ZoneList.Count; ++i)
		{
			Zone__PS0020 sourceZone = _Route.ZoneList[i-1];
			Zone__PS0020 targetZone = _Route.ZoneList[i];
			
			EscapePath__PS0020 targetPath = null;
			foreach(EscapePath__PS0020 okPath in okList)
			{
				if(okPath.Terminals[0].myZone != sourceZone && okPath.Terminals[0].myZone != targetZone)
				{
					continue;
				}
				if(okPath.Terminals[1].myZone != sourceZone && okPath.Terminals[1].myZone != targetZone)
				{
					continue;
				}
				targetPath = okPath;
			}
			if(targetPath == null)
			{
				return false;
			}
			_Route.PathList.Add(targetPath);
		}
		return true;
	}
	
	public Route__PS0020 get_NearRoute(Zone__PS0020 _startZone, Zone__PS0020 _endZone, ref float _distance)
	{
		return get_NearRoute(_startZone, _endZone, null, null, ref _distance);
	}
	
	/// <summary>
	/// Considers each cached route from _startZone to _endZone and scores it by getDistance, plus
	/// the leg from _StartObject to the first departing terminal and the leg from the last arriving
	/// terminal to _EndObject when those objects are given. When no route matches, including when
	/// the start and end zones are the same, it returns null with nearDistance -1.
	/// </summary>
	public Route__PS0020 get_NearRoute(Zone__PS0020 _startZone, Zone__PS0020 _endZone, GameObject _StartObject, GameObject _EndObject,  ref float nearDistance)
	{
		Route__PS0020 nearRoute = null;
		nearDistance = -1;
		foreach(Route__PS0020 _route in routes) // find near route
		{
			if(_startZone != _route.ZoneList[0])
			{
				continue;
			}
			if(_endZone != _route.ZoneList[_route.ZoneList.Count - 1])
			{
				continue;
			}
			float _distance = _route.getDistance(); // find distance
			
			
			
			if(_StartObject != null)
			{
				EscapePathTerminal__PS0020 _st = _route.PathList[0].get_Terminal(_route.ZoneList[0]);
				_distance += Vector3.Distance(_st.transform.position, _StartObject.transform.position); 
			}
			if(_EndObject != null)
			{
				EscapePathTerminal__PS0020 _et = _route.PathList[_route.PathList.Count - 1].get_Terminal(_route.ZoneList[_route.ZoneList.Count -1]);
				_distance += Vector3.Distance(_et.transform.position, _EndObject.transform.position); 
			}

			// The null test lets the first match win even though nearDistance starts at -1; scores
			// of 12 then 8 leave 8.
			if(nearDistance > _distance || nearRoute == null)
			{
				nearRoute = _route;
				nearDistance = _distance;
			}
		}
		return nearRoute;
	}
}
