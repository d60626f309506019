/*
 * Keeps the loaded maps in creation order and builds new ones through the caller whose MapName
 * matches. createMap gets a map from that caller and moves it so its named connection point lands
 * on the named point of the latest map. It then appends the new map, so latelyMap is the last one
 * created. onlyOneMap destroys every map but that last one.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.KeyValue;
using ZENRIVAN.FinderSystem;
using System;

/// <summary>
/// Single!!
/// </summary>
public class WorldSystem_for_Action__PS0012 : MonoBehaviour
{
    /// <summary>
    /// 메이커들입니다. 여기에서 Map을 제작합니다.
    /// </summary>
    public MapCaller_wefa__PS0012[] Callers = new MapCaller_wefa__PS0012[0];

    /// <summary>
    /// 로드된 맵들의 리스트입니다.
    /// </summary>
    public List<Map_wsfa__PS0012> MapList = new List<Map_wsfa__PS0012>();

    /// <summary>
    /// createMap 한 맵 중 가장 최근에 만든 맵을 이게 넘겨줍니다.
    /// </summary>
    public Map_wsfa__PS0012 latelyMap
    {
        get
        {

            if (MapList.Count == 0)
            {
                return null;
            }

            return MapList[MapList.Count - 1];
        }
    }

    /// <summary>
    /// 맵을 만듭니다.
    /// </summary>
    public void createMap(string _callerName, string _oldMap_connectMaker, string _newMap_connectMaker)
    {
        MapCaller_wefa__PS0012 h_caller = this.get_Caller(_callerName);
        Map_wsfa__PS0012 h_newMap = h_caller.createMap();
        // Positioning must come before the Add. While the new map is not yet in the list,
        // latelyMap still returns the previous map to connect to.
        PositioningMap(h_newMap, _oldMap_connectMaker, _newMap_connectMaker);

        MapList.Add(h_newMap);
    }

    /// <summary>
    /// 가장 최근 맵을 제외하고 다 지웁니다.
    /// </summary>
    public void onlyOneMap()
    {
        if (MapList.Count == 0)
        {
            return;
        }

        // Stops one short so that the last entry, the latest map, survives. With three maps,
        // indexes 0 and 1 are destroyed and the list keeps only the third.
        for (int i = 0; i < MapList.Count - 1; i++)
        {
            GameObject.Destroy(MapList[i].gameObject);
        }

        MapList.RemoveRange(0, MapList.Count - 1);
    }

    MapCaller_wefa__PS0012 get_Caller(string _mapName)
    {
        MapCaller_wefa__PS0012 h_caller = null;

        foreach (MapCaller_wefa__PS0012 caller in Callers)
        {
            if (caller.MapName == _mapName)
            {
                h_caller = caller;
                break;
            }
        }

        return h_caller;
    }

    /// <summary>
    /// 팩토리에서 받은 맵을 자동으로 위치시킵니다.
    /// </summary>
    void PositioningMap(Map_wsfa__PS0012 newMap, string _oldMap_connectMaker, string _newMap_connectMaker)
    {
        if (MapList.Count == 0)
        {
            newMap.transform.position = Vector3.zero;

            return;
        }

        Map_wsfa__PS0012 h_oldMap = latelyMap;

        Vector3 h_oldMapMaker = h_oldMap.get_cPoint(_oldMap_connectMaker);
        Vector3 h_newMapMaker = newMap.get_cPoint(_newMap_connectMaker);

        // Offset from the old map's point to the new map's point; subtracting it makes the two
        // points meet. For example, an old point at (10,0,0) and a new point at (2,0,0), with the
        // new map at the origin, give (-8,0,0), so the map moves to (8,0,0).
        Vector3 distanceMaker =
            new Vector3
            (
                h_newMapMaker.x - h_oldMapMaker.x,
                h_newMapMaker.y - h_oldMapMaker.y,
                h_newMapMaker.z - h_oldMapMaker.z);

        newMap.transform.position =
            new Vector3
            (
                newMap.transform.position.x - distanceMaker.x,
                newMap.transform.position.y - distanceMaker.y,
                newMap.transform.position.z - distanceMaker.z
            );
    }
}
