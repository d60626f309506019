/*
 * Ends a stage. On Awake it removes kvTrigger__PS0025 components from every listed enemy and
 * clears the item dropper and stage coordinator. On Start it spawns EnemyAutoDie. After DelayTime
 * seconds it loads NextStage, or spawns prefab_NextStage when NextStage is empty, and then
 * destroys its own GameObject.
 */
using UnityEngine;
using System;
using ZENRIVAN;
using System.Collections.Generic;

public class StageCleaner : MonoBehaviour 
{
	public GameObject prefab_NextStage;
	public GameObject EnemyAutoDie;

	public float DelayTime = 7;
	public string EnemyNameList_Key = "Enemies";

	public string NextStage = string.Empty;

	public float ref_runTime;

	void Awake()
	{
		Debug.Log("-- Cleaner --");

		del_kvtrigger();

        ItemDropper__PS0025.ClearDropper();
        StageCordinator__PS0025.ClearCordinator();
	}

	/// <summary>
	/// Each enemy is resolved as in AutoDeath: the listed object when it has no parents, otherwise
	/// the first parent returned. Triggers are then searched in that object and its children.
	/// </summary>
	void del_kvtrigger()
	{
		NamedList__PS0016 namedList= NamedList__PS0016.AddList(EnemyNameList_Key);
		List<ZENRIVAN.NamedList.OneData_Infor> IterList= namedList.get_InforList();
		
		foreach(var Iter in IterList)
		{
			var parents =GameObject_Hierachy.get_ParentObjs(Iter.Key);
			
			GameObject Target= null;
			if(parents.Length == 0)
			{
				Target =Iter.Key;
			}
			else
			{
				Target = parents[0];
			}
			
			kvTrigger__PS0025[] _rmvthis =Target.GetComponentsInChildren<kvTrigger__PS0025>();
			
			foreach(var Iter2 in _rmvthis)
			{
				Debug.Log(Iter2);
				// Disabling first stops the trigger from updating for the rest of this frame,
				// since Destroy only takes effect at the end of the frame.
				Iter2.enabled =false;
				Destroy(Iter2);
			}
		}
	
	}

	void Start()
	{
		Instantiate(EnemyAutoDie);
	}

	void checkRequired()
	{
		if(prefab_NextStage == null)
		{
			Debug.LogError( String.Format("{0}값을 설정하지 않았습니다.\n{1}게임오브젝트 속, {2} 컴포넌트.",
			                              "prefab_NextStage",
			                              GameObject_Hierachy.get_ParentObjs_toString(gameObject),
			                              "StageClearner"));
			return;
		}
	}

	void LateUpdate()
	{
		ref_runTime  +=Time.deltaTime;
		if(ref_runTime > DelayTime)
		{
			if( ! String.IsNullOrEmpty(NextStage) )
			{
				Application.LoadLevel(NextStage);
				Debug.Log(NextStage);
			}
			else
			{
				Instantiate(prefab_NextStage);
			}
			this.enabled = false;
			Destroy(this.gameObject);
		}
	}

}
