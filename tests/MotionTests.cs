/*
 * Tests for the animation preview panel, animation-event action rows, track recording and
 * playback, the character physics helpers and the AI plans. Each test builds or loads a scene,
 * advances it one frame at a time through Game.Frame (directly, or through Frames and Click), then
 * checks drawn GUI text, captured Logs, component fields and character key values. ToolWith,
 * HeroWithActions, Body and EnemyNearHero build the shared setups. Objects added inside Host.Build
 * are set up before the frames that follow, which is why the tests configure fields there and only
 * then step frames. The Scene base resets the registries and Logs for each test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Game = Start.Game;

public class MotionTests : Scene
{
	/// <summary>
	/// Looks for an exact entry among the strings GUI.drawn recorded, such as "Label: 1. Jump".
	/// </summary>
	static bool Drawn(string text) { return GUI.drawn.Contains(text); }
	/// <summary>
	/// Spaces separate the keys of one frame (as in the "o b h" press of the screen tests), so a
	/// button label's spaces become underscores to keep it as one "click:" token.
	/// </summary>
	static void Click(string text) { Game.Frame("click:" + text.Replace(' ', '_')); }

	/// <summary> The track mover's scene with the clip of that name chosen on the preview panel. </summary>
	static CharacterAction__PS0004 ToolWith(string clip)
	{
		// The clip must be in AnimName_ListUp, because the Next loop below stops only when
		// PlayIndex lands on that name.
		Host.LoadScene(Game.TrackMoverScene);
		CharacterAction__PS0004 ca = Find<CharacterAction__PS0004>();
		while (ca.AnimName_ListUp[ca.PlayIndex] != clip) Click("Next");
		return ca;
	}

	/// <summary>
	/// The hero as the start builds it, its action rows from 0010.ActionMethod/Tester and three callers on
	/// its model besides the weapon callers of its attack (WeaponOn...): Shout and Say in one lately group, Solo alone, each naming its own object for "~~"; the
	/// rows' global method TestGlobalMethod logs the row's Descript.
	/// </summary>
	static GameObject HeroWithActions()
	{
		// Rows that name TestGlobalMethod log their Descript, so the punch test can read the row
		// order from Logs.
		ZENRIVAN.GlobalMethod.Manager<int>.Reg_Method("TestGlobalMethod", true, new ActionMethod__PS0010.Del_eventMethod(row => Debug.Log(row.Descript)));
		// Assigned inside the Build callback and returned once the build has run.
		GameObject hero = null;
		Host.Build(() =>
		{
			hero = Game.Hero(false);
			Game.Attacker(hero);
			// The child that holds the Animation is the model; the action rows link and the
			// callers are attached to it.
			GameObject model = hero.GetComponentInChildren<Animation>().gameObject;
			// The "Tester" rows object sits under the hero, and its XML text is loaded from the
			// same resource path it records.
			Linker_psXml_SSIO__PS0001 rows = new GameObject("Tester").AddComponent<Linker_psXml_SSIO__PS0001>();
			rows.transform.parent = hero.transform;
			rows.resourcePath = "0010.ActionMethod/Tester";
			rows.psXml = Resources.Load<TextAsset>(rows.resourcePath);
			// The model's ActionMethod reads its rows through aEvent_Linker.
			model.GetComponent<ActionMethod__PS0010>().aEvent_Linker = rows;
			// This one group is shared by Shout and Say; Solo is left out of it below.
			LatelyGroup__PS0010 group = model.AddComponent<LatelyGroup__PS0010>();
			foreach (string name in new[] { "Shout", "Say", "Solo" })
			{
				// Each caller's methodName is its own name, and its MainObj is its own object.
				Effect_AMCaller__PS0024 caller = new GameObject(name).AddComponent<Effect_AMCaller__PS0024>();
				caller.transform.parent = model.transform;
				caller.methodName = name;
				caller.MainObj = caller.gameObject;
				if (name != "Solo") caller.LatelyGroup = group;
			}
		});
		return hero;
	}

	// ---- animation

	[Fact]
	public void The_preview_panel_steps_through_the_listed_clips_plays_holds_loops_and_rewinds()
	{
		Host.LoadScene(Game.TrackMoverScene);
		CharacterAction__PS0004 ca = Find<CharacterAction__PS0004>();
		// Only the set of names is checked, sorted here, so the order of the list itself is left
		// open.
		Assert.Equal(new[] { "Idle", "Jump", "Walk" }, ca.AnimName_ListUp.OrderBy(n => n));
		Assert.Contains(Game.TrackFolder + "Anims/Walk", ca.Resource_ListUp);

		// Pre ends on index 2, the last of three clips; two Nexts from there end on index 1 (2,
		// then 0, then 1), so stepping wraps past the end in both directions.
		Click("Pre");
		Assert.Equal(2, ca.PlayIndex);
		Click("Next");
		Click("Next");
		Assert.True(Drawn("Label: 1. " + ca.AnimName_ListUp[1]));
		// The played state's clip and CA_Player's LatelyAnim both name the clip the label showed.
		Click("Play");
		Animation anim = ca.animation;
		Assert.Equal(ca.AnimName_ListUp[1], anim[ca.Played_animName].clip.name);
		Assert.Equal(ca.AnimName_ListUp[1], Find<CA_Player__PS0004>().LatelyAnim);
		// At 1/30 s a frame, the clip is still running after 10 frames and has ended by 35.
		Frames(10);
		Assert.Contains(GUI.drawn, d => d.EndsWith("IsStop : False"));
		Frames(25);
		Assert.Contains(GUI.drawn, d => d.EndsWith("IsStop : True"));

		// With Loop Mode on, 45 frames of play leave the clip running, and the state's wrap mode
		// is Loop.
		Click("Loop Mode");
		Click("Play");
		Frames(45);
		Assert.False(ca.isStop());
		Assert.Equal(WrapMode.Loop, anim[ca.Played_animName].wrapMode);

		// Rewind sets the state's speed to -3 and its time to 0.
		Click("Rewind");
		Assert.Equal(-3f, anim[ca.Played_animName].speed);
		Assert.Equal(0f, anim[ca.Played_animName].time);
	}

	[Fact]
	public void Cuts_ping_pong_passes_three_kept_copies_a_queued_call_the_end_callback_and_same_names()
	{
		// Both objects are captured out of the Build callback for the checks that follow.
		CharacterAction__PS0004 ca = null;
		CA_Queue__PS0004 queue = null;
		Host.Build(() =>
		{
			GameObject model = new GameObject("Model");
			// Pose is added straight to the Animation with a length of 2 s and is the only clip
			// that ListSet a already holds.
			AnimationClip pose = new AnimationClip { name = "Pose", length = 2 };
			model.AddComponent<Animation>().AddClip(pose, "Pose");
			CA_ListSet__PS0004 a = model.AddComponent<CA_ListSet__PS0004>();
			a.AlreadyAnims = new[] { pose };
			a.Path = Game.TrackFolder + "Anims";
			// b reads the same folder as a, so every clip in that folder is found twice.
			CA_ListSet__PS0004 b = model.AddComponent<CA_ListSet__PS0004>();
			b.AlreadyAnims = new AnimationClip[0];
			b.Path = a.Path;
			ca = model.AddComponent<CharacterAction__PS0004>();
			Game.Inspect(ca, "ListSets", new[] { a, b });
			ca.ListUp();
			queue = model.AddComponent<CA_Queue__PS0004>();
			queue._CA = ca;
			queue.SourceClipName = "Pose";
			queue.Speed = 2;
			queue.wrapMode = WrapMode.PingPong;
		});
		// Duplicate names are logged but kept: 1 already-held clip plus 3 folder clips from each
		// of the two ListSets gives 7.
		Assert.Contains(Logs, l => l.StartsWith("Error: Finded same Action Name"));
		Assert.Equal(7, ca.AnimName_ListUp.Count);
		// Already-held clips come first, with a "# Already #" resource entry.
		Assert.Equal("# Already #Pose", ca.Resource_ListUp[0]);
		Assert.Equal("Pose", ca.AnimName_ListUp[0]);

		// The result is a cut of Walk: at 30 frames a second on a 1 s clip, 0.5 gives startFrame
		// 15, and -1 runs to endFrame 30, so the cut is 0.5 s long.
		ca.PlayAction("Walk", 1, 0.5f, -1, WrapMode.ClampForever);
		string cut = ca.Played_animName;
		Assert.Equal(0.5f, ca.animation[cut].clip.length, 3);
		Assert.Equal(new object[] { 15, 30, 1f }, new object[] { ca.playInfor.startFrame, ca.playInfor.endFrame, ca.playInfor.fullTime });
		// 20 frames (about 0.67 s) outlast the 0.5 s cut, which ends clamped at 0.5.
		Frames(20);
		Assert.True(ca.isStop());
		Assert.Equal(0.5f, ca.PlayTime, 3);

		// At speed 2, each pass of the 2 s Pose takes 1 s, so 75 frames (2.5 s) of ping-pong
		// complete two passes.
		queue.PlayAnim();
		Frames(75);
		Assert.Equal(1f, ca.PlayTime, 1);
		Assert.Equal(2, ca.playInfor.LoopCount);

		// These two plays bring the total to four, but only three played names remain and the
		// first cut's state is gone from the Animation.
		ca.PlayAction(1);
		ca.PlayAction(2);
		Assert.Equal(3, ca.Played_animNames.Count);
		Assert.Null(ca.animation[cut]);

		List<string> ends = new List<string>();
		// The end callback gets the clip name and the passed parameter; it has not fired by frame
		// 2 and has fired by frame 4, and the animation stops.
		ca.rewind_from_name("Idle", (clip, param) => ends.Add(clip + param), "!");
		Frames(2);
		Assert.Empty(ends);
		Frames(2);
		Assert.Equal(new[] { "Idle!" }, ends);
		Assert.False(ca.animation.isPlaying);

		// The inner rewind is started from within the first rewind's end callback.
		ca.rewind_from_name("Idle", (clip, param) => ca.rewind_from_name("Walk", (c, p) => ends.Add(c + p), "?"), "!");
		Frames(8);
		Assert.Equal(new[] { "Idle!", "Walk?" }, ends);   // a rewind started by an end callback calls its own
	}

	// ---- animation-event actions

	[Fact]
	public void A_punch_fires_its_rows_global_method_chosen_caller_latest_caller_command_and_end_row()
	{
		// HeroWithActions also registers the logging global method that these rows call.
		GameObject hero = HeroWithActions();
		Frames(2);
		// Logs from the build and the first frames are dropped, so only the punch's output is
		// checked.
		Logs.Clear();
		// "," is the punch key; the frames that follow let the attack and its rows run.
		Game.Frame(",");
		Frames(50);
		// Expected in firing order: the row's log, the chosen caller, the latest caller of the
		// group, the command whose caller names the hero, the error for the Nope command, and the
		// end row; warnings are filtered out before the first six are taken.
		Assert.Equal(new[] { "swing", "1. Shout\n2. ", "1. late\n2. Shout\n3. ", "1. " + hero.name + "\n2. ",
			"Error: Nope 커맨드는 존재하지 않습니다.", "swing over" }, Logs.Where(l => !l.StartsWith("Warning")).Take(6));
	}

	[Fact]
	public void Same_time_calls_run_once_a_lone_latest_mark_unreadable_flags_and_rows_of_other_clips()
	{
		GameObject hero = HeroWithActions();
		ActionMethod__PS0010 actions = hero.GetComponentInChildren<ActionMethod__PS0010>();
		// Stopping the combo keeps other actions from playing while the clip is driven by hand.
		hero.GetComponent<CharacterCombo__PS0006>().stop();
		Frames(1);
		Logs.Clear();
		// Attack2's end events are registered before it plays, so its end row can fire.
		actions.regEndEvents("Attack2");
		actions.cAction.PlayAction("Attack2", 1, 0, -1, WrapMode.Once);
		Frames(12);
		// Each same-time call logs once, alongside the Solo caller, the "smallest" row and "not an
		// end".
		Assert.Equal(new[] { "1. once", "1. Solo\n2. ", "1. smallest", "not an end" }, Logs);

		Logs.Clear();
		// Idle plays before its events are registered and logs nothing; after
		// regEndEvents("Idle"), the next play logs its row.
		actions.cAction.PlayAction("Idle", 1, 0, -1, WrapMode.Once);
		Frames(2);
		actions.regEndEvents("Idle");
		Assert.Empty(Logs);
		actions.cAction.PlayAction("Idle", 1, 0, -1, WrapMode.Once);
		Frames(2);
		Assert.Equal(new[] { "idle row" }, Logs);
	}

	// ---- track mover

	[Fact]
	public void A_clip_recorded_from_the_panel_is_saved_to_the_track_file_and_played_back_from_it()
	{
		// A fresh temp folder stands in for the assets folder, so Track.txt is written there and
		// deleted in the finally block.
		string assets = Path.Combine(Path.GetTempPath(), "motion-" + System.Guid.NewGuid().ToString("N"));
		string folder = Path.Combine(assets, "Resources", Game.TrackFolder);
		Directory.CreateDirectory(Path.Combine(folder, "Anims"));
		// Only an empty Walk.anim is present, which lists Walk as a clip.
		File.WriteAllText(Path.Combine(folder, "Anims", "Walk.anim"), string.Empty);
		Application.dataPath = assets;
		try
		{
			ToolWith("Walk");
			// Before anything is recorded there is no "Play : " button.
			Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Button: Play : "));
			Transform hips = Named("Hips").transform;
			Click("Recording");
			// Hips move 0.05 along z each frame while recording, so each recorded position sits at
			// 0.05 times its count: with 30 positions, the last z is 1.5.
			for (int i = 0; i < 40; i++) { hips.localPosition += new Vector3(0, 0, 0.05f); Game.Frame(""); }
			ZENRIVAN.TrackMover.Data walk = new ZENRIVAN.TrackMover.Data(File.ReadAllText(Path.Combine(folder, "Track.txt")));
			Assert.Equal("Walk", walk.ClipName);
			Assert.Equal(1f, walk.adjustHeight);
			Assert.InRange(walk.Positions.Count, 28, 30);
			float z = walk.Positions.Last().Position.z;
			Assert.Equal(walk.Positions.Count * 0.05f, z, 3);

			// Playing the track moves the Mover to the last recorded z.
			Click("Play : Walk");  // the track just recorded
			Frames(35);
			Assert.Equal(z, Named("Mover").transform.position.z, 3);
			TrackMoverPlayer__PS0007 player = Find<TrackMoverPlayer__PS0007>();
			float height = player.adjustHeight;
			// With blending off, double play runs the track on a spawned dummy while the Mover
			// stays at z.
			Find<CharacterAction__PS0004>().blendingTime = 0;
			Click("is Double Play");
			Click("Play : Walk");
			Frames(20);
			Assert.Equal(z, Named("Mover").transform.position.z, 3);   // the char play stopped: only the dummy moves
			Assert.InRange(Named("Dummy(Clone)").transform.position.z - z, 0.5f, z);
			// Stopping the animation restores the player's adjustHeight within one frame.
			Click("Anim Stop");
			Frames(1);
			Assert.Equal(height, player.adjustHeight, 3);                // its height back at once
		}
		finally { Directory.Delete(assets, true); }
	}

	[Fact]
	public void Play_anim_takes_the_chosen_clip_rec_all_records_each_clip_and_track_text_reads_back()
	{
		Host.LoadScene(Game.TrackMoverScene);
		CharacterAction__PS0004 ca = Find<CharacterAction__PS0004>();
		// Picks Walk unless Walk is listed first; in that case it picks Jump unless Jump is
		// second. With Idle, Jump, Walk, Walk is at 2, not 0, so Walk is picked.
		string clip = new[] { "Walk", "Jump" }.Where((c, i) => ca.AnimName_ListUp.IndexOf(c) != i).First();
		while (ca.AnimName_ListUp[ca.PlayIndex] != clip) Click("Next");
		Click("Play Anim");
		Assert.Equal(clip, ca.animation[ca.Played_animName].clip.name);
		// Play Anim plays the chosen clip in Loop mode.
		Assert.Equal(WrapMode.Loop, ca.animation[ca.Played_animName].wrapMode);

		// The track resource holds Walk then Jump, and writing the sheet to text and parsing it
		// back gives the same text.
		ZENRIVAN.TrackMover.Data_SheetGrade sheet = new ZENRIVAN.TrackMover.Data_SheetGrade(Resources.Load<TextAsset>(Game.TrackFolder + "Track").text);
		Assert.Equal(new[] { "Walk", "Jump" }, sheet.Select(d => d.ClipName));
		Assert.Equal(0.8f, sheet.get_Data("Jump").Positions[1].Position.y);
		Assert.Equal(sheet.to_String(), new ZENRIVAN.TrackMover.Data_SheetGrade(sheet.to_String()).to_String());
		// Adding data for a name already in the sheet replaces the old entry and puts the new one
		// last, giving Jump, Walk.
		sheet.Add_Data(new ZENRIVAN.TrackMover.Data("Walk>TrackMover<x>TrackMover<Position#0[Vec]0[Vec]2"));
		Assert.Equal(new[] { "Jump", "Walk" }, sheet.Select(d => d.ClipName));
		ZENRIVAN.TrackMover.Data walk = sheet.get_Data("Walk");
		Assert.Equal(new object[] { 0f, 0f, 2f }, new object[] { walk.adjustHeight, walk.Positions[0].time, walk.Positions[0].Position.z });
		// A name with no entry gives null.
		Assert.Null(sheet.get_Data("Idle"));

		string assets = Path.Combine(Path.GetTempPath(), "motion-" + System.Guid.NewGuid().ToString("N"));
		string folder = Path.Combine(assets, "Resources", Game.TrackFolder);
		Directory.CreateDirectory(Path.Combine(folder, "Anims"));
		// Two empty clip files, so rec All has two clips to go through.
		foreach (string name in new[] { "Idle", "Walk" }) File.WriteAllText(Path.Combine(folder, "Anims", name + ".anim"), string.Empty);
		Application.dataPath = assets;
		try
		{
			Host.LoadScene(Game.TrackMoverScene);
			ca = Find<CharacterAction__PS0004>();
			// Each recording is logged with a number one above its list index; the sheet then
			// lists every clip in list order.
			Click("rec All Anim");
			Frames(80);
			Assert.Contains("2. Recording '" + ca.AnimName_ListUp[1] + "'", Logs);
			Assert.Contains("End rec All anim !!", Logs);
			sheet = new ZENRIVAN.TrackMover.Data_SheetGrade(File.ReadAllText(Path.Combine(folder, "Track.txt")));
			Assert.Equal(ca.AnimName_ListUp, sheet.Select(d => d.ClipName));
		}
		finally { Directory.Delete(assets, true); }
	}

	// ---- character physics helpers

	static GameObject Body(string name, Vector3 at)
	{
		// A capsule body standing on its base, with its center raised by 1.
		GameObject g = new GameObject(name);
		g.transform.position = at;
		g.AddComponent<Rigidbody>();
		g.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		g.AddComponent<CharacterPhysics__PS0007>();
		// Bodies that share the "Bodies" list ignore each other's collisions from Awake.
		IgnoreObj__nL__PS0018 ignore = g.AddComponent<IgnoreObj__nL__PS0018>();
		ignore.nList_Name = "Bodies";
		ignore.AwakeIgnore = true;
		return g;
	}

	[Fact]
	public void The_ground_takes_the_earth_layer_a_hit_box_its_own_and_bodies_of_one_list_pass_through_each_other()
	{
		GameObject upper = null, part = null;
		Host.Build(() =>
		{
			// BlockUnder puts the ground on the Earth layer.
			Ground().AddComponent<BlockUnder__PS0012>();
			Body("Lower", Vector3.zero);
			upper = Body("Upper", new Vector3(0, 3, 0));
			part = new GameObject("HitBox");
			// SetLayer moves the hit box to Region_Intruder.
			part.AddComponent<SetLayer__PS0018>().targetLayer = "Region_Intruder";
		});
		int earth = LayerMask.NameToLayer("Earth"), intruder = LayerMask.NameToLayer("Region_Intruder");
		Assert.Equal(earth, Named("Ground").layer);
		Assert.Equal(intruder, part.layer);
		Assert.True(Physics.GetIgnoreLayerCollision(earth, intruder));   // hit boxes fall through the ground
		Frames(30);
		// Upper starts at y 3 and, after 30 frames, rests on the ground at y 0 instead of on
		// Lower.
		Assert.Equal(0f, upper.transform.position.y, 1);                 // through the lower body onto the ground
	}

	[Fact]
	public void The_track_height_moves_the_colliders_the_panel_switches_gravity_and_a_missing_collider_is_told()
	{
		Host.LoadScene(Game.TrackMoverScene);
		TrackMoverPlayer__PS0007 player = Find<TrackMoverPlayer__PS0007>();
		CapsuleCollider body = Named("Mover").GetComponent<CapsuleCollider>();
		SphereCollider head = Named("Head").GetComponent<SphereCollider>();
		// A Jump track raises the adjustHeight above the T-pose height by a lift of between 0.5
		// and 0.8.
		Click("Play : Jump");
		Frames(15);
		float lift = player.adjustHeight - player.TPoseTargetHeight;
		Assert.InRange(lift, 0.5f, 0.8f);
		// Both colliders drop by the lift: with a lift of 0.6, the body center is at 0.4 and the
		// head center at 1.1.
		Assert.Equal(1 - lift, body.center.y, 4);
		Assert.Equal(1.7f - lift, head.center.y, 4);

		Rigidbody rb = body.rigidbody;
		rb.velocity = new Vector3(1, -2, 0);
		// Use Gravity turns gravity off and clears the vertical velocity, so (1, -2, 0) becomes
		// (1, 0, 0).
		Click("Use Gravity");
		Assert.False(rb.useGravity);
		AssertNear(new Vector3(1, 0, 0), rb.velocity);

		// An adjuster on an object without a supported collider logs the error that lists the
		// supported colliders.
		new GameObject("Bare").AddComponent<CP_ColliderAdjuster__PS0007>();
		Assert.Contains("Error: Bare 속 컬라이더가 없거나 지원하는 컬라이더가 아닙니다.\n지원하는 컬라이더 : BoxCollider, CapsuleCollider, SphereCollider", Logs);
	}

	// ---- AI plans

	/// <summary> Ground, the hero at the origin and an enemy as its loader makes one, at that spot, its AI's object given to more. </summary>
	static GameObject EnemyNearHero(Vector3 at, System.Action<GameObject, GameObject> more = null)
	{
		// Everything is made in one build, so the extra setup in "more" is present before the
		// first frame.
		GameObject enemy = null;
		Host.Build(() =>
		{
			Ground();
			GameObject hero = Game.Hero(false);
			enemy = (GameObject)Object.Instantiate(Resources.Load(Game.EnemyPrefab));
			enemy.transform.position = at;
			if (more != null) more(enemy.GetComponentInChildren<AI__PS0017>().gameObject, hero);
		});
		return enemy;
	}

	[Fact]
	public void The_enemy_AI_turns_to_the_hero_behind_it_chases_it_and_bites_it_facing_it()
	{
		GameObject hero = null;
		// The hero is at the origin and the enemy starts at (-3, 0, 2); Attacker gives the hero
		// what it needs to be bitten.
		GameObject zombie = EnemyNearHero(new Vector3(-3, 0, 2), (brain, h) => { hero = h; Game.Attacker(h); });
		List<string> seen = new List<string>();
		for (int i = 0; i < 300; i++)
		{
			Game.Frame("");
			// Only changes of the Direction/Attack pair are recorded, so seen is the order of the
			// states rather than their lengths.
			string now = Key(zombie, "Direction") + "/" + Key(zombie, "Attack");
			if (seen.Count == 0 || seen.Last() != now) seen.Add(now);
			if (now == "None/Bite") Assert.Equal(90f, zombie.transform.eulerAngles.y, 1);  // facing the hero, after moving down too
		}
		// Lookat turns it (the hero behind it): left, then right, as its Dir_Angle says; the chase goes right and down
		Assert.Equal(new[] { "Left/None", "Right/None", "None/None", "RightDown/None", "Down/None", "None/None", "None/Bite", "None/None", "None/Bite" }, seen.Take(9));
		Assert.InRange(zombie.transform.position.x, -1f, -0.9f);  // stopped within its x distance of 1
		// The bites change the hero's HP key from "100".
		Assert.NotEqual("100", Key(hero, "HP"));
	}

	[Fact]
	public void The_clear_key_stops_the_plans_lookat_turns_toward_a_target_behind_and_an_AI_without_plans_is_told()
	{
		Lookat__PS0017 look = null;
		GameObject zombie = EnemyNearHero(new Vector3(0, 0, 3), (brain, hero) =>
		{
			// A Lookat plan with priority 0 is added to the enemy's AI object, tied to the enemy
			// and its combo.
			look = brain.AddComponent<Lookat__PS0017>();
			look.Priority = 0;
			look.myObj = brain.transform.parent.gameObject;
			look.my_cCombo = look.myObj.GetComponent<CharacterCombo__PS0006>();
			// An AI with no plans logs an error and disables itself.
			new GameObject("Empty Brain").AddComponent<AI__PS0017>();
		});
		Assert.Contains("Error: AI__PS0017콤포넌트(Empty Brain 게임오브젝트 속)에 설정된 플랜이 하나도 없습니다.", Logs);
		Assert.False(Named("Empty Brain").GetComponent<AI__PS0017>().enabled);
		// Dir_Angle is added as a late key so it can be set; a Dir_Angle of Left then gives a
		// Direction of Right.
		zombie.GetComponent<CharacterCombo__PS0006>().kvCluster.Add(new ZENRIVAN.KeyValue.Late_KeyValue("Dir_Angle"));
		SetKey(zombie, "Dir_Angle", "Left");
		Game.Frame("");
		Assert.Equal("Right", Key(zombie, "Direction"));

		// After AI_Clear is set, Direction stays None on each of the next five frames.
		SetKey(zombie, "AI_Clear", "Clear");
		for (int i = 0; i < 5; i++)
		{
			Game.Frame("");
			Assert.Equal("None", Key(zombie, "Direction"));
		}

		zombie.GetComponent<CharacterCombo__PS0006>().stop();
		zombie.transform.eulerAngles = new Vector3(0, 180, 0);
		SetKey(zombie, "Direction", "Left");
		// With the enemy facing away and Direction set by hand, a direct Run returns DelayAfter
		// and sets Direction back to None.
		Assert.Equal(look.DelayAfter, look.Run());
		Assert.Equal("None", Key(zombie, "Direction"));
	}

	[Fact]
	public void A_zone_chaser_standing_in_two_zones_heads_for_the_escape_path_of_the_zone_that_has_a_route()
	{
		GameObject zombie = EnemyNearHero(new Vector3(3, 0, 0), (brain, hero) =>
		{
			// A spans x -5..5, B spans x 1..5 and z -1..1, and C spans x 5..15, so an enemy at x 3
			// stands in A and B, and the hero at x 10 stands in C.
			Game.Box(null, "Zone A", new Vector3(0, 1, 0), new Vector3(10, 4, 10), false).AddComponent<Zone__PS0020>();
			Game.Box(null, "Zone B", new Vector3(3, 1, 0), new Vector3(4, 4, 2), false).AddComponent<Zone__PS0020>();
			Game.Box(null, "Zone C", new Vector3(10, 1, 0), new Vector3(10, 4, 10), false).AddComponent<Zone__PS0020>();
			// The path's terminals are at (4, 4) in A and (6, 4) in C; B has no path.
			GameObject path = new GameObject("Path A-C");
			foreach (Vector3 at in new[] { new Vector3(4, 1, 4), new Vector3(6, 1, 4) })
			{
				GameObject end = new GameObject("Terminal");
				end.transform.position = at;
				end.transform.parent = path.transform;
				end.AddComponent<EscapePathTerminal__PS0020>();
			}
			path.AddComponent<EscapePath__PS0020>();
			hero.transform.position = new Vector3(10, 0, 0);
			GameObject heroMover = Game.Box(null, "ZSE Mover", new Vector3(10, 1, 0), new Vector3(0.6f, 2, 0.6f), false);
			heroMover.transform.parent = hero.transform;
			heroMover.AddComponent<Mover_ZSE__PS0020>();
			GameObject mine = Game.Box(null, "My Mover", new Vector3(3, 1, 0), new Vector3(0.6f, 2, 0.6f), false);
			mine.transform.parent = brain.transform.parent;
			toTarget_zse__PS0017 chase = brain.AddComponent<toTarget_zse__PS0017>();
			chase.Priority = 0;
			chase.maxDistace = 30;
			chase.myObj = brain.transform.parent.gameObject;
			chase.my_cCombo = chase.myObj.GetComponent<CharacterCombo__PS0006>();
			chase.myMover = mine.AddComponent<Mover_ZSE__PS0020>();
		});
		// From (3, 0) the chaser heads for the A terminal at (4, 4), which is +x and +z, so its
		// Direction is RightUp.
		Frames(2);
		Assert.Equal(new[] { "Zone A", "Zone B" }, Named("My Mover").GetComponent<Mover_ZSE__PS0020>().get_InnerZones().Select(z => z.name));
		Assert.Equal("RightUp", Key(zombie, "Direction"));
	}
}
