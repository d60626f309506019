using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZENRIVAN;

public class RegistryTests : Scene
{
	class Owner : MonoBehaviour { }

	[Fact]
	public void J10_loopers_run_lowest_priority_first_and_a_destroyed_owners_are_dropped()
	{
		List<string> calls = new List<string>();
		Owner a = new GameObject("a").AddComponent<Owner>(), b = new GameObject("b").AddComponent<Owner>();
		GlobalMessageLoopper__PS0000.reg_Looper(5, GMLoop.LooperKinds.Update, a, () => calls.Add("a5"));
		GlobalMessageLoopper__PS0000.reg_Looper(1, GMLoop.LooperKinds.Update, b, () => calls.Add("b1"));
		GlobalMessageLoopper__PS0000.reg_Looper(5, GMLoop.LooperKinds.Update, b, () => calls.Add("b5"));
		Frames(1);
		Assert.Equal(new[] { "b1", "a5", "b5" }, calls);

		Object.Destroy(b.gameObject);
		Frames(1);
		calls.Clear();
		Frames(1);
		Assert.Equal(new[] { "a5" }, calls);
	}

	[Fact]
	public void J6_a_scene_only_value_is_gone_after_picnics_end_methods_run()
	{
		new Global_Value<int>(false, "Lives", 3);
		new Global_Value<int>(true, "Combo", 7);
		Assert.Equal(7, new Global_Value<int>("Combo", true).Data);

		Host.RegisterScene("Next", () => { });
		Application.LoadLevel("Next");
		Frames(1);

		Assert.Equal(3, new Global_Value<int>("Lives", false).Data);
		Assert.Equal(0, new Global_Value<int>("Combo", true).Data);
	}
}
