/*
 * Spawns the prefab_Go object when this component wakes, and destroys it when this component is
 * destroyed.
 */
using UnityEngine;

public class Connector__UI_Go : MonoBehaviour 
{
	public GameObject prefab_Go;

	[SerializeField]
	GameObject ref_UI_Go;
	
	void Awake()
	{
		ref_UI_Go = (GameObject)Instantiate(prefab_Go);
	}

	void OnDestroy()
	{
		
		if(ref_UI_Go != null)
			Destroy(ref_UI_Go);
		
	}
}
