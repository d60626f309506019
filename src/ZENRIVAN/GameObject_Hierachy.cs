/*
 * Lists an object's ancestors from the root down and joins their names with "/", giving
 * "Root/Arm/Hand" for Hand.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZENRIVAN
{
	public class GameObject_Hierachy
    {
		public static GameObject[] get_ParentObjs(GameObject sourceObj)
		{
			List<GameObject> result = new List<GameObject>();
			result.Add (sourceObj);
			// Each parent is inserted at the front, so the result runs from the root to sourceObj.
			while (result [0].transform.parent != null)
			{
				result.Insert(0, result[0].transform.parent.gameObject);
			}

			return result.ToArray();
		}
		public static string get_ParentObjs_toString(GameObject sourceObj)
		{
			GameObject[] objs = get_ParentObjs (sourceObj);
			string result = string.Empty;
			foreach (GameObject one in objs)
			{
				if (!string.IsNullOrEmpty (result))
					result += "/";

				result += one.name;
			}
			return result;
		}
    }
}
