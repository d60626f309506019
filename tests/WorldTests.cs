/*
 * Runs the world's behaviour end to end inside the Scene test host. Each test either opens the
 * first stage through Start.Game and steps frames, or builds a small set of objects inside
 * Host.Build and then drives it with Frames, key presses and direct calls. It then checks objects,
 * keys, logs and drawn labels. The static helpers search Host.Objects by name, component or
 * parentage, so the order of Build, Frames and Destroy calls in a test decides what they find.
 * Positions are compared through Vector3.ToString, which rounds to one decimal, so small float
 * drift does not fail a test.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using G = Start.Game;

/// <summary> Items, spawning, the stage flow, game over and exit, maps, section streaming, zones and routes. </summary>
public class WorldTests : Scene
{
	/// <summary>
	/// Counts live objects with exactly this name. Instantiated prefabs carry the "(Clone)" suffix,
	/// so callers pass names such as "Wave(Clone)".
	/// </summary>
	static int Count(string name) { return Host.Objects.Count(g => g.name == name); }
	/// <summary>
	/// The hero is taken to be the first root object that has a CharacterController, so a character
	/// nested under another object is never picked.
	/// </summary>
	static GameObject Hero { get { return Host.Objects.First(g => g.transform.parent == null && g.GetComponent<CharacterController>() != null); } }
	/// <summary>
	/// Zombies are identified by their drop requester component, not by name. Any object the loader
	/// spawns with that component counts as one.
	/// </summary>
	static GameObject[] Zombies { get { return Host.Objects.Where(g => g.GetComponent<ItempDropRequester__PS0025>() != null).ToArray(); } }
	static GameObject Prefab(string path) { return (GameObject)Resources.Load(path); }
	/// <summary>
	/// Captures the object that make returns while Host.Build runs it, so a test can keep a
	/// reference to what it built.
	/// </summary>
	static GameObject Build(System.Func<GameObject> make) { GameObject g = null; Host.Build(() => g = make()); return g; }
	bool Logged(string part) { return Logs.Any(l => l.Contains(part)); }

	/// <summary>
	/// Opens the first stage and lets it run the given number of frames, so that stage objects such
	/// as the hero, zombies and loaders exist before the test looks for them.
	/// </summary>
	static void Stage(int frames)
	{
		G.Open(G.FirstStage);
		Frames(frames);
	}

	// ---- item drops

	[Fact]
	public void A_killed_zombie_asks_the_dropper_whose_setter_drops_the_item_where_it_fell()
	{
		Stage(15);
		ItemDropperSetter__PS0025 rule = Find<ItemDropperSetter__PS0025>();
		// Setting the rate to its maximum and pinning both count bounds to 2 makes the drop
		// certain and its count exact.
		rule.CreateRate = rule.CreateMaxRate;
		rule.Count_min = rule.Count_max = 2;
		GameObject zombie = Zombies.First();
		SetKey(zombie, "HP", "0");  // it dies the game's way and is deleted
		Vector3 at = zombie.transform.position;
		// Records the zombie's position each frame until Unity's overloaded == reports it
		// destroyed, giving up after 150 frames. The last recorded position is where it fell.
		for (int n = 0; n < 150 && zombie != null; n++) { at = zombie.transform.position; Frames(1); }
		Item__PS0025 item = Find<Item__PS0025>();
		Assert.Equal("SpecialItem(Clone)", item.name);
		// The item keeps the zombie's x and z, but its height is expected at 0.5.
		Assert.Equal(new Vector3(at.x, 0.5f, at.z).ToString(), item.transform.position.ToString());
		Assert.Equal(2, item.count);
		Assert.Equal("ITEM", item.tag);
		Assert.False(Logged("아이템을"));  // the dropper keeps its setters' logging off
	}

	[Fact]
	public void Setters_roll_only_for_their_prefab_and_option_and_only_the_first_dropper_serves()
	{
		GameObject zombie = Prefab(G.EnemyPrefab), item = Prefab(G.ItemPrefab);
		ItemDropperSetter__PS0025 boss = null;
		Build(() =>
		{
			GameObject d = new GameObject("Dropper");
			d.AddComponent<ItemDropper__PS0025>();
			foreach (string option in new[] { "Normal", "Boss" })
			{
				ItemDropperSetter__PS0025 s = new GameObject(option).AddComponent<ItemDropperSetter__PS0025>();
				s.transform.parent = d.transform;
				s.Unique_Prefab = zombie;
				s.Unique_Option = option;
				s.DropItem_Prefab = item;
				// Only the "Normal" setter can succeed. The loop leaves boss pointing at the last
				// setter built, the "Boss" one, whose rate of 0 makes CreatItem return null.
				s.CreateRate = option == "Normal" ? 100 : 0;
				boss = s;
			}
			// A second dropper built in the same pass; the test expects it gone after one frame
			// because only the first dropper is kept.
			new GameObject("Second").AddComponent<ItemDropper__PS0025>();
			return d;
		});
		Frames(1);
		Assert.Null(Named("Second"));
		// A mismatched option and a mismatched prefab both drop nothing. Only the call on the next
		// line with the matching pair (zombie, "Normal") drops an item.
		ItemDropper__PS0025.Drop(zombie, "Boss", Vector3.zero);
		ItemDropper__PS0025.Drop(item, "Normal", Vector3.zero);
		Assert.Null(Find<Item__PS0025>());
		ItemDropper__PS0025.Drop(zombie, "Normal", new Vector3(1, 5, 2));
		// The requested y of 5 is replaced by 0.5, while x = 1 and z = 2 pass through unchanged.
		Assert.Equal(new Vector3(1, 0.5f, 2).ToString(), Find<Item__PS0025>().transform.position.ToString());
		Assert.False(Logged("아이템을"));
		Assert.Null(boss.CreatItem(true, Vector3.zero));
		Assert.True(Logged("아이템을 생성하지 못했습니다"));  // logged when the caller asks for it

		// After the dropper is cleared, a matching Drop makes no new item. The single item still
		// counted is the one dropped above.
		ItemDropper__PS0025.ClearDropper();
		Frames(1);
		ItemDropper__PS0025.Drop(zombie, "Normal", Vector3.zero);
		Assert.Equal(1, Host.Objects.Count(g => g.GetComponent<Item__PS0025>() != null));
	}

	// ---- item pickup

	[Fact]
	public void The_hero_picks_up_an_item_its_count_goes_up_on_screen_and_the_item_command_runs()
	{
		Stage(2);
		GameObject hero = Hero;
		// Spawning the item right on the hero makes the pickup happen within the next two frames,
		// with no movement needed.
		Object.Instantiate(Prefab(G.ItemPrefab), hero.transform.position, Quaternion.identity);
		Frames(2);
		Assert.Equal("1", Key(hero, "Special_ItemCount"));
		Assert.Null(Find<Item__PS0025>());
		Assert.Equal("1", Named("Count").GetComponent<UILabel>().text);
		// The item command's log is expected as five numbered lines: the hero's name, a phrase,
		// then the values 0, 1 and 0.
		Assert.True(Logged("1. " + hero.name + "\n2. picked up at\n3. 0\n4. 1\n5. 0"));
	}

	/// <summary>
	/// Builds an untriggered item box at the hero's position. It carries an Item component with the
	/// given type, key, cap key and count, plus a child effect owned by the given character name
	/// and running the given command.
	/// </summary>
	GameObject Pickup(GameObject hero, Item__PS0025.ItemType type, string key, string max, int count, string owner, string cmd)
	{
		return Build(() =>
		{
			GameObject g = G.Box(null, "Pickup", hero.transform.position, Vector3.one, false);
			Item__PS0025 item = g.AddComponent<Item__PS0025>();
			item.itemType = type;
			item.targetKey = key;
			item.maxKey = max;
			item.count = count;
			ItemEffect__PS0025 fx = new GameObject("fx").AddComponent<ItemEffect__PS0025>();
			fx.transform.parent = g.transform;
			fx.CharacterName = owner;
			fx.Cmd = cmd;
			return g;
		});
	}

	[Fact]
	public void Counts_are_capped_floats_add_effects_keep_to_their_owner_and_untagged_objects_stay()
	{
		Stage(2);
		GameObject hero = Hero;
		// Picking up 5 is expected to stop at 3, the cap read from the hero's "Special_ItemMax"
		// key, and the capped command still runs.
		Pickup(hero, Item__PS0025.ItemType.INT, "Special_ItemCount", "Special_ItemMax", 5, "", "Test~capped");
		Frames(2);
		Assert.Equal("3", Key(hero, "Special_ItemCount"));
		Assert.True(Logged("1. capped"));

		// The effect belongs to another character name, so its command is expected not to run,
		// while the float value of 2 still raises Power to the expected 12.
		Pickup(hero, Item__PS0025.ItemType.FLOAT, "Power", "", 2, "Someone else", "Test~not mine");
		Frames(2);
		Assert.Equal("12", Key(hero, "Power"));
		Assert.False(Logged("not mine"));

		GameObject plain = Pickup(hero, Item__PS0025.ItemType.INT, "Power", "", 1, "", "");
		// This warning is logged while the object is being built, before any frame runs, so it can
		// be checked before the next frame.
		Assert.True(Logged("'Cmd’ 값을 지정하지 않았습니다."));  // the harmless mistake: an effect with no command
		// Without its tag the item is not picked up: it stays in the scene and Power stays at 12.
		plain.tag = "Untagged";
		Frames(2);
		Assert.NotNull(Named("Pickup"));
		Assert.Equal("12", Key(hero, "Power"));
	}

	// ---- triggers and stage flow

	[Fact]
	public void The_wave_down_opens_the_gate_touching_it_clears_the_stage_and_the_next_stage_loads()
	{
		Stage(15);
		SetKey(Hero, "HP", "1000");
		// Holds "d" for 150 frames while the wave is still alive. The gate blocker keeps the hero
		// short of the gate, and no StageCleaner exists yet.
		Frames(150, "d");
		Assert.InRange(Hero.transform.position.x, 10.9f, 11.2f);  // stopped by the gate blocker (its face at 11.5), give or take a frame's step
		Assert.Null(Find<StageCleaner>());
		// Killing every zombie is expected to remove the gate blocker and the kv trigger within
		// two frames.
		foreach (GameObject z in Zombies) SetKey(z, "HP", "0");
		Frames(2);
		Assert.Null(Named("Gate Blocker"));
		Assert.Null(Find<kvTrigger__PS0025>());

		// Walking on into the opened gate brings the cleaner and the auto death, and removes the
		// item dropper.
		Frames(30, "d");
		Assert.NotNull(Find<StageCleaner>());
		Assert.NotNull(Find<AutoDeath>());
		Assert.Null(Find<ItemDropper__PS0025>());
		Assert.True(Logged("-- Cleaner --"));
		// Seven seconds of frames at 30 a frame-second are expected to load the second stage.
		Frames(7 * 30);
		Assert.Equal(G.SecondStage, Application.loadedLevelName);
		Assert.True(Logged("Stage 1 cleared"));
		Frames(1);
		Assert.Contains("Label: LoadedMaps : Props_West", GUI.drawn);  // its hero joined to its world
		// Presses "," once and then lets 11 frames pass. The second stage's combo label is
		// expected to read "1 Combo", showing that its hero and screen work.
		Frames(1, ",");
		Frames(11);
		Assert.Equal("1 Combo", Named("ComboLabel").GetComponent<UILabel>().text);  // its own screen, and its label's own "Combo"
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void Triggers_count_their_shots_fire_once_and_only_a_trigger_key_touches()
	{
		Trigger__PS0025 twice = null;
		Build(() =>
		{
			new GameObject("Cordinator").AddComponent<StageCordinator__PS0025>();
			twice = new GameObject("Twice").AddComponent<Trigger__PS0025>();
			twice.keyName = "Twice";
			twice.ShotPrefabs = new[] { Prefab(G.ClearedPrefab) };
			// With a shot count of 2, the first pull only counts. The second pull fires the shot
			// prefabs, deletes every DelObj keyed "Twice", and destroys the trigger itself.
			G.Inspect(twice, "ShotCount", 2);
			G.Inspect(twice, "selfDestroy_afterShot", true);
			new GameObject("Wall").AddComponent<DelObj__PS0025>().TriggerKeyName = "Twice";
			new GameObject("OtherWall").AddComponent<DelObj__PS0025>().TriggerKeyName = "Other";
			GameObject gate = G.Box(null, "Gate", Vector3.zero, Vector3.one, false);
			gate.AddComponent<Touch_Trigger__PS0025>().keyName = "Gate";
			gate.GetComponent<Touch_Trigger__PS0025>().ShotPrefabs = new GameObject[0];
			G.Inspect(gate.GetComponent<Touch_Trigger__PS0025>(), "AutoCreate_RigidBody", true);
			new GameObject("GateWall").AddComponent<DelObj__PS0025>().TriggerKeyName = "Gate";
			return gate;
		});
		Frames(1);
		StageCordinator__PS0025 c = StageCordinator__PS0025.stageCordinator;
		// A key that no trigger uses must be ignored without any error.
		c.Pull_Trigger("Nobody");  // an unknown key is ignored
		c.Pull_Trigger("Twice");
		Frames(1);
		Assert.NotNull(Named("Wall"));
		c.Pull_Trigger("Twice");
		Frames(1);
		Assert.Null(Named("Wall"));
		Assert.Null(Named("Twice"));
		Assert.NotNull(Named("OtherWall"));
		// This log comes from the cleared prefab fired as the trigger's shot.
		Assert.True(Logged("Stage 1 cleared"));

		Build(() => G.Box(null, "Stone", Vector3.zero, Vector3.one, false).AddComponent<Rigidbody>().gameObject);
		Frames(2);
		Assert.NotNull(Named("GateWall"));  // no trigger key: no pull
		Build(() => G.Box(null, "Key", Vector3.zero, Vector3.one, false).AddComponent<TriggerKey__PS0025>().gameObject);
		Frames(2);
		Assert.Null(Named("GateWall"));
	}

	[Fact]
	public void The_coordinator_loads_handed_prefabs_and_resources_once_and_a_named_scene_wins_over_the_prefab()
	{
		// The blocker prefab is handed in both static lists, once as a prefab and once as a
		// resource path, so two Blocker clones are expected. The bonus comes in as a resource
		// only, so one Bonus clone is expected.
		StageCordinator__PS0025.create_Prefabs = new[] { Prefab(G.BlockerPrefab) };
		StageCordinator__PS0025.create_Resource = G.BonusPrefab + ";" + G.BlockerPrefab + ";";   // a trailing separator adds nothing
		Build(() => new GameObject("Cordinator").AddComponent<StageCordinator__PS0025>().gameObject);
		Assert.Equal(2, Count("Blocker(Clone)"));
		Assert.Equal(1, Count("Bonus(Clone)"));
		// After a coordinator consumes the static lists they are reset, to null and an empty
		// string. A later coordinator therefore does not load them again.
		Assert.Null(StageCordinator__PS0025.create_Prefabs);
		Assert.Equal("", StageCordinator__PS0025.create_Resource);

		// A NextStage with use set to false but naming the title scene. The cleaner built next,
		// with a delay of 0.5 seconds, is expected to load the title within 20 frames.
		Build(() => { NextStage__PS0025 n = new GameObject("Off").AddComponent<NextStage__PS0025>(); n.use = false; n.Cordi_StageName = G.TitleScene; return n.gameObject; });
		Build(() =>
		{
			StageCleaner s = new GameObject("Cleaner").AddComponent<StageCleaner>();
			s.EnemyAutoDie = Prefab(G.AutoDeathPrefab);
			s.prefab_NextStage = Prefab(G.NextStagePrefab);
			s.NextStage = G.TitleScene;
			s.DelayTime = 0.5f;
			return s.gameObject;
		});
		Frames(20);
		Assert.Equal(G.TitleScene, Application.loadedLevelName);
		Assert.Null(StageCordinator__PS0025.create_Prefabs);  // the NextStage prefab was not used
	}

	// ---- game over and exit

	[Fact]
	public void The_hero_dies_game_over_shows_and_ten_seconds_later_the_title_scene_comes()
	{
		Stage(2);
		// A hero HP of 0 brings the game over screen in one frame and removes the dropper. Ten
		// seconds of frames then load the title scene, whose button uses the "MainButtons_pr"
		// sprite.
		SetKey(Hero, "HP", "0");
		Frames(1);
		Assert.NotNull(Named("GameOver(Clone)"));
		Assert.Null(Find<ItemDropper__PS0025>());
		Frames(10 * 30);
		Assert.Equal(G.TitleScene, Application.loadedLevelName);
		Assert.True(Logged(G.TitleScene));
		Assert.Equal("MainButtons_pr", Find<UIImageButton>().normalSprite);
	}

	[Fact]
	public void Escape_pauses_no_resumes_title_goes_to_the_title_unless_there_and_yes_quits()
	{
		Stage(1);
		Transform menu = Named("UI_EXIT").transform;
		Assert.Equal(Named("UI Root (Exit)").transform, menu.parent);
		// A localScale.x of 0 marks the exit menu as hidden and 1 marks it as shown. The
		// assertions below read the menu's state from this value.
		Assert.Equal(0f, menu.localScale.x);
		// Sets the pause from outside the menu. One frame later it must still be 0, so the hidden
		// menu does not reset the time scale.
		Time.timeScale = 0;
		Frames(1);
		Assert.Equal(0f, Time.timeScale);   // a pause made elsewhere stands while the menu is hidden
		Time.timeScale = 1;
		// Escape shows the menu and pauses. "No" hides it and resumes at a time scale of 1.
		Frames(1, "escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, menu.localScale.x);
		G.Frame("release:No");
		Assert.Equal(1f, Time.timeScale);
		// With the menu hidden, neither "Yes" nor "Title" is expected to act: there is no quit and
		// the first stage stays loaded.
		G.Frame("release:Yes");  // the hidden menu takes no press
		G.Frame("release:Title");
		Assert.False(Application.quitRequested);
		Assert.Equal(G.FirstStage, Application.loadedLevelName);
		G.Frame("escape");
		G.Frame("release:Title");
		Frames(1);
		Assert.Equal(G.TitleScene, Application.loadedLevelName);
		// On the title scene, "Title" from the shown menu leaves the scene as it is. The menu is
		// still shown, so the following "Yes" requests a quit.
		G.Frame("escape");
		G.Frame("release:Title");  // already on the title: nothing happens
		Frames(1);
		Assert.Equal(G.TitleScene, Application.loadedLevelName);
		Assert.False(Application.quitRequested);
		G.Frame("release:Yes");
		Assert.True(Application.quitRequested);
		Assert.DoesNotContain(Logs, l => l.StartsWith("Error"));
	}
	// ---- spawning

	static GameObject Plain(string name) { return new GameObject(name); }

	/// <summary>
	/// Registers key under the named list, with its own RegComp as the target component. The list
	/// counts and the "HeroCharacters" entry in these tests come from these calls.
	/// </summary>
	static void ListEntry(string list, GameObject key)
	{
		RegComp__PS0016 reg = key.AddComponent<RegComp__PS0016>();
		reg.ListName = list;
		reg.keyObj = key;
		reg.targetComp = reg;
	}

	[Fact]
	public void The_loader_spawns_nearest_first_changed_prefab_options_stats_triggers_and_drop_requests()
	{
		GameObject zombie = Host.RegisterPrefab("Test/Zombie", () =>
		{
			CharacterCombo__PS0006 combo = G.Character("Zombie", "Enemies", "Zombie");
			CharacterID__PS0025 id = combo.gameObject.AddComponent<CharacterID__PS0025>();
			id.cCombo = combo;
			// The zombie prefab's ID skips its start-time setup, and its "Strong" option child is
			// tied to this ID. The loader is then expected to apply the "Strong" status set (HP
			// 300, Power 30) to a spot asking for that option.
			id.StartSet = false;
			id.CharacterType = "Zombie";
			GameObject o = new GameObject("Option Strong");
			o.transform.parent = combo.transform;
			LoadOptionner__PS0026 opt = o.AddComponent<LoadOptionner__PS0026>();
			opt.KeyName = "Strong";
			opt.target_ID = id;
			return combo.gameObject;
		});
		GameObject stand = Host.RegisterPrefab("Test/Stand", () => Plain("Stand"));
		CharacterSetter__PS0025 setter = null;
		Build(() =>
		{
			ListEntry("HeroCharacters", Plain("Hero"));
			GameObject status = Plain("StatusLoader");
			status.AddComponent<StatusLoader__PS0025>();
			CharacterInfor__PS0025 strong = Plain("Strong").AddComponent<CharacterInfor__PS0025>();
			strong.transform.parent = status.transform;
			strong.CharacterType = "Zombie";
			strong.OptionKeyName = "Strong";
			strong.Statuses = new[] { "HP;300", "Power;30" };
			CharacterChanger__PS0025 change = Plain("Changer").AddComponent<CharacterChanger__PS0025>();
			// Any spot naming the "Stand" prefab is expected to spawn the zombie prefab instead.
			// The x = 3 spot asks for Stand and still yields a zombie.
			change.key_Prefab = stand;
			change.Change_Prefab = zombie;

			CharaterLoader__PS0025 loader = Plain("Loader").AddComponent<CharaterLoader__PS0025>();
			// A load delay of 2 frames between spawns. The assertions expect the nearer spot, x =
			// 3, to spawn first, the x = 8 spot three frames later, and the loader to remove
			// itself once both are done.
			loader.Load_DelayFrame = 2;
			loader.triggerKey = "Down";
			loader.AddComps = new[] { "LoaderChecker" };
			setter = Plain("Setter").AddComponent<CharacterSetter__PS0025>();
			setter.TargetLoader = loader;
			foreach (float x in new[] { 8f, 3f })
			{
				CharacterSetterPositionner__PS0025 p = Plain("Spot").AddComponent<CharacterSetterPositionner__PS0025>();
				p.transform.parent = setter.transform;
				p.transform.position = new Vector3(x, 0, 1);
				p.TargetCharacter = x > 5 ? zombie : stand;
				p.OptionKey = x > 5 ? "Normal" : "Strong";
			}
			return loader.gameObject;
		});
		// Hands the setter's spots to its loader. Spawning starts only after this call.
		setter.Update_toLoader();
		Frames(1);
		GameObject first = Zombies.Single();
		Assert.Equal(new Vector3(3, 0, 1).ToString(), first.transform.position.ToString());
		Assert.Equal("300", Key(first, "HP"));
		Assert.Equal("30", Key(first, "Power"));
		Assert.Equal("Down", first.GetComponent<kvTrigger__PS0025>().triggerKey);
		Assert.Same(first.GetComponent<CharacterCombo__PS0006>(), first.GetComponent<kvTrigger__PS0025>().cCombo);
		// The drop requester is expected to name the changed prefab, the zombie, rather than the
		// Stand the spot asked for, along with the spot's option.
		Assert.Same(zombie, first.GetComponent<ItempDropRequester__PS0025>().unique_Prefab);
		Assert.Equal("Strong", first.GetComponent<ItempDropRequester__PS0025>().unique_Option);
		Assert.NotNull(first.GetComponent<LoaderChecker>());
		Frames(2);
		Assert.Single(Zombies);
		Frames(1);
		GameObject second = Zombies.Single(z => z != first);
		// The x = 8 spot asks for "Normal", which has no status set here, so the expected HP of
		// 100 comes from the prefab unchanged.
		Assert.Equal("100", Key(second, "HP"));
		Assert.Equal("Normal", second.GetComponent<ItempDropRequester__PS0025>().unique_Option);
		Frames(4);
		Assert.Null(Named("Loader"));

		first.GetComponent<CharacterID__PS0025>().Set_Status("Giant");  // the harmless mistake: an option with no stat set
		Assert.True(Logged("‘Zombie : Giant’ 이름의 케릭터 타입을 스테이터스 로더에서 찾지 못햇습니다."));
	}

	[Fact]
	public void Waves_come_on_time_with_a_boss_every_BossLoad_th_and_a_monster_setter_drops_the_controller()
	{
		Host.RegisterPrefab("Test/Wave", () => Plain("Wave"));
		Host.RegisterPrefab("Test/Boss", () => Plain("Boss"));
		Build(() =>
		{
			Survival_Loader s = Plain("Survival").AddComponent<Survival_Loader>();
			// With a first load at 1 second and a delay of 1 second, the expected timeline is: no
			// wave at frame 25, one at frame 35, and two at frame 65. The boss loader, with
			// BossLoad 2, first appears by frame 95.
			s.FirstLoadTime = 1;
			s.LoadDelay = 1;
			s.BossLoad = 2;
			s.EnemyLoaders = new[] { Prefab("Test/Wave") };
			s.BossLoaders = new[] { Prefab("Test/Boss") };
			MonsterSetter m = Plain("MonsterSetter").AddComponent<MonsterSetter>();
			m.transform.position = new Vector3(-3, 0, 2);
			m.MosterPrefab = Prefab(G.HeroPrefab);
			return s.gameObject;
		});
		GameObject monster = Hero;
		Assert.Equal(new Vector3(-3, 0, 2).ToString(), monster.transform.position.ToString());
		Frames(25);
		Assert.Equal(0, Count("Wave(Clone)"));
		// The monster setter is expected to place the monster at its own position and to take the
		// CharacterController off it, while the object itself stays at the root.
		Assert.Null(monster.GetComponentInChildren<CharacterController>());
		Frames(10);
		Assert.Equal(1, Count("Wave(Clone)"));
		Frames(30);
		Assert.Equal(2, Count("Wave(Clone)"));
		Assert.Equal(0, Count("Boss(Clone)"));
		Frames(30);
		Assert.Equal(1, Count("Boss(Clone)"));
	}

	[Fact]
	public void Selectors_make_their_character_and_go_self_delete_waits_for_a_quiet_list_and_a_setter_needs_its_loader()
	{
		Host.RegisterPrefab("Test/Wave", () => Plain("Wave"));
		GameObject key = null, target = null;
		Build(() =>
		{
			CharacterSelecter__PS0022 byName = Plain("ByName").AddComponent<CharacterSelecter__PS0022>();
			byName.transform.position = new Vector3(2, 0, 3);
			byName.CharacterPrefabNameList = new[] { "Test/Missing", "Test/Wave" };
			byName.SelectedCharactrer = 1;
			CharacterSelecter__PS0022 missing = Plain("Missing").AddComponent<CharacterSelecter__PS0022>();
			missing.CharacterPrefabNameList = new[] { "Test/Missing", "Test/Wave" };
			// An index of 5 past the two names is expected to wrap to the first name, which loads
			// nothing. This selector is therefore expected to remain, while the two working
			// selectors delete themselves.
			missing.SelectedCharactrer = 5;  // past the end: back to the first name, which is no resource
			CharacterSelecter_Prefab__PS0022 byPrefab = Plain("ByPrefab").AddComponent<CharacterSelecter_Prefab__PS0022>();
			byPrefab.transform.position = new Vector3(-2, 0, 0);
			byPrefab.CharacterPrefabs = new[] { Prefab("Test/Wave") };

			key = Plain("Last Enemy");
			ListEntry("Quiet", key);
			selfDelete__PS0016 d = Plain("SelfDelete").AddComponent<selfDelete__PS0016>();
			d.listName = "Quiet";
			d.targetObj = target = Plain("Target");
			// With a check every 0.5 seconds, the target survives while "Quiet" still lists its
			// key. After the key is destroyed, the target is expected to survive 10 frames and be
			// gone by frame 20.
			d.checkDelay = 0.5f;
			return d.gameObject;
		});
		Frames(1);
		Assert.Null(Named("ByName"));
		Assert.Null(Named("ByPrefab"));
		Assert.NotNull(Named("Missing"));
		GameObject[] waves = Host.Objects.Where(g => g.name == "Wave").ToArray();
		Assert.Equal(new[] { "(2.0, 0.0, 3.0)", "(-2.0, 0.0, 0.0)" }, waves.Select(w => w.transform.position.ToString()));
		Assert.All(waves, w => Assert.Null(w.transform.parent));

		Frames(30);
		Assert.False(target == null);
		Object.Destroy(key);
		Frames(10);
		Assert.False(target == null);
		Frames(10);
		Assert.True(target == null);

		// A setter with no TargetLoader is expected only to log a warning when asked to update.
		Plain("Setter").AddComponent<CharacterSetter__PS0025>().Update_toLoader();
		Assert.True(Logged("'TargetLoader’ 값을 지정하지 않았습니다."));
	}

	// ---- maps

	[Fact]
	public void The_stage_makes_its_map_with_walls_and_floor_and_a_second_map_joins_at_the_connect_points()
	{
		Stage(1);
		WorldSystem_for_Action__PS0012 world = Find<WorldSystem_for_Action__PS0012>();
		Map_wsfa__PS0012 first = world.latelyMap;
		Assert.Equal(Vector3.zero.ToString(), first.transform.position.ToString());
		BoxCollider wall = first.GetComponentsInChildren<BoxCollider>().Single(c => c.name == "Top Wall (-x)");
		// The west wall is expected at x -16 with a width of 2, so its inner face sits at -15. The
		// floor is expected 40 by 20, one unit below the ground.
		Assert.Equal("(-16.0, 1.5, 0.0) (2.0, 3.0, 14.0)", wall.transform.position + " " + wall.size);
		Assert.Equal(LayerMask.NameToLayer("StageWall"), wall.gameObject.layer);
		BoxCollider earth = first.GetComponentsInChildren<BoxCollider>().Single(c => c.name == "Earth");
		Assert.Equal("(0.0, -1.0, 0.0) (40.0, 2.0, 20.0)", earth.transform.position + " " + earth.size);
		Assert.Equal(LayerMask.NameToLayer("Earth"), earth.gameObject.layer);
		Assert.False(Logged("HeroObj"));                   // the test world has the stage's hero,
		Assert.Null(Named("y - Arm").transform.parent);    // whose camera arm it handed the map
		// Holding "a" from x -14 for ten frames is expected to leave the hero between -14.7 and
		// -14.4, stopped by that face.
		Hero.transform.position = new Vector3(-14f, 0, 0);
		Frames(10, "a");
		Assert.InRange(Hero.transform.position.x, -14.7f, -14.4f);  // the west wall's face at -15 stops it, give or take a frame's step

		// Joining the new map's "West" point to the current map's "East" point is expected to
		// place it at x 30. An unknown point name returns Vector3.zero and logs a message.
		world.createMap("TestStage", "East", "West");
		Assert.Equal(2, world.MapList.Count);
		Assert.Equal(new Vector3(30, 0, 0).ToString(), world.latelyMap.transform.position.ToString());
		AssertNear(Vector3.zero, world.latelyMap.get_cPoint("Nowhere"));
		Assert.True(Logged("adf"));
		// Keeps only the latest map: the list shrinks to one entry and the first map is destroyed
		// on the next frame.
		world.onlyOneMap();
		Frames(1);
		Assert.Single(world.MapList);
		Assert.True(first == null);
	}

	[Fact]
	public void A_test_world_with_no_hero_warns_and_still_makes_its_map()
	{
		Build(() =>
		{
			WorldSystem_for_Action__PS0012 w = Plain("World").AddComponent<WorldSystem_for_Action__PS0012>();
			// A world built with a map caller but no hero objects. The test world is expected to
			// log the missing-hero warning and still create the map.
			w.Callers = new MapCaller_wefa__PS0012[] { Prefab(G.MapPrefab).GetComponent<TestMapCaller__PS0012>() };
			w.gameObject.AddComponent<TestWorldSystem__PS0012>().wsfa = w;
			return w.gameObject;
		});
		Assert.True(Logged("테스트 월드에 HeroObj와 prefabHero 모두 값을 설정하지 않았습니다."));
		Assert.NotNull(Named("Map_wsfa__PS0012(Clone)"));
	}

	// ---- section streaming

	[Fact]
	public void Going_east_swaps_the_west_props_for_the_east_ones_and_the_east_setter_brings_a_wave_and_a_blocker()
	{
		Stage(15);
		Assert.NotNull(Named("Props_West"));
		Assert.Contains("Label: LoadedMaps : Props_West", GUI.drawn);
		int loaders = Count("ZombieLoader(Clone)");
		// At x 5 the hero stands on the border between two sections, so the west props stay. This
		// point is also inside the east end zone, so one more zombie loader and a blocker come.
		Hero.transform.position = new Vector3(5, 0, 0);  // on the border: two sections, no swap; but in the east end zone
		Frames(1);
		Assert.NotNull(Named("Props_West"));
		Assert.NotNull(Named("Blocker"));
		Assert.Equal(loaders + 1, Count("ZombieLoader(Clone)"));
		Assert.Null(Find<cl_Setter__PS0022>());
		Frames(2);
		// Two frames later the blocker is expected to have pushed the hero to x 5.5, inside the
		// east section alone. The west props are swapped for the east ones and the drawn label
		// follows the change.
		Assert.Equal(5.5f, Hero.transform.position.x, 3);  // pushed out of the blocker behind it: in the east section alone
		Assert.Null(Named("Props_West"));
		Assert.NotNull(Named("Props_East"));
		Assert.Contains("Label: LoadedMaps : Props_East", GUI.drawn);
	}

	static Zone__PS0020 Zone(Transform section, string name, float x)
	{
		// Each zone is a 9.8 by 3 by 10 box centred at x and 1.5 high. Zones centred at 0 and 10
		// therefore leave a 0.2-wide gap between them.
		return G.Box(section, name, new Vector3(x, 1.5f, 0), new Vector3(9.8f, 3, 10), true).AddComponent<Zone__PS0020>();
	}

	static Mover_ZSE__PS0020 Mover(float x)
	{
		// A mover box 0.6 by 2 by 0.6, standing 1 high at x.
		return G.Box(null, "Mover", new Vector3(x, 1, 0), new Vector3(0.6f, 2, 0.6f), true).AddComponent<Mover_ZSE__PS0020>();
	}

	[Fact]
	public void A_loader_waits_for_its_mover_keeps_shared_maps_and_setters_swap_one_blocker()
	{
		Host.RegisterPrefab("Test/Shared", () => Plain("Shared"));
		Host.RegisterPrefab("Test/Wall", () => Plain("Wall"));
		Host.RegisterPrefab("Test/Fence", () => Plain("Fence"));
		MapLoader__PS0021 loader = null;
		Mover_ZSE__PS0020 mover = null;
		CharacterLoader__PS0022 chars = null;
		Build(() =>
		{
			foreach (string n in new[] { "A", "B" })
			{
				GameObject s = Plain("Section " + n);
				s.AddComponent<Section__PS0020>();
				Zone(s.transform, "Zone " + n, n == "A" ? 0 : 10);
			}
			mover = Mover(0);
			loader = Plain("Loader").AddComponent<MapLoader__PS0021>();
			foreach (string n in new[] { "A", "B" })
			{
				LoadSet__PS0021 set = Plain("Set " + n).AddComponent<LoadSet__PS0021>();
				set.transform.parent = loader.transform;
				set.sectionName = "Section " + n;
				// Both sets list the same Shared prefab. Moving from section A to section B is
				// expected to keep the same Shared instance while swapping Bonus for Blocker.
				set.prefabs = new[] { Prefab("Test/Shared"), Prefab(n == "A" ? G.BonusPrefab : G.BlockerPrefab) };
			}
			loader.gameObject.AddComponent<ShowLoadedMap_toScreen__PS0021>()._loader = loader;
			chars = Plain("Chars").AddComponent<CharacterLoader__PS0022>();
			chars.listName = "Crowd";
			// With a trigger count of 1 and two crowd entries, the zone setters wait. Destroying
			// "Two" leaves one entry, and then the setters of the mover's zone run.
			chars.triggerCharCount = 1;
			foreach (string n in new[] { "A", "A", "B" })
			{
				// Setters are matched to zones by their object names: two are named "Zone A" and
				// one "Zone B". Both A setters use the Wall blocker and the B setter uses Fence.
				cl_Setter__PS0022 c = Plain("Zone " + n).AddComponent<cl_Setter__PS0022>();
				c.transform.parent = chars.transform;
				c.prefabs = new GameObject[0];
				c.prefabBlocker = Prefab(n == "A" ? "Test/Wall" : "Test/Fence");
			}
			ListEntry("Crowd", Plain("One"));
			ListEntry("Crowd", Plain("Two"));
			return loader.gameObject;
		});
		Frames(2);
		// Without a mover the loader is expected to switch itself off and its screen label to show
		// that no maps are loaded. reStart supplies the mover to the map loader and the character
		// loader.
		Assert.False(loader.enabled);  // no mover: the loader is off
		Assert.Contains("Label: 로드된 맵이 없습니다.", GUI.drawn);
		loader.reStart(mover);
		chars.reStart(mover);
		Frames(2);
		GameObject shared = Named("Shared");
		Assert.NotNull(Named("Bonus"));
		Assert.Equal(3, chars.setterList.Count);  // two in the crowd: the setters wait
		Object.Destroy(Named("Two"));
		Frames(3);
		GameObject wall = Named("Wall");
		Assert.NotNull(wall);
		Frames(1);
		Assert.Single(chars.setterList);  // the second setter of zone A ran too
		// The second A setter names the same blocker prefab, so the existing Wall is expected to
		// stay as the same instance, not to be rebuilt.
		Assert.Same(wall, Named("Wall"));  // the same blocker stays
		mover.transform.position = new Vector3(10, 1, 0);
		Frames(2);
		Assert.Same(shared, Named("Shared"));
		Assert.Null(Named("Bonus"));
		Assert.NotNull(Named("Blocker"));
		// Entering zone B swaps the Wall blocker for the Fence, and the setter list is expected to
		// empty.
		Assert.Null(Named("Wall"));  // a blocker of another name takes its place
		Assert.NotNull(Named("Fence"));
		Assert.Empty(chars.setterList);
	}

	// ---- zones and routes

	[Fact]
	public void The_stage_zones_find_their_paths_the_nearest_route_goes_through_the_centre_and_the_hero_mover_follows()
	{
		Stage(15);
		Zone__PS0020[] zones = Host.Objects.Select(g => g.GetComponent<Zone__PS0020>()).Where(z => z != null).ToArray();
		Zone__PS0020 west = zones.Single(z => z.name == "Zone_WestEnd"), east = zones.Single(z => z.name == "Zone_EastEnd");
		float distance = 0;
		Route__PS0020 route = ZSE_Manager__PS0020.ZSE_Manager.get_NearRoute(west, east, ref distance);
		Assert.Equal(new[] { "Zone_WestEnd", "Zone_Centre", "Zone_EastEnd" }, route.ZoneList.Select(z => z.name));
		// The route from the west end to the east end is expected to pass through the centre zone,
		// with a length of 12. The section is expected to be disabled.
		Assert.Equal(12f, distance, 3);
		Assert.False(Find<Section__PS0020>().enabled);

		Mover_ZSE__PS0020 mover = Hero.GetComponentInChildren<Mover_ZSE__PS0020>();
		Assert.Equal(new[] { "Zone_Centre" }, mover.get_InnerZones().Select(z => z.name));
		Hero.transform.position = new Vector3(-10, 0, 0);
		Frames(2);
		Assert.Equal(new[] { "Zone_WestEnd" }, mover.get_InnerZones().Select(z => z.name));
		// Entering the west end zone is expected to bring the bonus. Moving to the east end is
		// expected to remove both the bonus and its loader.
		Assert.NotNull(Named("Bonus(Clone)"));
		Hero.transform.position = new Vector3(10, 0, 0);
		Frames(2);
		Assert.Null(Named("Bonus(Clone)"));
		Assert.Null(Named("BonusLoader"));
	}

	[Fact]
	public void No_route_gives_minus_one_a_path_in_one_zone_is_refused_a_removed_path_drops_its_routes()
	{
		Zone__PS0020 a = null, b = null, c = null;
		Build(() =>
		{
			GameObject s = Plain("Section");
			s.AddComponent<Section__PS0020>();
			a = Zone(s.transform, "A", 0);
			b = Zone(s.transform, "B", 10);
			c = Zone(s.transform, "C", 30);
			// Path 3 joins x 3 in zone A to x 7 in zone B. Path 1 has both terminals, x 1 and x 2,
			// inside zone A, which spans -4.9 to 4.9, so it is expected to be refused with a
			// warning.
			foreach (float[] ends in new[] { new[] { 3f, 7f }, new[] { 1f, 2f } })
			{
				GameObject p = Plain("Path " + ends[0]);
				p.AddComponent<EscapePath__PS0020>();
				foreach (float x in ends)
				{
					GameObject t = Plain("Terminal");
					t.transform.parent = p.transform;
					t.transform.position = new Vector3(x, 0.5f, 0);
					t.AddComponent<EscapePathTerminal__PS0020>();
				}
			}
			// A contact loader with no mover is expected to log a warning and disable itself.
			ContactLoader__PS0020 contact = Plain("Contact").AddComponent<ContactLoader__PS0020>();
			return s;
		});
		Frames(2);
		Assert.True(Logged("Path 1 게임오브젝트 속 패스에 설정된 터미널들이 같은 존에 속해 있습니다."));  // the harmless mistake
		Assert.True(Logged("'mover'값을 지정하지 않아 본 컴포넌트를 비활성화 합니다."));
		Assert.False(Find<ContactLoader__PS0020>().enabled);
		float distance = 0;
		// Zone C at x 30 has no path to it, so the result is null and distance is set to -1.
		Assert.Null(ZSE_Manager__PS0020.ZSE_Manager.get_NearRoute(a, c, ref distance));
		Assert.Equal(-1f, distance);
		Assert.NotNull(ZSE_Manager__PS0020.ZSE_Manager.get_NearRoute(a, b, Named("Section"), null, ref distance));
		// Worked value: the path from 3 to 7 is 4 long, and the Section at the origin lies
		// sqrt(3*3 + 0.5*0.5), about 3.041, from the x 3 terminal. The expected total is about
		// 7.041.
		Assert.Equal(4 + System.Math.Sqrt(3 * 3 + 0.5 * 0.5), distance, 3);  // the path, and the start object to its terminal
		// Destroying the only valid path is expected to leave zones A and B with no route between
		// them.
		Object.Destroy(Named("Path 3"));
		Frames(1);
		Assert.Null(ZSE_Manager__PS0020.ZSE_Manager.get_NearRoute(a, b, ref distance));
	}
}
