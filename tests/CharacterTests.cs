/*
 * Each test builds the hero, drives it frame by frame through Frames with keys, touches or button
 * presses, and reads back the hero's named keys, the combo's PlayCombo step and the one enabled
 * animation state. Each BuildHero call refills hero and combo.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary> The hero as the start builds it: keys from the controller, the combo playing its clips. </summary>
public class CharacterTests : Scene
{
	GameObject hero;
	CharacterCombo__PS0006 combo;

	/// <summary>
	/// Hero is built inside the Host.Build callback and its result is passed to Attacker. Combo is
	/// then read from that hero, so a second call leaves both fields on the newest hero.
	/// </summary>
	void BuildHero(bool screenController = true)
	{
		Host.Build(() => Start.Game.Attacker(hero = Start.Game.Hero(screenController)));
		combo = hero.GetComponent<CharacterCombo__PS0006>();
	}

	/// <summary>
	/// Single throws unless exactly one animation state is enabled, so reading Clip also checks
	/// that only one clip plays.
	/// </summary>
	string Clip { get { return combo.GetComponentInChildren<Animation>().states.Single(s => s.enabled).clip.name; } }

	[Fact]
	public void Keyboard_keys_become_direction_dash_punch_and_draw()
	{
		BuildHero();
		Frames(1, "d");
		Assert.Equal("Right", Key(hero, "Direction"));
		Frames(1, "d w");
		Assert.Equal("RightUp", Key(hero, "Direction"));
		Frames(1, "d w a");
		Assert.Equal("RightUp", Key(hero, "Direction"));  // a mix not listed keeps the old value
		Frames(1);
		Assert.Equal("None", Key(hero, "Direction"));
		// A tap, an empty frame and a second tap is the pattern that gives Dash_Left.
		Frames(1, "a");
		Frames(1);
		Frames(1, "a");
		Assert.Equal("Dash_Left", Key(hero, "Direction"));
		Frames(5);
		Frames(1, "a");
		Assert.Equal("Left", Key(hero, "Direction"));     // the second tap came after the 0.1 s window
		// Once ',' is no longer held, Punch falls back to None.
		Frames(1, ",");
		Assert.Equal("Punch", Key(hero, "Punch"));
		Frames(1, ".");
		Assert.Equal("None", Key(hero, "Punch"));
		Assert.Equal("Drawing", Key(hero, "Draw"));
	}

	[Fact]
	public void A_touch_on_the_direction_button_gives_its_direction_and_a_quick_second_press_a_dash()
	{
		BuildHero();
		// The touch point is read against the pressed direction button, and these three points map
		// to Up, Left and RightDown.
		Frames(1, "touch:150,240 press:0._DirectionButton");
		Assert.Equal("Up", Key(hero, "Direction"));
		Frames(1, "touch:60,150");
		Assert.Equal("Left", Key(hero, "Direction"));
		Frames(1, "touch:220,80");
		Assert.Equal("RightDown", Key(hero, "Direction"));
		Frames(1, "touch:400,400");
		Assert.Equal("RightDown", Key(hero, "Direction"));  // slid out of the button's range: no new direction
		Frames(1, "release:0._DirectionButton");
		Assert.Equal("None", Key(hero, "Direction"));
		// A release followed by a new press gives the dash form, as a second key tap does.
		Frames(1, "touch:220,80 press:0._DirectionButton");
		Assert.Equal("Dash_RightDown", Key(hero, "Direction"));
		Frames(1, "release:0._DirectionButton press:1._PickupButton");
		Assert.Equal("Draw", combo.PlayCombo.Name);       // pressed before the combo's Update: drawn at once
		Frames(1, "release:1._PickupButton");
		Assert.Equal("None", Key(hero, "Draw"));
	}

	[Fact]
	public void The_initializer_equips_the_sword_and_wires_one_screen_controller_by_button_name()
	{
		// Building twice checks that the screen controller is made once and that the first
		// controller keeps its wiring. Hero and combo now belong to the second build.
		BuildHero();
		BuildHero();
		Assert.Single(Host.Objects, g => g.name == "ScreenController(Clone)");
		CharacterController first = Host.Objects.First(g => g.GetComponent<CharacterController>() != null).GetComponent<CharacterController>();
		Assert.Equal("0. DirectionButton", first.DirectButton.name);
		Assert.Equal("Camera", first.interfaceCamera.name);
		EquipHall__PS0009 hall = combo.GetComponentInChildren<EquipHall__PS0009>();
		Assert.Equal("Sword(Clone)", hall.EquipedWeapon.name);
		Assert.Equal("Sword", Key(hero, "RightHand"));
		Assert.Same(combo.GetComponent<Region_Fight__PS0014>(), hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>().fRegion);

		// The attack button reaches only the first controller's combo, which starts Punch1.
		Frames(1, "press:2._AttackButton");
		Assert.Equal("Punch1", first.cCombo.PlayCombo.Name);
		Assert.Equal("Idle", combo.PlayCombo.Name);
		Assert.Same(CharacterControl.characterControl.InterfaceCamera, first.interfaceCamera);
	}

	[Fact]
	public void The_finder_wires_the_fight_buttons_to_the_first_hero_and_the_attacher_parents_them()
	{
		// Without the screen controller, the hero's buttons come only from the CharacterFinder
		// below.
		BuildHero(false);
		GameObject ui = null;
		Host.Build(() =>
		{
			ui = new GameObject("UI");
			ui.AddComponent<UIRoot>();
			new GameObject("Camera").AddComponent<Camera>().transform.parent = ui.transform;
			CharacterFinder finder = ui.AddComponent<CharacterFinder>();
			finder.prefab_FightButton = (GameObject)Resources.Load(Start.Game.ControllerPrefab);
		});
		Frames(1);
		Assert.Equal("MainUI", ui.name);
		Assert.Null(ui.GetComponent<CharacterFinder>());
		CharacterController controller = combo.GetComponent<CharacterController>();
		Assert.Same(ui.GetComponentInChildren<Camera>(), controller.interfaceCamera);
		Frames(1, "press:2._AttackButton");
		Assert.Equal("Punch1", combo.PlayCombo.Name);

		// Badge uses the default root name and lands under the UI. Stray names a root that does
		// not exist, and its NullReferenceException is expected as a log line, not as a thrown
		// exception.
		GameObject badge = new GameObject("Badge");
		badge.AddComponent<NGUI_Attacher>();
		GameObject stray = new GameObject("Stray");
		stray.AddComponent<NGUI_Attacher>().uiRootName = "NoSuchRoot";
		Frames(1);
		Assert.Same(ui.transform, badge.transform.parent);
		Assert.Contains(Logs, l => l.StartsWith("Exception: System.NullReferenceException") && l.Contains("NGUI_Attacher.Start"));
	}

	[Fact]
	public void The_punch_combo_steps_on_a_new_press_after_its_wait_and_ends_with_its_clip()
	{
		BuildHero();
		Frames(1);
		Assert.Equal("Idle", combo.PlayCombo.Name);
		// A press shows as a step only one frame later, so each press is followed by an empty
		// frame.
		Frames(1, ",");
		Frames(1);
		Assert.Equal("Punch1", combo.PlayCombo.Name);
		Assert.Equal("Attack1", Clip);
		Assert.Equal("Attack1", combo.GetComponentInChildren<ActionMethod__PS0010>().mainAnimation);
		Frames(1, ",");
		Frames(2);
		Assert.Equal("Punch1", combo.PlayCombo.Name);   // pressed before the step's 0.3 s wait
		Frames(6);
		Frames(1, ",");
		Frames(1);
		Assert.Equal("Punch2", combo.PlayCombo.Name);
		Assert.Equal("Attack2", Clip);
		Frames(31);                                      // Attack2 (1 s) ends: back to the set's start
		Assert.Equal("Idle", combo.PlayCombo.Name);
		Assert.Equal("Idle", Clip);
	}

	[Fact]
	public void The_third_punch_follows_its_track_and_runs_its_global_command()
	{
		BuildHero();
		int sounds = AudioSource.played.Count;
		Frames(1);
		// Each press gets ten frames to take its step before the next one.
		for (int i = 0; i < 3; i++) { Frames(1, ","); Frames(10); }
		Assert.Equal("Punch3", combo.PlayCombo.Name);
		Assert.Equal("Attack3", Clip);
		Assert.Equal(new[] { "Hit" }, AudioSource.played.Skip(sounds));   // its start mark's command
		float t = combo.GetComponentInChildren<Animation>().states.Single(s => s.enabled).time;
		Assert.InRange(t, 0.1f, 0.4f);
		Assert.Equal(0.8f * t / 0.4f, combo.transform.position.z, 3);       // the track: 0.8 forward by 0.4 s
		Assert.Equal(0f, combo.transform.position.x, 3);
	}

	[Fact]
	public void Keep_conditions_switch_runs_and_the_mover_and_rotator_follow_the_step()
	{
		BuildHero();
		Vector3 from = combo.transform.position;
		// Holding d for three frames turns the hero to 90 degrees and expects x to have grown by 4
		// × 2 / 30, about 0.267.
		Frames(3, "d");
		Assert.Equal("Run_Right", combo.PlayCombo.Name);
		Assert.Equal(90f, combo.transform.eulerAngles.y, 3);
		Assert.Equal(from.x + 4f * 2 / 30, combo.transform.position.x, 3);
		// Two frames of a switch the keep condition to Run_Left. Two empty frames then return to
		// Idle, after which x stays put.
		Frames(1, "a");
		Frames(1, "a");
		Assert.Equal("Run_Left", combo.PlayCombo.Name);
		Assert.Equal(270f, combo.transform.eulerAngles.y, 3);
		Frames(2);
		Assert.Equal("Idle", combo.PlayCombo.Name);
		float stopped = combo.transform.position.x;
		Frames(2);
		Assert.Equal(stopped, combo.transform.position.x, 3);
	}

	[Fact]
	public void Keys_that_no_step_takes_leave_the_set_waiting_with_no_step()
	{
		BuildHero();
		// With the controller off, nothing rewrites Direction, so the unknown value below stays
		// for all three frames.
		hero.GetComponent<CharacterController>().enabled = false;
		SetKey(hero, "Direction", "Nowhere");
		Frames(3);
		Assert.Null(combo.PlayCombo);
		Assert.DoesNotContain(Logs, l => l.StartsWith("Exception"));
		SetKey(hero, "Direction", "None");
		Frames(1);
		Assert.Equal("Idle", combo.PlayCombo.Name);
	}

	[Fact]
	public void Negative_combos_take_over_a_running_set_and_death_stays()
	{
		BuildHero();
		Frames(2, "d");
		// A touch type set during the run makes Damage take over, although d is still held.
		SetKey(hero, "FS_TouchedType", "Normal");
		Frames(1, "d");
		Assert.Equal("Damage", combo.PlayCombo.Name);
		Assert.Equal("None", Key(hero, "FS_TouchedType"));    // its start mark, so it plays once
		Frames(1, "d");
		Assert.Equal("Damage", combo.PlayCombo.Name);

		// With HP at 0, Death follows within 40 frames. After stop(), a new touch starts no step.
		SetKey(hero, "HP", "0");
		Frames(40, "d");
		Assert.Equal("Death", combo.PlayCombo.Name);
		Assert.Equal("True", Key(hero, "Dead"));

		combo.stop();
		SetKey(hero, "FS_TouchedType", "Normal");
		Frames(2);
		Assert.Equal("Death", combo.PlayCombo.Name);    // stopped: no step is taken
	}

	[Fact]
	public void Cordination_adds_and_wires_a_character_and_a_model_without_animation_stops_it()
	{
		BuildHero();
		GameObject model = combo.GetComponentInChildren<CharacterAction__PS0004>().gameObject;
		Assert.Equal("Model", model.name);
		Assert.Null(combo.GetComponent<CharacterCordinator>());
		Assert.Same(combo.cAction, combo.GetComponent<CC_Method_Action__PS0006>().action);
		Assert.Same(combo.aMethod, combo.GetComponent<CC_Method_AnimEvent__PS0006>().aMethod);
		Assert.Same(combo.gameObject, combo.aMethod.MainObj);
		Assert.Same(combo, combo.GetComponent<EquipmentSystem__PS0009>().cCombo);
		Assert.Equal("H1_TheGirl", combo.GetComponent<Region_Fight__PS0014>().RegionName);
		Assert.Equal(2, model.GetComponents<CA_ListSet__PS0004>().Length);
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ,
			combo.GetComponent<Rigidbody>().constraints);
		// Only the 11-character prefix is compared, so the rest of the name is left open.
		Assert.Equal("H1_TheGirl_", combo.name.Substring(0, 11));
		Assert.Contains("Attack3", combo.cAction.AnimName_ListUp);

		// A bare object has no Animation at all, so Cordination logs its error, keeps the
		// cordinator and adds no combo.
		GameObject bare = new GameObject("Bare");
		CharacterCordinator cordinator = bare.AddComponent<CharacterCordinator>();
		cordinator.Cordination();
		Assert.Contains("Error: 애니메이션을 가진 게임오브젝트가 없어 케릭터를 구성하지 못했습니다.", Logs);
		Assert.NotNull(bare.GetComponent<CharacterCordinator>());
		Assert.Null(bare.GetComponent<CharacterCombo__PS0006>());
	}
}
