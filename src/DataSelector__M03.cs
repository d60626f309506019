/*
 * Debug overlay that takes a character's key-value cluster from a chosen object and draws one
 * selected kind of diagnostic on screen. OnGUI first runs targeting to resolve and cache the
 * cluster, then show_Information switches on SelectedData to draw frame rate, global values,
 * registered keys or the cluster's data.
 */
using ZENRIVAN.KeyReg;
using System;
using UnityEngine;

public class DataSelector__M03 : MonoBehaviour
{
	public enum DataKinder
	{
		None,
		frame,
		GlobalValue,
		RegKey,
		KeyValue_inCombo_1Co,
		KeyValue_inCombo_2Co,
		KeyValue_inCombo_3Co
	}

	public DataKinder SelectedData;

	public GameObject targetObj;

	[HideInInspector]
	public int targetIndex;

	private GameObject Process_Target;

	private ZENRIVAN.KeyValue.Cluster Process_Cluster;

	private void OnGUI()
	{
		targeting();
		show_Information();
	}

	private void LateUpdate()
	{
	}

	private void Awake()
	{
		UnityEngine.Object.Destroy(this);
	}

	public void targeting()
	{
		if (targetObj == null)
		{
			return;
		}
		// The cached Process_Target limits the lookup to times when targetObj changes, so after a
		// failed lookup the same object is not tried again.
		if (targetObj == Process_Target)
		{
			return;
		}
		Process_Target = targetObj;
		CharacterCombo__PS0006 combo = Process_Target.GetComponentInChildren<CharacterCombo__PS0006>();
		if (combo == null)
		{
			Debug.LogError(string.Format("{0}게임오브젝트 속에는 {1}컴포넌트가 없습니다.", Process_Target.name, "CharacterCombo__PS0006"));
			Process_Cluster = null;
			return;
		}
		// The combo's Awake runs here, before kvCluster is read.
		combo.Awake();
		Process_Cluster = combo.kvCluster;
	}

	private void show_Information()
	{
		// Every mode, including frame, GlobalValue and RegKey, draws nothing until a cluster has
		// been found.
		if (Process_Cluster == null)
		{
			return;
		}
		switch (SelectedData)
		{
		case DataKinder.frame:
			// Shows frames per second as 1 / deltaTime, so 0.016 s gives 62.5.
			GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty + 1f / Time.deltaTime);
			break;
		case DataKinder.GlobalValue:
			ZENRIVAN.Global_Value_Manager.Debug.toScreen(0f);
			break;
		case DataKinder.RegKey:
			Manager.keyList_to_Screen();
			break;
		case DataKinder.KeyValue_inCombo_1Co:
			Process_Cluster.debugString_toScreen(0f);
			break;
		case DataKinder.KeyValue_inCombo_2Co:
			Process_Cluster.debugString_toScreen(0f, 2);
			break;
		case DataKinder.KeyValue_inCombo_3Co:
			Process_Cluster.debugString_toScreen(0f, 3);
			break;
		}
	}

	public void setTargetObj_byIndex()
	{
	}
}
