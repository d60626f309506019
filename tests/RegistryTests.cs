/*
 * Tests for KeepHeight, the priority order and cleanup of the global looper, and global values
 * across a scene load. They also cover game-object global values under Picnic and the text dumps
 * of values and end methods.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZENRIVAN;

public class RegistryTests : Scene
{
	/// <summary>
	/// Owner is an empty component that serves as a looper owner and as a global value's type.
	/// </summary>
	class Owner : MonoBehaviour { }
	/// <summary>
	/// Climber moves up and right by one unit each frame, against which KeepHeight is checked.
	/// </summary>
	class Climber : MonoBehaviour { void Update() { transform.position += new Vector3(1, 1, 0); } }

	[Fact]
	public void A_kept_height_holds_after_the_frames_moves()
	{
		GameObject g = null;
		Host.Build(() =>
		{
			g = new GameObject("hero");
			g.AddComponent<Climber>();
			g.AddComponent<KeepHeight__PS0019>().Height = 0.5f;
		});
		Frames(2);
		AssertNear(new Vector3(2, 0.5f, 0), g.transform.position);   // the climber alone would be at y = 2
	}

	[Fact]
	public void Loopers_run_lowest_priority_first_and_a_destroyed_owners_are_dropped()
	{
		List<string> calls = new List<string>();
		Owner a = new GameObject("a").AddComponent<Owner>(), b = new GameObject("b").AddComponent<Owner>();
		// Lower priority runs first, and equal priorities run in registration order: b1, a5, b5.
		GlobalMessageLoopper__PS0000.reg_Looper(5, GMLoop.LooperKinds.Update, a, () => calls.Add("a5"));
		GlobalMessageLoopper__PS0000.reg_Looper(1, GMLoop.LooperKinds.Update, b, () => calls.Add("b1"));
		GlobalMessageLoopper__PS0000.reg_Looper(5, GMLoop.LooperKinds.Update, b, () => calls.Add("b5"));
		Frames(1);
		Assert.Equal(new[] { "b1", "a5", "b5" }, calls);

		// After the frame that destroys b, its loopers are dropped, so only a5 runs afterward.
		Object.Destroy(b.gameObject);
		Frames(1);
		calls.Clear();
		Frames(1);
		Assert.Equal(new[] { "a5" }, calls);

		bool first = true;
		// In the first frame, a0 registers a9 and a5 runs; in the second, a0, a5 and a9 run,
		// giving a5, a5, a9.
		GlobalMessageLoopper__PS0000.reg_Looper(0, GMLoop.LooperKinds.Update, a, () =>
		{
			if (first) GlobalMessageLoopper__PS0000.reg_Looper(9, GMLoop.LooperKinds.Update, a, () => calls.Add("a9"));
			first = false;
		});
		calls.Clear();
		Frames(2);
		Assert.Equal(new[] { "a5", "a5", "a9" }, calls);   // one registered by a callback runs from the next frame
	}

	[Fact]
	public void A_scene_only_value_is_gone_after_picnics_end_methods_run()
	{
		// As the checks show, false keeps Lives across the load, while the true (scene only) Combo
		// reads 0 afterward.
		new Global_Value<int>(false, "Lives", 3);
		new Global_Value<int>(true, "Combo", 7);
		Assert.Equal(7, new Global_Value<int>("Combo", true).Data);

		Host.RegisterScene("Next", () => { });
		Application.LoadLevel("Next");
		Frames(1);

		Assert.Equal(3, new Global_Value<int>("Lives", false).Data);
		Assert.Equal(0, new Global_Value<int>("Combo", true).Data);
	}

	[Fact]
	public void Gobj_values_live_under_picnic_and_the_dumps_list_each_value_and_end_method()
	{
		Owner v = Gobj_GlobalValue__PS0000.AddingValue<Owner>("Score");
		// The same name returns the same component, and an empty name returns null.
		Assert.Same(v, Gobj_GlobalValue__PS0000.AddingValue<Owner>("Score"));
		Assert.Null(Gobj_GlobalValue__PS0000.AddingValue<Owner>(""));
		// The value's object sits two levels below Picnic.My.
		Assert.Same(Picnic.My.transform, Gobj_GlobalValue__PS0000.getValue("Score").transform.parent.parent);
		Assert.Null(Gobj_GlobalValue__PS0000.getValue("Lives"));

		new Global_Value<int>(true, "Combo", 7);
		// The end method list still names Global_Value_EndScene only once, and calls stays 0 after
		// the load.
		Picnic.Add_EndMethod("Global_Value_EndScene", () => calls++);
		Assert.Equal("Global Values : 1\n\t0. Combo : 7\t\t(Scene Only)", Global_Value_Manager.Debug.getString());
		Assert.Equal("End Method List : \nGlobal_Value_EndScene", Picnic.DI.EndMethod_to_String());

		Host.RegisterScene("Next", () => { });
		Application.LoadLevel("Next");
		Frames(1);
		Assert.Equal(0, calls);
		Assert.Equal("Global Values : 0", Global_Value_Manager.Debug.getString());
		Assert.Null(Gobj_GlobalValue__PS0000.getValue("Score"));
	}

	/// <summary>
	/// Counted by the end method lambda in the dump test.
	/// </summary>
	int calls;
}
