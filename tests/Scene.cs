using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZENRIVAN.KeyReg;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Each test starts from the start's registries and an empty scene, and keeps what is logged. </summary>
public abstract class Scene : IDisposable
{
	protected readonly List<string> Logs = new List<string>();

	protected Scene()
	{
		Start.Game.PersistentPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistent-" + Environment.ProcessId);
		Application.systemLanguage = SystemLanguage.English;
		Start.Game.Setup();
		ZENRIVAN.Global_Value_Manager.Datas.Clear();
		Picnic.EndMethodList = new List<Picnic.SceneEndMethiod_Infor>();
		Debug.Logged = (kind, text) => Logs.Add(kind + text);
	}

	protected static void Frames(int n, string keys = "")
	{
		for (int i = 0; i < n; i++) Start.Game.Frame(keys);
	}

	/// <summary> The first live component of that type, or null. </summary>
	protected static T Find<T>() where T : Component { return Host.Objects.SelectMany(g => g.GetComponents<T>()).FirstOrDefault(); }

	/// <summary> The first live object of that name, or null. </summary>
	protected static GameObject Named(string name) { return Host.Objects.FirstOrDefault(g => g.name == name); }

	/// <summary> A character's values of that key, joined by ", " ("" for none). </summary>
	protected static string Key(GameObject character, string name)
	{
		return string.Join(", ", character.GetComponent<CharacterCombo__PS0006>().kvCluster.ref_data<string>(Manager.keyReg(name)));
	}

	protected static void SetKey(GameObject character, string name, string value)
	{
		character.GetComponent<CharacterCombo__PS0006>().kvCluster.Set_data(Manager.keyReg(name), value);
	}

	/// <summary> A solid 40 x 1 x 40 box whose top is at y = 0. </summary>
	protected static GameObject Ground()
	{
		return Start.Game.Box(null, "Ground", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40), false);
	}

	/// <summary> The vectors agree to three decimals in each component. </summary>
	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	public void Dispose() { Host.Reset(); }
}
