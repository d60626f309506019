using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Each test starts from the start's registries and an empty scene, and keeps what is logged. </summary>
public abstract class Scene : IDisposable
{
	protected readonly List<string> Logs = new List<string>();

	protected Scene()
	{
		Start.Game.Setup();
		ZENRIVAN.Global_Value_Manager.Datas.Clear();
		Picnic.EndMethodList = new List<Picnic.SceneEndMethiod_Infor>();
		Debug.Logged = (kind, text) => Logs.Add(kind + text);
	}

	protected static void Frames(int n, string keys = "")
	{
		for (int i = 0; i < n; i++) Start.Game.Frame(keys);
	}

	public void Dispose() { Host.Reset(); }
}
