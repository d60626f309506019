/*
 * Static helpers append to or clear the text of the last SmartDebug to run Awake, and OnGUI draws
 * that text from the top-left corner. Calls made before any Awake are ignored.
 */
using UnityEngine;

public class SmartDebug : MonoBehaviour 
{
	static SmartDebug _sDebug=null;
	public string Global_Debug = string.Empty;

	public static void Clear_Method()
	{
		if(_sDebug == null)
			return;
		_sDebug.Global_Debug = string.Empty;
	}

	public static void global_Method(string _de)
	{
		if(_sDebug == null)
			return;
		_sDebug.Global_Debug += _de;
	}

	void Awake()
	{
		_sDebug = this;
	}

	void OnGUI()
	{
		GUI.Label( new Rect(0,100,Screen.width,Screen.height),"88");
		GUI.Label( new Rect(0,0,Screen.width,Screen.height),Global_Debug);
	}
}
