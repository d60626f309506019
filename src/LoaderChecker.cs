/*
 * Logs CheckString once on Awake, which shows that this object was loaded.
 */
using UnityEngine;

public class LoaderChecker : MonoBehaviour
{
	public string CheckString = "CheckString";

	private void Awake()
	{
		Debug.Log(CheckString);
	}
}
