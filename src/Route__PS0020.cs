/*
 * Holds a zone chain in which PathList[i] joins ZoneList[i] and ZoneList[i+1]. getDistance sums
 * each path's terminal-to-terminal span and adds, for each inner zone, the gap between the
 * terminal arriving there and the one leaving it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Route__PS0020
{
	public List<Zone__PS0020> ZoneList = new List<Zone__PS0020>();
	
	public List<EscapePath__PS0020> PathList = new List<EscapePath__PS0020>();
	
	public float getDistance()
	{
		float _distance = 0;
		for(int i=0; i<PathList.Count; ++i)
		{
			if(i != 0)
			{
				
				EscapePathTerminal__PS0020 _begin = PathList[i-1].get_Terminal(ZoneList[i]);
				EscapePathTerminal__PS0020 _End = PathList[i].get_Terminal(ZoneList[i]);
				_distance += Vector3.Distance(_begin.transform.position, _End.transform.position);
			}
			EscapePath__PS0020 _Path = PathList[i];
			_distance += Vector3.Distance(_Path.Terminals[0].transform.position, _Path.Terminals[1].transform.position);
		}
		return _distance;
	}
}
