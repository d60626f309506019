/*
 * Builds a small fight scene and checks what the hero's combo, intruders, regions, equipment,
 * droppers, missiles and global commands leave behind in key values, logs, played sounds and live
 * objects. Arena builds the ground and an armed hero. Enemy spawns copies of the enemy prefab.
 * Each test then steps frames, sometimes passing "," to Frames, and asserts on the results.
 * Handlers registered by name (Struck, Left) and static state (Recorder.Log,
 * EffectGroup__PS0024.isSound) outlive a single test, so Recorder.Log is cleared before use and
 * isSound is restored in a finally.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZENRIVAN.KeyReg;

/// <summary> The fight: the hero as the stage arms it, enemies from their prefab, on the ground. </summary>
public class FightTests : Scene
{
	/// <summary>
	/// Set by Arena, or by the stage tests from the loaded scene; Blade and every Key(hero, ...)
	/// read it, so it must be set first.
	/// </summary>
	GameObject hero;
	/// <summary>
	/// Read only after the build returns, so it is the combo of the hero just built; tests use its
	/// PlayCombo and kvCluster.
	/// </summary>
	CharacterCombo__PS0006 heroCombo;

	/// <summary>
	/// Everything is made inside Host.Build. The optional callback gets the object holding the
	/// hero's IntruderOption__PS0008, not the hero itself, and runs before the build ends, so
	/// components it adds or changes are already in place when the build completes.
	/// </summary>
	void Arena(System.Action<GameObject> more = null)
	{
		Host.Build(() =>
		{
			Ground().layer = LayerMask.NameToLayer("Earth");
			hero = Start.Game.Hero(false);
			Start.Game.Attacker(hero);
			if (more != null) more(hero.GetComponentInChildren<IntruderOption__PS0008>().gameObject);
		});
		heroCombo = hero.GetComponent<CharacterCombo__PS0006>();
	}

	/// <summary>
	/// Instantiates the enemy prefab at a point, turned yaw degrees about the vertical axis; yaw
	/// 180 gives the enemy that faces the hero in the hit test.
	/// </summary>
	static GameObject Enemy(Vector3 at, float yaw = 0)
	{
		return (GameObject)Object.Instantiate(Resources.Load<GameObject>(Start.Game.EnemyPrefab), at, Quaternion.Euler(0, yaw, 0));
	}

	/// <summary>
	/// Collider of the intruder part on the weapon in the first equip hall; its enabled flag is how
	/// tests see whether the sword is armed.
	/// </summary>
	Collider Blade { get { return hero.GetComponent<EquipmentSystem__PS0009>().ehList[0].EquipedWeapon.GetComponentInChildren<IntruderPart__PS0008>().collider; } }

	[Fact]
	public void Each_punch_of_the_combo_arms_the_sword_whose_blade_meets_the_enemys_region_in_the_physics_step()
	{
		List<string> entered = new List<string>();
		// The entry method name is set on the prefab asset before any enemy exists, so every
		// zombie instantiated afterwards carries "Struck".
		Resources.Load<GameObject>(Start.Game.EnemyPrefab).GetComponent<Region_Fight__PS0014>().EntryMethodName = "Struck";
		// Each call records the region part name and the intruder part name, so one hit on the
		// body by the blade adds "Body by Blade".
		ZENRIVAN.GlobalMethod.Manager<Region__PS0008.del_RegionMethod>.Reg_Method("Struck", true,
			new Region__PS0008.del_RegionMethod((rp, ip) => entered.Add(rp.rPartName + " by " + ip.iPartName)));
		Arena();
		GameObject zombie = Enemy(new Vector3(0.4f, 0, 1.5f));
		// Two frames with no input: the zombie is in reach but the blade must still be off.
		Frames(2);
		Assert.False(Blade.enabled);

		// One frame with "," and then 11 more, 12 frames in all, during which the first punch arms
		// the blade and it meets the Body part exactly once.
		Frames(1, ",");
		Frames(11);
		Assert.Equal(new[] { "Body by Blade" }, entered);
		Assert.Equal("Body", Key(zombie, "FS_TouchedPart"));
		Assert.True(Blade.enabled);
		// 27 frames after the input, the blade has been switched off again and no further entry
		// was recorded while it was on.
		Frames(15);
		Assert.False(Blade.enabled);     // the attack option's disable time (0.5 s) ran out
		Assert.Single(entered);

		// For each further punch, one frame with "," and one frame later PlayCombo names the next
		// punch; ten more frames let it land.
		foreach (string punch in new[] { "Punch2", "Punch3" })
		{
			Frames(1, ",");
			Frames(1);
			Assert.Equal(punch, heroCombo.PlayCombo.Name);
			Frames(10);
		}
		Assert.Equal(3, entered.Count);  // Attack2 and Attack3 arm the sword too
		// Three hits of 10 bring HP from 100 to 70.
		Assert.Equal("70", Key(zombie, "HP"));
	}

	/// <summary>
	/// One instance is attached per call type. The static Log gathers every report, so the order of
	/// its entries shows which callbacks fired and in what sequence; it must be cleared before each
	/// use because it outlives the test.
	/// </summary>
	class Recorder : IntruderCaller__PS0008
	{
		public static readonly List<string> Log = new List<string>();
		public override void at_Enable(Intruder__PS0008 _intruder) { Log.Add("enable"); }
		/// <summary>
		/// An impact is logged by the name of the region that was hit.
		/// </summary>
		public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col) { Log.Add(_rp.region.RegionName); }
		public override void at_Disable(Intruder__PS0008 _intruder) { Log.Add("disable"); }
	}

	/// <summary>
	/// A region at x on the x axis with one child part holding a box collider at the region's own
	/// position. Moving the region moves its collider onto or off the spear, which stays at the
	/// origin.
	/// </summary>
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
	public void An_intruder_hits_each_region_once_never_its_own_nor_a_disabled_one_and_stops_at_its_touch_count()
	{
		// Static log: entries from earlier runs would break the exact sequence asserted below.
		Recorder.Log.Clear();
		// Registered under "Left" so region A can use it as its exit method; each exit logs "left
		// " plus the region name.
		ZENRIVAN.GlobalMethod.Manager<Region__PS0008.del_RegionMethod>.Reg_Method("Left", true,
			new Region__PS0008.del_RegionMethod((rp, ip) => Recorder.Log.Add("left " + rp.region.RegionName)));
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
			// Two touches: after the second distinct region hit the spear disarms, which is why
			// "disable" follows "B" in the log.
			option.TouchCount = 2;
			// One Recorder for each call type, so enable, impact and disable each add exactly one
			// entry per event.
			foreach (IntruderCaller__PS0008.callTypeKind kind in new[] { IntruderCaller__PS0008.callTypeKind.Disable, IntruderCaller__PS0008.callTypeKind.Impacted, IntruderCaller__PS0008.callTypeKind.Enable })
				option.gameObject.AddComponent<Recorder>().callType = kind;
			// Own sits on the spear from the start; A at 10 and B at 20 are out of reach until
			// moved to 0.
			own = Region("Own", 0);
			a = Region("A", 10);
			a.ExitMethodName = "Left";
			b = Region("B", 20);
			// The spear's own region; touching it while armed adds nothing to the log.
			spear.me = new[] { own };
		});
		// Both sit on A but target B, so calling them switches B's parts off and back on.
		Region_Disabler__PS0014 disabler = a.gameObject.AddComponent<Region_Disabler__PS0014>();
		Region_Enabler__PS0014 enabler = a.gameObject.AddComponent<Region_Enabler__PS0014>();
		disabler.targetRegion = enabler.targetRegion = b;
		// Each move is followed by two frames so the physics step sees the new overlap.
		System.Action<Region__PS0008, float> move = (r, x) => { r.transform.position = new Vector3(x, 0, 0); Frames(2); };

		move(a, 0);                         // disarmed: nothing
		spear.Enable_Intruder(option);
		Frames(2);                          // armed over its own region: refused
		move(a, 10);
		move(a, 0);                         // A is hit
		move(a, 10);                        // each time A is left: its exit callback
		// Re-entering A in the same activation adds no second "A".
		move(a, 0);                         // not twice in one activation
		// B is switched off before it is moved onto the spear, so that pass logs nothing.
		disabler.call_Method(string.Empty);
		move(b, 0);                         // B's parts are off
		move(b, 20);
		enabler.call_Method(string.Empty);
		// B is the second region hit, matching TouchCount 2, so the spear disarms and its part's
		// collider goes off.
		move(b, 0);                         // B is hit: the second touch disarms
		Assert.Equal(new[] { "enable", "A", "left A", "left A", "B", "disable" }, Recorder.Log);
		Assert.False(spear.Parts[0].collider.enabled);

		// Second activation: a 0.1 s timer ends it within the 4 frames (0.13 s), and the later
		// explicit Disable_Intruder adds no second "disable".
		Recorder.Log.Clear();
		spear.Enable_Intruder(option);
		spear.OnDisable_Timer(0.1f);
		Frames(4);
		spear.Disable_Intruder();
		Assert.Equal(new[] { "enable", "disable" }, Recorder.Log);
	}

	[Fact]
	public void The_hit_takes_power_times_rate_from_hp_pushes_the_enemy_away_and_marks_the_side_it_came_from()
	{
		Arena();
		// Both enemies are within reach in front of the hero; one keeps yaw 0 and one is turned
		// 180, so one is struck from behind and the other from the front.
		GameObject behind = Enemy(new Vector3(0.4f, 0, 1.5f)), facing = Enemy(new Vector3(0.4f, 0, 1.2f), 180);
		// AI is switched off so neither enemy moves on its own between the hit and the position
		// checks.
		foreach (AI__PS0017 ai in behind.GetComponentsInChildren<AI__PS0017>().Concat(facing.GetComponentsInChildren<AI__PS0017>())) ai.enabled = false;
		// HP 5 against a hit of 10 would give -5.
		SetKey(facing, "HP", "5");
		Frames(1, ",");
		Frames(10);
		Assert.Equal("90", Key(behind, "HP"));                  // 100 - power 10 x rate 1
		Assert.Equal("0", Key(facing, "HP"));                   // never below 0
		Assert.Equal("Sword", Key(behind, "FS_TouchedWType"));
		Assert.Equal("Normal", Key(behind, "FS_TouchedPowerString"));
		Assert.Equal("Back, Left", Key(behind, "FS_AttackerAngleString"));
		Assert.Equal("Front, Right", Key(facing, "FS_AttackerAngleString"));
		// One hit sound per enemy struck.
		Assert.Equal(new[] { "Hit", "Hit" }, AudioSource.played);
		Assert.Equal(2, Host.Objects.Count(g => g.name == "Spark(Clone)" && g.GetComponent<EffectTag__PS0024>().TagName == "Hit"));
		Frames(6);
		// Checked both as a distance and along z, so the 0.5 push must point almost entirely along
		// +z.
		Assert.InRange(Vector3.Distance(behind.transform.position, new Vector3(0.4f, 0, 1.5f)), 0.45f, 0.55f);
		Assert.InRange(behind.transform.position.z, 1.9f, 2.1f);  // pushed 0.5 away from the hero in 0.2 s
	}

	[Fact]
	public void The_calculator_adds_and_takes_by_command_the_force_caller_pushes_and_a_bad_command_is_named()
	{
		// A force caller with Index 5 is added to the fight object during the build.
		Arena(fight => fight.AddComponent<HiterForceMove_iCaller__PS0014>().Index = 5);
		GameObject zombie = Enemy(new Vector3(0.4f, 0, 1.5f));
		// Two commands are written to the same key before any frame runs; both take effect (HP 100
		// + 5 = 105, Power 10 - 3 = 7), and the key is emptied afterwards.
		SetKey(hero, "stringCalculator", "HP+5");
		SetKey(hero, "stringCalculator", "Power-3");
		Frames(1);
		Assert.Equal("105", Key(hero, "HP"));
		Assert.Equal("7", Key(hero, "Power"));
		Assert.Equal(string.Empty, Key(hero, "stringCalculator"));
		// There is no operation for "*", so the command is named in the logged error.
		SetKey(hero, "stringCalculator", "HP*2");
		Frames(1);
		Assert.Contains(Logs, l => l.StartsWith("Error: ‘HP*2’ 커맨드를 처리할 연산 메소드는 없습니다.\n("));

		SetKey(hero, "FS_HitPower", "6");
		Frames(1, ",");
		Frames(10);
		Assert.Equal("93", Key(zombie, "HP"));                  // power 7
		// Velocity is read rather than position. It is positive in both x and z because the zombie
		// stands at +0.4 x and +1.5 z from the hero at the origin.
		Vector3 v = zombie.GetComponent<Rigidbody>().velocity;
		Assert.True(v.z > 0 && v.x > 0);                         // pushed away from the hero
	}

	[Fact]
	public void A_hit_from_the_same_spot_on_the_pushing_axis_moves_nothing()
	{
		Arena(fight =>
		{
			// The mover and the force both act only on the front-back axis, so a zombie at the
			// hero's x gets no sideways component.
			fight.GetComponent<HiterMove_iCaller__PS0014>().Process = HiterMover__PS0014.ProcessKind.Front_Back;
			HiterForceMove_iCaller__PS0014 force = fight.AddComponent<HiterForceMove_iCaller__PS0014>();
			force.Index = 5;
			force.ApplyDirection = HiterForceMove_iCaller__PS0014.ApplyDirection_Kind.FrontBack;
		});
		GameObject zombie = Enemy(new Vector3(0, 0, 1));      // in front of the hero: the same x
		foreach (AI__PS0017 ai in zombie.GetComponentsInChildren<AI__PS0017>()) ai.enabled = false;
		SetKey(hero, "FS_HitPower", "6");
		Frames(1, ",");
		Frames(10);
		// The hit still takes 10 HP; only the movement is zero.
		Assert.Equal("90", Key(zombie, "HP"));
		AssertNear(new Vector3(0, 0, 1), zombie.transform.position);
		AssertNear(Vector3.zero, zombie.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void In_the_stage_zombies_bite_the_hero_and_never_another_zombie()
	{
		// The full stage is loaded instead of Arena, and the hero is found by its initializer
		// component.
		Host.LoadScene("Stage1");
		hero = Host.Objects.First(g => g.GetComponent<H1_TheGirl__Initializer>() != null);
		SetKey(hero, "HP", "1000");    // alive until the second wave stands in the first one's places
		// 800 frames at 1/30 s is about 27 seconds of play.
		Frames(800);
		Assert.NotEqual("1000", Key(hero, "HP"));
		// Only clones named Zombie(Clone) are compared, in Host.Objects order; all four being at
		// 100 means none took a bite from another.
		Assert.Equal(new[] { "100", "100", "100", "100" }, Host.Objects.Where(g => g.name.StartsWith("Zombie(Clone)")).Select(z => Key(z, "HP")));
	}

	[Fact]
	public void A_killed_enemy_loses_its_region_and_ai_is_counted_on_the_stage_and_deleted_two_seconds_later()
	{
		Host.LoadScene("Stage1");
		hero = Host.Objects.First(g => g.GetComponent<H1_TheGirl__Initializer>() != null);
		Frames(1);
		// Same offset from the hero as in the Arena tests, here relative to the stage hero's
		// position.
		GameObject zombie = Enemy(hero.transform.position + new Vector3(0.4f, 0, 1.5f));
		// Exactly one hit of 10 brings it to 0.
		SetKey(zombie, "HP", "10");
		Frames(1, ",");
		Frames(10);
		Assert.Equal("0", Key(zombie, "HP"));
		Assert.Null(zombie.GetComponent<Region_Fight__PS0014>());
		Assert.Empty(zombie.GetComponentsInChildren<AI__PS0017>());
		Assert.Equal("Kills : 1", Host.Objects.Single(g => g.name == "KillCount").GetComponent<UILabel>().text);
		// UnityEngine.Object converts to false once destroyed, so this checks that the zombie
		// still exists right after death.
		Assert.True(zombie);
		// 60 frames at 1/30 s is the two seconds before deletion.
		Frames(60);
		Assert.False(zombie);
	}

	[Fact]
	public void Autodeath_and_the_zone_timer_write_hp_0_and_a_kill_without_a_counter_is_reported()
	{
		Arena();
		GameObject a = Enemy(new Vector3(5, 0, 0)), b = Enemy(new Vector3(-5, 0, 0));
		SetKey(a, "HP", "0.0");
		Frames(2);
		Assert.Contains(a, Host.Objects);                       // "0.0" is no kill for KillCount
		// The timer is given a fresh ZSE mover, b's combo and a death time of 0.5 s through
		// Inspect.
		Mover_ZSE__PS0020 zse = new GameObject("ZSE").AddComponent<Mover_ZSE__PS0020>();
		ToDeath__forZSE_over__PS0025 timer = b.AddComponent<ToDeath__forZSE_over__PS0025>();
		Start.Game.Inspect(timer, "TargetZSE", zse);
		Start.Game.Inspect(timer, "cCombo", b.GetComponent<CharacterCombo__PS0006>());
		Start.Game.Inspect(timer, "deathTime", 0.5f);
		// 10 frames is 0.33 s, short of 0.5 s, so HP is still 100; after 8 more (0.6 s in all) it
		// is 0 and the timer has turned itself off.
		Frames(10);
		Assert.Equal("100", Key(b, "HP"));
		Frames(8);
		Assert.Equal("0", Key(b, "HP"));
		Assert.False(timer.enabled);
		// The arena has no KillCount object, so b's death is reported with this logged error.
		Assert.Contains("Error: 전역에 등록된 킬 카운트가 없습니다.", Logs);

		GameObject c = Enemy(new Vector3(0, 0, -5));
		// Adding AutoDeath to an unrelated new object sets c's HP to 0 within one frame.
		new GameObject("AutoDeath").AddComponent<AutoDeath>();
		Frames(1);
		Assert.Equal("0", Key(c, "HP"));

		GameObject keeper = null;
		// The deleter lives on a separate Keeper object with a 0.1 s delay; 5 frames (0.17 s)
		// later c is gone while Keeper remains.
		Host.Build(() =>
		{
			CharacterDeleter__PS0025 deleter = (keeper = new GameObject("Keeper")).AddComponent<CharacterDeleter__PS0025>();
			deleter.cCombo = c.GetComponent<CharacterCombo__PS0006>();
			deleter.targetObj = c;
			deleter.Delay = 0.1f;
		});
		Frames(5);
		Assert.False(c);                                         // a deleter elsewhere removes its target
		Assert.True(keeper);
	}

	/// <summary>
	/// Assembles a missile: a root with a fight region (isNoCCombo on), a child Arrow with a box
	/// collider and an intruder part, and an intruder whose own region list holds the missile's
	/// region. Speed is 15 and the lifetime is whatever the caller passes. Goal self-destruction is
	/// on.
	/// </summary>
	static CustomMissle Missile(float lifeTime)
	{
		CustomMissle missile = null;
		Host.Build(() =>
		{
			GameObject root = new GameObject("Missile");
			missile = root.AddComponent<CustomMissle>();
			Region_Fight__PS0014 region = root.AddComponent<Region_Fight__PS0014>();
			Start.Game.Inspect(region, "isNoCCombo", true);
			GameObject arrow = new GameObject("Arrow");
			arrow.transform.parent = root.transform;
			arrow.AddComponent<BoxCollider>();
			arrow.AddComponent<IntruderPart__PS0008>();
			Intruder_Fight__PS0014 intruder = root.AddComponent<Intruder_Fight__PS0014>();
			intruder.me = new Region__PS0008[] { region };
			missile.fRegion = region;
			Start.Game.Inspect(missile, "fIntruder", intruder);
			Start.Game.Inspect(missile, "iOption", root.AddComponent<IntruderOption__PS0008>());
			Start.Game.Inspect(missile, "movingPart", arrow);
			Start.Game.Inspect(missile, "Speed", 15f);
			Start.Game.Inspect(missile, "LifeTime", lifeTime);
			Start.Game.Inspect(missile, "goalSelf_Destroy", true);
		});
		return missile;
	}

	[Fact]
	public void A_fired_missile_arms_follows_its_moving_mark_and_is_destroyed_at_the_goal_or_when_its_time_is_up()
	{
		CustomMissle missile = Missile(-1);
		Ground();
		GameObject mark = new GameObject("Mark");
		mark.transform.position = new Vector3(3, 0, 0);
		// Firing at a mark arms the arrow at once, before any frame is stepped.
		missile.Fire(mark, true);
		Transform arrow = missile.transform.GetChild(0);
		Assert.True(arrow.collider.enabled);
		Frames(4);
		Assert.InRange(arrow.position.x, 1.9f, 2.1f);          // 15 x 1/30 s a frame
		Assert.Equal(0f, arrow.position.y, 3);                  // its frozen body is not pushed out of the floor it flies in
		// The mark moves sideways after launch; the arrow's z turning positive shows it changes
		// course.
		mark.transform.position = new Vector3(3, 0, 3);
		Frames(2);
		Assert.True(arrow.position.z > 0);                      // the mark follows its target
		// A marker already exists from Fire, so a second one is refused and logged.
		missile.createMaker(Vector3.zero);
		Assert.Contains(Logs, l => l.StartsWith("Error: Missle 컴포넌트(Missile게임 오브젝트 속)에는 이미 목적지 마커가 존재합니다."));
		// 10 frames at 0.5 a frame covers the roughly 3 units left to the mark, after which both
		// the missile and its destination marker are gone.
		Frames(10);
		Assert.False(missile);
		Assert.DoesNotContain(Host.Objects, g => g.name == "Destiantion Maker");

		// Lifetime 0.2 s is 6 frames. A target 100 away cannot be reached in 8 frames (4 units),
		// so the missile is still there after 6 frames and is destroyed by its time after 8.
		CustomMissle slow = Missile(0.2f);
		slow.Fire(new Vector3(100, 0, 0));
		Frames(6);
		Assert.True(slow);
		Frames(2);
		Assert.False(slow);
	}

	[Fact]
	public void A_second_weapon_disarms_the_first_from_its_hall_and_the_positioners_hold_or_throw_it()
	{
		Arena();
		EquipmentSystem__PS0009 system = hero.GetComponent<EquipmentSystem__PS0009>();
		EquipHall__PS0009 hall = system.ehList[0];
		EquipWeapon__PS0009 sword = hall.EquipedWeapon;
		Assert.Equal("Sword", Key(hero, "RightHand"));
		// A second sword prefab relabelled "Axe" stands in as a different weapon type.
		EquipWeapon__PS0009 axe = Object.Instantiate(Resources.Load<GameObject>(Start.Game.SwordPrefab)).GetComponent<EquipWeapon__PS0009>();
		axe.wType = "Axe";
		EquipWeapon__PS0009[] off;
		// Success returns an empty string; off holds the weapons pushed out of the hall.
		Assert.Equal(string.Empty, system.Equip(axe, out off));
		Assert.Equal(new[] { sword }, off);
		// The replaced sword is detached from the hero.
		Assert.Null(sword.transform.parent);
		Assert.Equal("Axe", Key(hero, "RightHand"));


		// One frame after the hero moves, the axe's positioning maker has followed the hall.
		hero.transform.position = new Vector3(2, 0, 0);
		Frames(1);
		AssertNear(hall.transform.position, axe.PositionningMaker.transform.position);

		// Speed 3 at 1/30 s is 0.1 a frame, so the 0.45 distance is covered in about 5 frames,
		// after which the hall returns to positioner 0.
		DirectThrow_Positionner__PS0009 thrower = hall.gameObject.AddComponent<DirectThrow_Positionner__PS0009>();
		thrower.refObj = hall.gameObject;
		thrower.Speed = 3;
		thrower.Distance = 0.45f;
		hall.Positionners = new Weapon_Positionner__PS0009[] { hall.Positionners[0], thrower };
		hall.PositioningNo = 1;
		Frames(2);
		Assert.InRange(axe.transform.position.z - hall.transform.position.z, 0.15f, 0.25f);   // 0.1 a frame, forward
		Frames(4);
		Assert.Equal(0, hall.PositioningNo);                    // thrown its distance: held again
		Frames(1);
		AssertNear(hall.transform.position, axe.PositionningMaker.transform.position);

		// After the rename the axe names a hall the system lacks, so both Equip overloads return
		// an error string and nothing changes.
		axe.whList[0].EquipHallName = "LeftHand";
		Assert.Equal("장착가능한 웨폰홀이 하나도 없습니다.", system.Equip(axe, out off));
		Assert.Equal("Hand 홀은 존재 하지 않습니다.", system.Equip(axe, axe.whList[0], out off));
		Assert.Null(system.Disarmed_if_Equiped("LeftHand"));
		// disArmed returns the weapon it removed, and the RightHand key falls back to "None".
		Assert.Equal(axe, system.disArmed(hall));
		Assert.Equal("None", Key(hero, "RightHand"));

		Assert.Equal(string.Empty, system.Equip(sword, out off));
		// New left hall with its own body-part requirement, sharing the right hand's positioners.
		EquipHall__PS0009 left = new GameObject("LeftHand").AddComponent<EquipHall__PS0009>();
		left.keyName = "LeftHand";
		left.requiredBodyParts = "LeftArm";
		left.Positionners = hall.Positionners;
		system.ehList.Add(left);
		// The maker is kept so its destruction can be checked after the sword changes hall.
		GameObject maker = sword.PositionningMaker;
		sword.whList[0].EquipHallName = "LeftHand";
		Assert.Equal(string.Empty, system.Equip(sword, out off));   // to a hall that shares no part with the right hand
		Assert.Same(left, system.get_EquipHall("LeftHand"));
		Assert.Null(hall.EquipedWeapon);                            // the right hand lets it go, and its maker
		Assert.Equal("None", Key(hero, "RightHand"));
		Frames(1);
		Assert.False(maker);
	}

	[Fact]
	public void The_punchs_action_rows_set_the_hit_effects_and_the_attack_option_on_the_sword()
	{
		Arena();
		// keyReg gives the key's index so old AttackOption data can be cleared before the new
		// six-field value is written.
		int option = Manager.keyReg("AttackOption");
		heroCombo.kvCluster.ClearData(option);
		// Fields are split on "~": the sword's attack type comes from the first ("Stab") and its
		// damage rate from the fifth ("2").
		SetKey(hero, "AttackOption", "Stab~0~0~Strong~2~0");
		Intruder_Fight__PS0014 sword = hero.GetComponentInChildren<EquipHallSelector>().get_Hall(string.Empty).EquipedWeapon.GetComponent<Intruder_Fight__PS0014>();
		Frames(1, ",");
		Frames(9);
		Assert.Equal(new[] { "Spark" }, sword.HitEffect_Kies);
		Assert.Equal("Stab", sword.AttackType);
		Assert.Equal("2", sword.DamegaRateString);
		Assert.Equal("Stab~0~0~Strong~2~0", Key(hero, "AttackOption"));   // read by ref: kept
	}

	[Fact]
	public void Weapon_callers_queue_effects_swap_looks_and_an_empty_option_changes_nothing()
	{
		Arena();
		GameObject fight = hero.GetComponentInChildren<IntruderOption__PS0008>().gameObject;
		Intruder_Fight__PS0014 sword = fight.GetComponent<EquipHallSelector>().get_Hall("oldSelect").EquipedWeapon.GetComponent<Intruder_Fight__PS0014>();
		// One Swing call plays one Hit sound right away, with no frame stepped.
		fight.GetComponent<EffectQueue>().call_Method("Swing");
		Assert.Equal(new[] { "Hit" }, AudioSource.played);
		Set_EffectQue effects = fight.GetComponent<Set_EffectQue>();
		// An empty argument leaves the sword's hit effect list empty.
		effects.call_Method(string.Empty);
		Assert.Empty(sword.HitEffect_Kies);
		Start.Game.Inspect(effects, "SetEffectType", Set_EffectQue.SetEffectType_Kind.RemoveEffect);
		// In remove mode, the two names joined by "@" each queue a Hit when the sword is disarmed,
		// raising the played count from 1 to 3.
		effects.call_Method("Swing@Swing");
		sword.Enable_Intruder(hero.GetComponentInChildren<IntruderOption__PS0008>());
		sword.Disable_Intruder();                              // the remover queues each
		Assert.Equal(new[] { "Hit", "Hit", "Hit" }, AudioSource.played);

		Material trans = new Material(), shown = new Material();
		GameObject bow = new GameObject("Bow"), drawn = new GameObject("Drawn");
		bow.AddComponent<Renderer>();
		drawn.AddComponent<Renderer>();
		BuiltinWeapon__Draw draw = new GameObject("Draw").AddComponent<BuiltinWeapon__Draw>();
		draw.cCombo = heroCombo;
		draw.targetWeapon = bow;
		draw.DrawedWeapon = drawn;
		draw.trans = trans;
		draw.bowMaterial = shown;
		// Awake is sent by hand; after it the hero's Weapon key reads "BuiltIn".
		draw.SendMessage("Awake");
		Assert.Equal("BuiltIn", Key(hero, "Weapon"));
		// The first call sets Weapon to "None" and gives the drawn object the shown material; the
		// second gives the bow the shown material.
		draw.call_Method(null);
		Assert.Equal("None", Key(hero, "Weapon"));
		Assert.Same(shown, drawn.GetComponent<Renderer>().material);
		draw.call_Method(null);
		Assert.Same(shown, bow.GetComponent<Renderer>().material);
		draw.LatelyNum();
		Assert.Contains(Logs, l => l.StartsWith("Error: 형식적으로 구현한 메소드들 호출했습니다."));

		Arrow_Show_NoShow arrow = bow.AddComponent<Arrow_Show_NoShow>();
		arrow.ArrowObj = bow;
		arrow.ShowMaterial = shown;
		arrow.noShowMaterial = trans;
		// Hide and Show swap the arrow's material between the two given ones.
		arrow.call_Method("Hide");
		Assert.Same(trans, bow.GetComponent<Renderer>().material);
		arrow.call_Method("Show");
		Assert.Same(shown, bow.GetComponent<Renderer>().material);

		IntruderOption__PS0008 slash = fight.GetComponent<IntruderOption__PS0008>();
		// The same six fields as an AttackOption string, already split; the second activation
		// follows the first with no frame between them.
		sword.Enable_Intruder(slash, new[] { "Slash", "0", "0", "Normal", "1", "0.5" });
		sword.Enable_Intruder(slash, new[] { "Stab", "0", "0", "Strong", "2", "0" });
		Frames(20);
		Assert.True(Blade.enabled);                              // no time of its own: the first one's timer ends nothing
		sword.Disable_Intruder();

		EquipHall__PS0009 hall = hero.GetComponentInChildren<EquipHall__PS0009>();
		// The hand is emptied, and then logs and the sound count are reset so the checks below
		// only see what the empty-hall calls produce.
		hero.GetComponent<EquipmentSystem__PS0009>().disArmed(hall);
		Logs.Clear();
		int played = AudioSource.played.Count;
		Assert.Same(hall, fight.GetComponent<EquipHallSelector>().get_Hall("oldSelect"));   // no hall holds a weapon: the selection stays
		fight.GetComponent<EffectQueue>().call_Method("Swing");
		effects.call_Method("Spark");
		// Enable and disable calls with "0" while no hall holds a weapon.
		fight.GetComponent<Weapon_Enable>().call_Method("0");
		fight.GetComponent<Weapon_Disable>().call_Method("0");
		Assert.Equal(played, AudioSource.played.Count);          // an empty hall takes no effect and arms nothing
		Assert.DoesNotContain(Logs, l => l.StartsWith("Exception"));
	}

	/// <summary>
	/// An item with a DropMaker child 0.2 below it, left without its component when withMaker is
	/// false, and a Runner typed "Weapon" with range 0.5.
	/// </summary>
	static GameObject Item(string name, Vector3 at, bool withMaker = true)
	{
		GameObject item = new GameObject(name);
		item.transform.position = at;
		GameObject maker = new GameObject("DropMaker");
		maker.transform.parent = item.transform;
		maker.transform.localPosition = new Vector3(0, -0.2f, 0);
		if (withMaker) maker.AddComponent<DropMaker__PS0014>();
		Runner__PS0013 runner = item.AddComponent<Runner__PS0013>();
		runner.TypeName = "Weapon";
		runner.Range = 0.5f;
		return item;
	}

	[Fact]
	public void A_dropped_weapon_lands_on_the_earth_and_the_heros_finder_counts_it_until_it_is_owned()
	{
		Arena();
		// The DropWeapons key is added to the hero's cluster before the finder reports into it.
		heroCombo.kvCluster.Add(new ZENRIVAN.KeyValue.Late_KeyValue("DropWeapons"));
		Finder__PS0013 finder = null;
		Host.Build(() =>
		{
			// The finder is a child of the hero, reaches 1 unit, looks only for "Weapon" runners
			// and reports through a Search_Weapon caller on the hero's combo.
			finder = new GameObject("Finder").AddComponent<Finder__PS0013>();
			finder.transform.parent = hero.transform;
			finder.Range = 1;
			finder.SearchTypes = new[] { "Weapon" };
			Search_Weapon__PS0014 search = finder.gameObject.AddComponent<Search_Weapon__PS0014>();
			search.cCombo = heroCombo;
			finder.Callers = new FinderCaller__PS0013[] { search };
		});
		GameObject item = Item("Dropped", new Vector3(1.2f, 3, 0));
		// The item starts at y 3 and lands at once: its maker sits 0.2 below it, so the item ends
		// 0.2 above the ground at y 0, with no frame stepped.
		Dropper.get_Drop("NormalDropper").StartDrop(item);
		AssertNear(new Vector3(1.2f, 0.2f, 0), item.transform.position);
		Assert.Null(item.GetComponent<Runner__PS0013>().Owner);
		Frames(1);
		Assert.DoesNotContain(Host.Objects, g => g.name == "NormalDropper(Clone)");
		Assert.Equal("1", Key(hero, "DropWeapons"));
		// Asking for ownership with no owner returns the dropped item's runner; one frame later
		// DropWeapons reads "None".
		Assert.Same(item.GetComponent<Runner__PS0013>(), finder.ownership_Near(null));
		Frames(1);
		Assert.Equal("None", Key(hero, "DropWeapons"));         // owned: no longer offered
	}

	[Fact]
	public void The_attacked_dropper_throws_up_and_lands_while_it_owns_the_item_and_a_drop_without_a_maker_or_earth_fails()
	{
		Arena();
		GameObject item = Item("Thrown", new Vector3(3, 1, 0));
		Runner__PS0013 runner = item.GetComponent<Runner__PS0013>();
		AttackedDropper__PS0014 dropper = (AttackedDropper__PS0014)Dropper.get_Drop("AttackedDropper");
		dropper.StartDrop(item);
		// Speed is changed after StartDrop has begun; the rise and the later landing show the new
		// value is read during the throw.
		dropper.Speed = 6;
		Assert.Same(dropper, runner.Owner);
		Frames(4);
		Assert.True(item.transform.position.y > 1);               // on its way up
		// 18 frames in all (0.6 s): the item has come down, the dropper has let it go and the item
		// has no parent.
		Frames(14);
		Assert.Null(runner.Owner);
		Assert.InRange(item.transform.position.y, -0.01f, 0.01f); // on the earth below its maker
		Assert.Null(item.transform.parent);

		Assert.Null(Dropper.get_Drop("NoSuchDropper"));
		// "Bare" has no DropMaker component and "Far" lies at x 50; both are expected to stay
		// exactly where they were put.
		GameObject bare = Item("Bare", new Vector3(0, 2, 5), false), far = Item("Far", new Vector3(50, 2, 0));
		Dropper.get_Drop("NormalDropper").StartDrop(bare);
		Dropper.get_Drop("NormalDropper").StartDrop(far);
		Frames(1);
		AssertNear(new Vector3(0, 2, 5), bare.transform.position);
		AssertNear(new Vector3(50, 2, 0), far.transform.position);
		Assert.DoesNotContain(Host.Objects, g => g.name == "NormalDropper(Clone)");
	}

	[Fact]
	public void Names_in_the_effect_caller_key_play_a_sound_and_an_effect_at_their_markers_and_a_short_one_is_named()
	{
		Arena();
		Transform hand = hero.GetComponentInChildren<EquipHall__PS0009>().transform;
		// "%"-separated fields, the third naming the RightHand marker; the third string has only
		// two fields and is rejected in the log.
		SetKey(hero, "EffectCaller", "Sound%Hit%RightHand%");
		SetKey(hero, "EffectCaller", "Effect%Spark%RightHand%RightHand");
		SetKey(hero, "EffectCaller", "Sound%Hit");
		Frames(1);
		Assert.Equal(new[] { "Hit" }, AudioSource.played);
		GameObject sound = Host.Objects.Single(g => g.GetComponent<AudioPlayer__PS0015>() != null);
		AssertNear(hand.position, sound.transform.position);
		Assert.Same(hand, Host.Objects.Single(g => g.name == "Spark(Clone)").transform.parent);
		Assert.Contains("Error: 'Sound%Hit' 문자열은 사운드나 이펙트 실행에 맞지 않습니다.", Logs);
		// 30 frames is one second, the length of the Hit clip, after which the sound object is
		// gone.
		Frames(30);
		Assert.False(sound);                                     // gone when its clip ends
	}

	[Fact]
	public void Action_callers_and_a_sound_queue_play_by_name_and_a_muted_group_gives_nothing()
	{
		Arena();
		EffectSetter_AM__PS0014 setter = hero.AddComponent<EffectSetter_AM__PS0014>();
		setter.eCaller = hero.GetComponentInChildren<EffectCaller__PS0015>();
		setter.EffectName = "Hit";
		setter.EffectPositionMaker = "RightHand";
		setter.call_Method(null);
		Effect_AMCaller__PS0024 commands = hero.AddComponent<Effect_AMCaller__PS0024>();
		commands.MainObj = hero;
		// "@" separates two Test commands and "~" their arguments; the empty first argument of the
		// first command is logged as the main object's name.
		commands.call_Method("Test~~x@Test~y");
		Assert.Contains("1. " + hero.name + "\n2. x", Logs);
		Assert.Contains("1. y", Logs);
		// Built with its command string set inside the build, the queue has already played two
		// Hits and placed a "Hit" object at (1, 2, 3) when the build returns.
		Host.Build(() => new GameObject("Que").AddComponent<SoundQue__PS0023>().EffectQue = "Effect~PositionEffect~1~2~3~DOT~0~0~0~Sounds~Hit~0~Que~Start");
		Assert.Equal(new[] { "Hit", "Hit" }, AudioSource.played);
		Assert.Contains(Host.Objects, g => g.name == "Hit" && Vector3.Distance(g.transform.position, new Vector3(1, 2, 3)) < 1e-3f);
		// isSound is static, so it is restored in the finally even if the command throws; while it
		// is off the count stays at 2 and a warning is logged.
		EffectGroup__PS0024.isSound = false;
		try { GlobalCommand__PS0023.executeCommand("Effect~PositionEffect~1~2~3~DOT~0~0~0~Sounds~Hit~0~Que~Start"); }
		finally { EffectGroup__PS0024.isSound = true; }
		Assert.Equal(2, AudioSource.played.Count);
		Assert.Contains("Warning: ‘Hit’ 이름을 가진 이펙트는 'Sounds’ 그룹에 존재하지 않습니다.", Logs);
	}

	[Fact]
	public void The_punchs_global_command_makes_a_spark_on_the_hand_marker_that_removes_itself_in_its_time()
	{
		Arena();
		Transform hand = hero.GetComponentInChildren<EquipHall__PS0009>().transform;
		Frames(1, ",");
		// 10 frames after the input, the spark hangs under the hand marker, tagged "Attack" by the
		// hero.
		Frames(9);
		EffectTag__PS0024 tag = hand.GetComponentInChildren<EffectTag__PS0024>();
		Assert.Equal("Spark(Clone)", tag.name);
		Assert.Equal("Attack", tag.TagName);
		Assert.Equal(hero.name, tag.CallerObjName);
		Assert.Equal(0.3f, tag.SelfDestroyTime);
		// 12 more frames (0.4 s) exceed the 0.3 s self-destroy time.
		Frames(12);
		Assert.False(tag);
	}

	[Fact]
	public void Commands_by_name_position_effects_remove_by_tag_and_an_unknown_command_or_marker_is_reported()
	{
		Arena();
		// In the array form each command runs in turn; an unknown name and a missing marker are
		// each reported without stopping the ones after them.
		GlobalCommand__PS0023.executeCommand(new[] { "Test~a~b", "Nope~x", "Effect~MakerEffect~NoMarker~Nobody~Effects~Spark~Child~0~me~T" });
		Assert.Contains("1. a\n2. b", Logs);
		Assert.Contains("Error: Nope 커맨드는 존재하지 않습니다.", Logs);
		Assert.Contains(Logs, l => l.StartsWith("Warning: 'Nobody' 게임오브젝트 속에는 'NoMarker' 마커가 없거나"));
		// A prefab registered under the command path that carries no GlobalCommand__PS0023
		// component is reported by name.
		Host.RegisterPrefab("23. GlobalCommand/Plain", () => new GameObject("Plain"));
		GlobalCommand__PS0023.executeCommand("Plain~x");
		Assert.Contains("Error: Plain 프리팹 속에는 'GlobalCommand__PS0023' 클래스를 상속한 컴포넌트가 존재하지 않습니다.", Logs);

		// Position effect fields: x y z, "DOT", then rotation 0 90 0, group, effect name, a
		// further field, then the caller tag ("me" or "you") and "Keep".
		GlobalCommand__PS0023.executeCommand("Effect~PositionEffect~1~0~2~DOT~0~90~0~Effects~Spark~0~me~Keep");
		GlobalCommand__PS0023.executeCommand("Effect~PositionEffect~1~0~2~DOT~0~0~0~Effects~Spark~0~you~Keep");
		GlobalCommand__PS0023.executeCommand("Effect~PositionEffect~0~0~0~DOT~0~0~0~Sounds~Hit~0~me~Keep");
		Assert.Equal(1f, Host.Objects.Single(g => g.name == "Hit").GetComponent<EffectTag__PS0024>().SelfDestroyTime);  // its clip's length
		GameObject spark = Named("Spark(Clone)");
		AssertNear(new Vector3(1, 0, 2), spark.transform.position);
		Assert.Equal(90f, spark.transform.eulerAngles.y, 3);
		// Removes the effects tagged with caller "me" and "Keep"; after one frame only the "you"
		// spark is left, so the "me" spark and the "me" Hit sound are both gone.
		GlobalCommand__PS0023.executeCommand("Effect~RemoveEffect~me~Keep");
		Frames(1);
		Assert.Equal(new[] { "you" }, Host.Objects.Select(g => g.GetComponent<EffectTag__PS0024>()).Where(t => t != null).Select(t => t.CallerObjName));
	}
}
