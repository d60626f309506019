/*
 * Returns the root of the given object's transform hierarchy by walking up parents until none is
 * left.
 */
using UnityEngine;

namespace ZENRIVAN.SSIO
{
	public class Common
	{
		public static GameObject find_TopObj(GameObject _obj)
		{
			GameObject topObj = _obj;
			while (topObj.transform.parent != null)
			{
				topObj = topObj.transform.parent.gameObject;
			}
			return topObj;
		}
	}
}
