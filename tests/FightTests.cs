using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZENRIVAN.KeyReg;

/// <summary> The fight: the hero as the stage arms it, enemies from their prefab, on the ground. </summary>
public class FightTests : Scene
{
	GameObject hero;
	CharacterCombo__PS0006 heroCombo;

	void Arena()
	{
		Host.Build(() =>
		{
			GameObject earth = new GameObject("Earth");
			earth.layer = LayerMask.NameToLayer("Earth");
			earth.transform.position = new Vector3(0, -0.5f, 0);
			earth.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
			hero = Start.Game.Hero(false);
			Start.Game.Attacker(hero);
		});
		heroCombo = hero.GetComponent<CharacterCombo__PS0006>();
	}

	static GameObject Enemy(Vector3 at)
	{
		return (GameObject)Object.Instantiate(Resources.Load<GameObject>(Start.Game.EnemyPrefab), at, Quaternion.identity);
	}

	static string Key(GameObject character, string name)
	{
		return string.Join(", ", character.GetComponent<CharacterCombo__PS0006>().kvCluster.ref_data<string>(Manager.keyReg(name)));
	}

	static void Set(GameObject character, string name, string value)
	{
		character.GetComponent<CharacterCombo__PS0006>().kvCluster.Set_data(Manager.keyReg(name), value);
	}

	Collider Blade { get { return hero.GetComponent<EquipmentSystem__PS0009>().ehList[0].EquipedWeapon.GetComponentInChildren<IntruderPart__PS0008>().collider; } }

	[Fact]
	public void J21_the_punch_arms_the_sword_whose_blade_meets_the_enemys_region_in_the_physics_step()
	{
		List<string> entered = new List<string>();
		Resources.Load<GameObject>(Start.Game.EnemyPrefab).GetComponent<Region_Fight__PS0014>().EntryMethodName = "Struck";
		ZENRIVAN.GlobalMethod.Manager<Region__PS0008.del_RegionMethod>.Reg_Method("Struck", true,
			new Region__PS0008.del_RegionMethod((rp, ip) => entered.Add(rp.rPartName + " by " + ip.iPartName)));
		Arena();
		GameObject zombie = Enemy(new Vector3(0.4f, 0, 1.5f));
		Frames(2);
		Assert.False(Blade.enabled);

		Frames(1, ",");
		Frames(11);
		Assert.Equal(new[] { "Body by Blade" }, entered);
		Assert.Equal("Body", Key(zombie, "FS_TouchedPart"));
		Assert.True(Blade.enabled);
		Frames(15);
		Assert.False(Blade.enabled);     // the attack option's disable time (0.5 s) ran out
		Assert.Single(entered);
	}

	class Recorder : IntruderCaller__PS0008
	{
		public static readonly List<string> Log = new List<string>();
		public override void at_Enable(Intruder__PS0008 _intruder) { Log.Add("enable"); }
		public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col) { Log.Add(_rp.region.RegionName); }
		public override void at_Disable(Intruder__PS0008 _intruder) { Log.Add("disable"); }
	}

	static Region__PS0008 Region(string name, float x)
	{
		Region__PS0008 region = new GameObject(name).AddComponent<Region__PS0008>();
		region.RegionName = name;
		region.transform.position = new Vector3(x, 0, 0);
		GameObject part = new GameObject(name + "Part");
		part.transform.parent = region.transform;
		part.transform.localPosition = Vector3.zero;
		part.AddComponent<BoxCollider>();
		part.AddComponent<RegionPart__PS0008>();
		return region;
	}

	[Fact]
	public void J21_an_intruder_hits_each_region_once_never_its_own_nor_a_disabled_one_and_stops_at_its_touch_count()
	{
		Recorder.Log.Clear();
		Intruder__PS0008 spear = null;
		IntruderOption__PS0008 option = null;
		Region__PS0008 own = null, a = null, b = null;
		Host.Build(() =>
		{
			spear = new GameObject("Spear").AddComponent<Intruder__PS0008>();
			spear.RegionType = string.Empty;
			GameObject tip = new GameObject("Tip");
			tip.transform.parent = spear.transform;
			tip.AddComponent<BoxCollider>();
			tip.AddComponent<IntruderPart__PS0008>();
			option = new GameObject("Option").AddComponent<IntruderOption__PS0008>();
			option.TouchCount = 2;
			foreach (IntruderCaller__PS0008.callTypeKind kind in new[] { IntruderCaller__PS0008.callTypeKind.Disable, IntruderCaller__PS0008.callTypeKind.Impacted, IntruderCaller__PS0008.callTypeKind.Enable })
				option.gameObject.AddComponent<Recorder>().callType = kind;
			own = Region("Own", 0);
			a = Region("A", 10);
			b = Region("B", 20);
			spear.me = new[] { own };
		});
		Region_Disabler__PS0014 disabler = a.gameObject.AddComponent<Region_Disabler__PS0014>();
		Region_Enabler__PS0014 enabler = a.gameObject.AddComponent<Region_Enabler__PS0014>();
		disabler.targetRegion = enabler.targetRegion = b;
		System.Action<Region__PS0008, float> move = (r, x) => { r.transform.position = new Vector3(x, 0, 0); Frames(2); };

		move(a, 0);                         // disarmed: nothing
		spear.Enable_Intruder(option);
		Frames(2);                          // armed over its own region: refused
		move(a, 10);
		move(a, 0);                         // A is hit
		move(a, 10);
		move(a, 0);                         // not twice in one activation
		disabler.call_Method(string.Empty);
		move(b, 0);                         // B's parts are off
		move(b, 20);
		enabler.call_Method(string.Empty);
		move(b, 0);                         // B is hit: the second touch disarms
		Assert.Equal(new[] { "enable", "A", "B", "disable" }, Recorder.Log);
		Assert.False(spear.Parts[0].collider.enabled);

		Recorder.Log.Clear();
		spear.Enable_Intruder(option);
		spear.OnDisable_Timer(0.1f);
		Frames(4);
		spear.Disable_Intruder();
		Assert.Equal(new[] { "enable", "disable" }, Recorder.Log);
	}
}
