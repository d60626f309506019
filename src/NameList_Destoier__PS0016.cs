/*
 * Resets the static named-list registry when its object is destroyed.
 */
using UnityEngine;

public class NameList_Destoier__PS0016 : MonoBehaviour{
	
	void OnDestroy()
	{
		NamedList__PS0016.DeleteNamedList();
	}
}
