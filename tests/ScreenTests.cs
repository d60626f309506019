/*
 * Tests for the stage screen: the HUD bars, combo and kill labels, the Go prompt, the stage, hero,
 * test and minimap cameras, the light and camera setters, the image effects and the debug tools.
 * Most tests open Stage1 or build a few objects, step frames with key or click input, then read
 * slider values, label text, transforms, Graphics.handed and GUI.drawn. At 1/30 s a frame, most
 * expected rates come out in thirtieths.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZENRIVAN.KeyReg;

/// <summary> The screen: cameras and lights, the HUD, the image effects and the debug tools. </summary>
public class ScreenTests : Scene
{
	/// <summary>
	/// The hero is the Key of the first entry in the HeroCharacters named list.
	/// </summary>
	static GameObject StageHero() { return NamedList__PS0016.AddList("HeroCharacters").get_InforList()[0].Key; }
	static float Slider(string name) { return Named(name).GetComponent<UISlider>().value; }
	static string Label(string name) { return Named(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// The text after its first 7 characters, the length of "Label: ", is parsed as a number and
	/// must fall within 0.01 of the given value.
	/// </summary>
	static bool Shows(float number) { float v; return GUI.drawn.Any(d => float.TryParse(d.Substring(7), out v) && Mathf.Abs(v - number) < 0.01f); }

	[Fact]
	public void The_stage_HUD_shows_the_heros_HP_the_kills_the_combo_the_go_and_the_minimap_cube()
	{
		Start.Game.Open("Stage1");
		Frames(2);
		GameObject hero = StageHero();
		Assert.Equal("GO!", Label("Go(Clone)"));
		Assert.Equal("Kills : 0", Label("KillCount"));
		Assert.Equal(1f, Slider("Blood"));

		// HP 40 sets Blood to 0.4 at once, while the intermediate bar falls 1/30 in one frame.
		SetKey(hero, "HP", "40");
		Frames(1);
		Assert.Equal(0.4f, Slider("Blood"), 3);                 // drops at once
		Assert.Equal(1f - 1f / 30, Slider("Intermmediate"), 3); // follows one bar a second
		Vector3 head = Camera.main.WorldToScreenPoint(hero.transform.position + new Vector3(0, 2.2f, 0));
		// The HP bar sits 2.2 above the hero, in screen pixels measured from the screen center.
		AssertNear(new Vector3(head.x - Screen.width / 2, head.y - Screen.height / 2, 0), Named("HPBar(Clone)").transform.localPosition);

		List<string> combos = new List<string>();
		for (int punch = 0; punch < 3; punch++)
		{
			// One frame holding "," is a punch, and 11 more frames let its rows set the combo
			// label.
			Frames(1, ",");
			Frames(11);
			combos.Add(Label("ComboLabel"));
		}
		Assert.Equal(new[] { "1 Combo", "2 Combo", "3 Combo" }, combos);  // the "Combo" global method of each punch's action rows
		Frames(2);
		AssertNear(Vector3.one, Named("ComboLabel").transform.localScale);
		// By now, 39 frames after the HP change, the intermediate bar has reached 0.4.
		Assert.Equal(0.4f, Slider("Intermmediate"), 3);
		AssertNear(hero.transform.position, Named("MiniMapCube(Clone)").transform.position);
		Frames(43);
		AssertNear(Vector3.zero, Named("ComboLabel").transform.localScale);  // hidden 1.5 s after the last
	}

	[Fact]
	public void The_HP_bar_clamps_its_rate_refills_slowly_parks_off_screen_and_goes_with_its_hero()
	{
		Start.Game.Open("Stage1");
		Frames(1);
		GameObject hero = StageHero();
		// Both bars clamp, so -10 gives 0, and 150 sends the intermediate bar straight to 1.
		SetKey(hero, "HP", "-10");
		Frames(1);
		Assert.Equal(0f, Slider("Blood"));
		SetKey(hero, "HP", "150");
		Frames(3);
		Assert.Equal(0.1f, Slider("Blood"), 3);                 // refills at one bar a second
		Assert.Equal(1f, Slider("Intermmediate"));              // rises at once, to 1 at most

		// With the stage camera off and moved, the hero is behind it and the bar parks at (width,
		// height).
		Camera.main.GetComponent<StageCamera>().enabled = false;
		Camera.main.transform.position = new Vector3(0, 7, 1);   // the hero is no longer ahead of the camera
		Frames(1);
		AssertNear(new Vector3(Screen.width, Screen.height, 0), Named("HPBar(Clone)").transform.localPosition);

		// Destroying the hero removes its HP bar and its minimap cube.
		Object.Destroy(hero);
		Frames(1);
		Assert.DoesNotContain(Host.Objects, g => g.name == "HPBar(Clone)" || g.name == "MiniMapCube(Clone)");
	}

	[Fact]
	public void Combo_and_kill_count_keep_one_of_each_and_the_kill_count_reports_what_it_lacks()
	{
		Start.Game.Open("Stage1");
		Host.Build(() =>
		{
			// These extra combo and kill-count objects are destroyed, so one of each remains, and
			// a kill count without a label logs an error naming its object.
			new GameObject("Combo2").AddComponent<UI_Combo>().ComboLabel = new GameObject("Label2").AddComponent<UILabel>();
			new GameObject("Kills2").AddComponent<UI_KillCount>().KillCountLabel = new GameObject("Label3").AddComponent<UILabel>();
			new GameObject("NoLabel").AddComponent<UI_KillCount>();
		});
		Frames(1);
		Assert.DoesNotContain(Host.Objects, g => g.name == "Combo2" || g.name == "Kills2");
		Assert.Contains(Logs, l => l.StartsWith("Error: 'KillCountLabel'값을 설정하지 않았습니다.\n'NoLabel’"));

		// This scene has no registered kill count, so Add logs an error.
		Host.LoadScene("GameCordinatorView");
		UI_KillCount.Add();
		Assert.Contains("Error: 전역에 등록된 킬 카운트가 없습니다.", Logs);
	}

	[Fact]
	public void Go_blinks_three_times_a_cycle_and_plays_its_commands_once_a_blink_at_the_camera()
	{
		Host.Build(() =>
		{
			GameObject eye = new GameObject("Eye");
			eye.tag = "MainCamera";
			eye.AddComponent<Camera>().transform.position = new Vector3(1, 2, 3);
			new GameObject("Go").AddComponent<Connector__UI_Go>().prefab_Go = (GameObject)Resources.Load(Start.Game.GoPrefab);
		});
		int before = AudioSource.played.Count(s => s == "Go");
		string seen = string.Empty;
		for (int i = 0; i < 400; i++)
		{
			Frames(1);
			// Samples fall every 15 frames (0.5 s) at offset 7, which gives 27 samples, one inside
			// each half-second slot; sample 26 falls at 13 s, where the next cycle begins.
			if (i % 15 == 7) seen += Label("Go(Clone)") == string.Empty ? "." : "G";
		}
		Assert.Equal("G.G.G" + new string('.', 21) + "G", seen);  // 13 s cycles: 3 blinks of 0.5 s, then 10 s asleep
		// The Go sound plays once a blink: three blinks plus the first of the next cycle.
		Assert.Equal(before + 4, AudioSource.played.Count(s => s == "Go"));
		// The last effect tag names the Go prompt as its caller and sits at the camera.
		EffectTag__PS0024 tag = Host.Objects.Select(g => g.GetComponent<EffectTag__PS0024>()).Last(t => t != null);
		Assert.Equal("Go(Clone)", tag.CallerObjName);
		AssertNear(new Vector3(1, 2, 3), tag.transform.position);
	}

	[Fact]
	public void The_stage_camera_follows_the_hero_under_the_set_light_and_the_minimap_looks_down_on_it()
	{
		Start.Game.Open("Stage1");
		// Twelve frames holding "d" move the hero along +x.
		Frames(12, "d");
		GameObject hero = StageHero();
		Assert.True(hero.transform.position.x > 0.5f);
		// The camera keeps an offset of (0, 7, -9) from the hero.
		AssertNear(hero.transform.position + new Vector3(0, 7, -9), Camera.main.transform.position);
		Assert.Equal(new Color(0.4f, 0.4f, 0.45f).ToString(), RenderSettings.ambientLight.ToString());
		Assert.Equal(new Color(0.1f, 0.1f, 0.15f).ToString(), Camera.main.backgroundColor.ToString());
		Assert.Equal("Skybox", RenderSettings.skybox.name);
		Assert.Equal(new Color(1f, 0.95f, 0.85f).ToString(), Camera.main.GetComponentInChildren<Light>().color.ToString());

		Camera map = Named("MiniMap Camera").GetComponent<Camera>();
		// The minimap rect is 100 by 60 pixels at (780, 570) on a 960 by 640 screen.
		Assert.Equal(new Rect(780f / 960, 570f / 640, 100f / 960, 60f / 640).ToString(), map.rect.ToString());
		AssertNear(new Vector3(hero.transform.position.x, 12, hero.transform.position.z), map.transform.position);
		Assert.True((map.transform.rotation * Vector3.forward - Vector3.down).magnitude < 1e-3);  // looks straight down
	}

	[Fact]
	public void The_hero_camera_arm_lags_and_stays_in_the_map_and_the_setters_keep_to_their_platform()
	{
		Host.RegisterPrefab("CameraHero", () => new GameObject("CameraHero").AddComponent<HeroCamera_Holder__PS0012>().gameObject);
		HeroCamera_Holder__PS0012 holder = null;
		Camera eye = null;
		Host.Build(() =>
		{
			eye = new GameObject("Main Camera").AddComponent<Camera>();
			eye.tag = "MainCamera";
			eye.orthographic = true;
			eye.orthographicSize = 2;
			GameObject world = new GameObject("World");
			WorldSystem_for_Action__PS0012 wsfa = world.AddComponent<WorldSystem_for_Action__PS0012>();
			wsfa.Callers = new MapCaller_wefa__PS0012[] { Resources.Load<TestMapCaller__PS0012>(Start.Game.MapPrefab) };
			world.AddComponent<TestWorldSystem__PS0012>().wsfa = wsfa;
			world.GetComponent<TestWorldSystem__PS0012>().prefabHero = (GameObject)Resources.Load("CameraHero");
		});
		holder = Find<HeroCamera_Holder__PS0012>();
		// The camera starts at (0, 0, -3) with no parent.
		AssertNear(new Vector3(0, 0, -3), eye.transform.position);
		Assert.Null(eye.transform.parent);

		holder.transform.position = new Vector3(2, 0, 0);
		Frames(1);
		AssertNear(new Vector3(1.5f, 0, -3), Named("camera Maker").transform.position);  // the arm waits 0.5 away
		AssertNear(new Vector3(1f / 30, 0, -3), eye.transform.position);                // the camera moves 1 a second
		holder.transform.position = new Vector3(40, 0, 0);
		Frames(1);
		// The 30-wide map spans x 15 on each side, and the orthographic view spans 960/640 × 2 =
		// 3, so the arm stops at x 12.
		Assert.Equal(15 - 960f / 640 * 2, Named("y - Arm").transform.position.x, 3);         // held inside the 30 wide map

		Host.Build(() =>
		{
			GameObject lamp = new GameObject("Lamp");
			lamp.AddComponent<Light>();
			// The lamp loses its Light but keeps its setter, the iOS-only setter leaves its light,
			// and No Lamp has no Light to set.
			lamp.AddComponent<Light_Setter__PS0025>().DestoryLight = true;
			GameObject ios = new GameObject("iOS Lamp");
			ios.AddComponent<Light>();
			Light_Setter__PS0025 s = ios.AddComponent<Light_Setter__PS0025>();
			s.DestoryLight = true;
			s.Setted_Platform = Light_Setter__PS0025.kind_Platform.iOS;
			new GameObject("No Lamp").AddComponent<Light_Setter__PS0025>().DestoryLight = true;
			// With isAndroid false, this setter does not apply its red background.
			CameraSetter__PS0025 off = new GameObject("Setter").AddComponent<CameraSetter__PS0025>();
			off.isAndroid = false;
			off.cameraBackGroundColor = new Color(1, 0, 0);
		});
		Frames(1);
		Assert.Null(Named("Lamp").GetComponent<Light>());
		Assert.NotNull(Named("Lamp").GetComponent<Light_Setter__PS0025>());
		Assert.NotNull(Named("iOS Lamp").GetComponent<Light>());
		Assert.DoesNotContain(Logs, l => l.StartsWith("Exception"));   // no Light: nothing to set
		Assert.NotEqual(new Color(1, 0, 0).ToString(), eye.backgroundColor.ToString());
	}

	[Fact]
	public void The_test_camera_keeps_its_offset_and_its_own_angles()
	{
		TestCamera cam = null;
		GameObject hero = null;
		Host.Build(() =>
		{
			hero = new GameObject("Hero");
			hero.transform.eulerAngles = new Vector3(0, 90, 0);
			cam = new GameObject("Camera").AddComponent<TestCamera>();
			Start.Game.Inspect(cam, "Hero", hero);
			Start.Game.Inspect(cam, "Distance_fromHero", new Vector3(0, 3, -5));
			Start.Game.Inspect(cam, "EularAngle_fromHero", new Vector3(20, 0, 0));
		});
		hero.transform.position = new Vector3(4, 0, 1);
		Frames(1);
		// The hero's (4, 0, 1) plus the offset (0, 3, -5) gives (4, 3, -4), which ignores the
		// hero's 90° turn.
		AssertNear(new Vector3(4, 3, -4), cam.transform.position);
		AssertNear(new Vector3(20, 0, 0), cam.transform.eulerAngles);
	}

	[Fact]
	public void The_stage_camera_hands_its_frame_through_the_sepia_material()
	{
		Start.Game.Open("Stage1");
		Graphics.handed.Clear();
		Frames(1);
		// One frame blits the main camera's frame once through the sepia material.
		Assert.Equal(new[] { "Blit Main Camera frame -> Main Camera SepiaToneEffect through SepiaToneEffect" }, Graphics.handed);
	}

	[Fact]
	public void The_twirl_and_vortex_effects_hand_their_material_and_current_values_each_frame()
	{
		TwirlEffect twirl = null;
		VortexEffect vortex = null;
		Host.Build(() =>
		{
			GameObject eye = new GameObject("Eye");
			eye.AddComponent<Camera>();
			twirl = eye.AddComponent<TwirlEffect>();
			vortex = eye.AddComponent<VortexEffect>();
		});
		Frames(1);
		// The values changed here appear in the next frame's hand-off, and the untouched values
		// keep their defaults.
		twirl.angle = 90;
		vortex.center = new Vector2(0.2f, 0.8f);
		Graphics.handed.Clear();
		Frames(1);
		Assert.Contains("TwirlEffect: angle 90, center (0.5, 0.5), radius (0.3, 0.3)", Graphics.handed);
		Assert.Contains("VortexEffect: angle 50, center (0.2, 0.8), radius (0.4, 0.4)", Graphics.handed);
	}

	[Fact]
	public void The_debug_keys_set_the_game_speed()
	{
		Host.Build(() => new GameObject("Debug").AddComponent<FrameAdjuster__M05>());
		// Key 2 sets 0.1, its second frame held logs nothing, and key 3 sets 2, so one frame then
		// lasts 2/30 s.
		Frames(1, "2");
		Assert.Equal(0.1f, Time.timeScale);
		Frames(1, "2");
		Frames(1, "3");
		Frames(1);
		Assert.Equal(2f, Time.timeScale);
		Assert.Equal(2f / 30, Time.deltaTime, 4);
		Frames(1, "1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "0.1x 배속 프레임입니다.", "2x 배속 프레임입니다.", "1x 배속 프레임입니다." }, Logs.Where(l => l.Contains("배속")));
	}

	[Fact]
	public void The_push_keys_write_the_heros_keys()
	{
		Start.Game.Open("Stage1");
		GameObject hero = StageHero();
		CharacterCombo__PS0006 combo = hero.GetComponent<CharacterCombo__PS0006>();
		Host.Build(() =>
		{
			DataPush_to_kvCluster__PS0006 push = hero.AddComponent<DataPush_to_kvCluster__PS0006>();
			push.cCombo = combo;
			push.useKey = true;
			push.targetKey = "Power";
			push.pushData = "99";
			HitPush__M06 hit = hero.AddComponent<HitPush__M06>();
			hit.CCombo = combo;
			hit.m_for_FS_TouchedPart = HitPush__M06.for_FS_TouchedPart.Head;
			hit.m_for_FS_AttackerAngleString = HitPush__M06.for_FS_AttackerAngleString.Back;
			hit.m_for_FS_TouchedWType = HitPush__M06.for_FS_TouchedWType.TwoHandSword;
			OneDataPush__M06 one = hero.AddComponent<OneDataPush__M06>();
			one.CCombo = combo;
			one.targetKey = "Special_ItemMax";
			one.targetData_1 = "5";
			one.targetData_2 = "3";
		});
		// All three keys pressed in one frame write the push value, the three hit keys and the
		// first item value.
		Frames(1, "o b h");
		Assert.Equal("99", Key(hero, "Power"));
		Assert.Equal("Head", Key(hero, "FS_TouchedPart"));
		Assert.Equal("Back", Key(hero, "FS_AttackerAngleString"));
		Assert.Equal("TwoHandSword", Key(hero, "FS_TouchedWType"));
		Assert.Equal("5", Key(hero, "Special_ItemMax"));
		// A held "h" changes nothing; after a frame without it, the next press switches to 3.
		Frames(1, "h");
		Assert.Equal("5", Key(hero, "Special_ItemMax"));          // held: once a press
		Frames(1);
		Frames(1, "h");
		Assert.Equal("3", Key(hero, "Special_ItemMax"));          // toggles back
	}

	class Caller : MonoBehaviour
	{
		public int calls;
		/// <summary>
		/// Both key queues call Ring by name, and calls counts the calls.
		/// </summary>
		void Ring() { calls++; }
		void OnGUI() { ZENRIVAN.testInterface.TimeScale(0, 0); }
	}

	[Fact]
	public void Key_queue_smart_debug_framer_and_time_scale_buttons_and_a_queue_without_a_key()
	{
		Caller caller = null;
		Host.Build(() =>
		{
			caller = new GameObject("Bell").AddComponent<Caller>();
			Key_Queue__PS0000 down = caller.gameObject.AddComponent<Key_Queue__PS0000>();
			down.targetMono = caller;
			down.targetKey = "k";
			down.targetMethod = "Ring";
			Key_Queue__PS0000 up = caller.gameObject.AddComponent<Key_Queue__PS0000>();
			up.targetMono = caller;
			up.targetKey = "k";
			up.targetMethod = "Ring";
			// The down queue fires on the press frame and not again while held, and the up queue
			// fires on the release frame, giving 1 and then 2.
			up.eventType = Key_Queue__PS0000.eventTypeKind.Up;
			new GameObject("Nokey").AddComponent<Key_Queue__PS0000>();
		});
		Assert.Contains("Error: Nokey's KeyQueue Components is no set taregetKey ", Logs);
		Frames(1, "k");
		Frames(1, "k");
		Assert.Equal(1, caller.calls);
		Frames(1);
		Assert.Equal(2, caller.calls);

		// Sent before any SmartDebug exists, "lost" does not appear in the "a=1 b=2" label.
		SmartDebug.global_Method("lost");
		Host.Build(() =>
		{
			new GameObject("SmartDebug").AddComponent<SmartDebug>();
			new GameObject("Framer").AddComponent<TestFramer>();
		});
		SmartDebug.global_Method("a=1 ");
		SmartDebug.global_Method("b=2");
		Frames(1, "click:0.5x");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Contains("Label: a=1 b=2", GUI.drawn);
		Assert.Contains("Label: 88", GUI.drawn);
		Assert.True(Shows(30));                                  // 1 / the last frame's time
		Assert.Contains("Label: TimeScale : 1", GUI.drawn);
		SmartDebug.Clear_Method();
		Frames(1, "click:select_1x_:_");
		Frames(1, "click:1.3x");
		Assert.Equal(1.3f, Time.timeScale);
		Assert.Contains("Label: ", GUI.drawn);
		Assert.True(Shows(60));                                  // at half speed
		Assert.Contains("Button: 2.0x", GUI.drawn);
	}

	[Fact]
	public void The_screen_dumps_list_the_global_values_keys_cluster_and_runners_and_names_are_made_unique()
	{
		Start.Game.Open("Stage1");
		Frames(1);
		GameObject hero = StageHero();
		GUI.drawn.Clear();
		new ZENRIVAN.Global_Value<int>(true, "Speed", 3);
		ZENRIVAN.Global_Value_Manager.Debug.toScreen(0);
		Manager.keyList_to_Screen();
		hero.GetComponent<CharacterCombo__PS0006>().kvCluster.debugString_toScreen(0, 2);
		ZENRIVAN.FinderSystem.Manager.toScreen(0);
		string[] shown = GUI.drawn.ToArray();
		// The drawn order follows the calls: global values, the key list, the two kv parts, then
		// the runner list.
		Assert.StartsWith("Label: Global Values : ", shown[0]);
		Assert.Contains("Speed : 3\t\t(Scene Only)", shown[0]);
		Assert.StartsWith("Label: Key Register List --\n", shown[1]);
		Assert.Contains(string.Format("\n{0}. HP_MAX", Manager.keyReg("HP_MAX")), shown[1]);
		Assert.StartsWith("Label: kv #0\n\n", shown[2]);
		Assert.StartsWith("Label: kv #1\n\n", shown[3]);
		Assert.Contains(string.Format("{0}. HP_MAX", Manager.keyReg("HP_MAX")), shown[2] + shown[3]);
		Assert.StartsWith("Label: RunnerList : ", shown[4]);

		// Unique naming adds "_" and a hexadecimal number, and the next object takes the next
		// number.
		Assert.Matches("^H1_TheGirl_[0-9A-F]+$", hero.name);
		int next = UniqueNaming__PS0000.Unique_No + 1;
		Host.Build(() => new GameObject("Thing").AddComponent<UniqueNaming__PS0000>());
		Assert.Contains(Host.Objects, g => g.name == string.Format("Thing_{0:X}", next));
	}
}
