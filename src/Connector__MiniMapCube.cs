/*
 * Keeps a spawned minimap marker on top of MatchTarget. Awake instantiates the prefab, LateUpdate
 * copies the target's position to it every frame, and OnDestroy removes it so the marker does not
 * outlive this component.
 */
using UnityEngine;
using System;
using ZENRIVAN;

public class Connector__MiniMapCube : MonoBehaviour
{
	public GameObject prefab_MiniMapCube;
	public GameObject MatchTarget;

	[SerializeField]
	GameObject ref_MinimapCube;

	void Awake()
	{
		ref_MinimapCube = (GameObject)Instantiate(prefab_MiniMapCube);
	}

	void checkRequired()
	{
		if(prefab_MiniMapCube == null)
		{
			Debug.LogError( String.Format("'{0}'값을 설정하지 않았습니다.\n'{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트.",
			                              "ref_MinimapCube",
			                              GameObject_Hierachy.get_ParentObjs_toString(gameObject),
			                              "Connector__MiniMapCube"));
			return;
		}
		
		if(MatchTarget == null)
		{
			Debug.LogError( String.Format("'{0}'값을 설정하지 않았습니다.\n'{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트.",
			                              "MatchTarget",
			                              GameObject_Hierachy.get_ParentObjs_toString(gameObject),
			                              "Connector__MiniMapCube"));
			return;
		}
	}

	void LateUpdate()
	{
	
		// Only the position is copied; the marker's rotation and scale stay as the prefab set
		// them.
		ref_MinimapCube.transform.position = 
			new Vector3(MatchTarget.transform.position.x,
			            MatchTarget.transform.position.y,
			            MatchTarget.transform.position.z);
	}

	void OnDestroy()
	{
		
		// A marker already destroyed elsewhere compares equal to null in Unity, so it is skipped
		// here.
		if(ref_MinimapCube != null)
			Destroy(ref_MinimapCube);

	}

}
