using System.Linq;
using UnityEngine;
using Xunit;
using ZENRIVAN.KeyReg;
using G = Start.Game;

/// <summary> Items, spawning, the stage flow, game over and exit, maps, section streaming, zones and routes. </summary>
public class WorldTests : Scene
{
	static T Find<T>() where T : Component { return Host.Objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null); }
	static GameObject Obj(string name) { return Host.Objects.FirstOrDefault(g => g.name == name); }
	static int Count(string name) { return Host.Objects.Count(g => g.name == name); }
	static GameObject Hero { get { return Host.Objects.First(g => g.transform.parent == null && g.GetComponent<CharacterController>() != null); } }
	static GameObject[] Zombies { get { return Host.Objects.Where(g => g.GetComponent<ItempDropRequester__PS0025>() != null).ToArray(); } }
	static string Key(GameObject character, string key) { return character.GetComponent<CharacterCombo__PS0006>().kvCluster.ref_data<string>(Manager.keyReg(key))[0]; }
	static void SetKey(GameObject character, string key, string value) { character.GetComponent<CharacterCombo__PS0006>().kvCluster.Set_data(Manager.keyReg(key), value); }
	static GameObject Prefab(string path) { return (GameObject)Resources.Load(path); }
	static GameObject Build(System.Func<GameObject> make) { GameObject g = null; Host.Build(() => g = make()); return g; }
	bool Logged(string part) { return Logs.Any(l => l.Contains(part)); }

	static void Stage(int frames)
	{
		G.Open(G.FirstStage);
		Frames(frames);
	}

	// ---- J30 item drops

	[Fact]
	public void J30_a_killed_zombie_asks_the_dropper_whose_setter_drops_the_item_where_it_fell()
	{
		Stage(15);
		ItemDropperSetter__PS0025 rule = Find<ItemDropperSetter__PS0025>();
		rule.CreateRate = rule.CreateMaxRate;
		rule.Count_min = rule.Count_max = 2;
		GameObject zombie = Zombies.First();
		Vector3 at = zombie.transform.position;
		Object.Destroy(zombie);
		Frames(1);
		Item__PS0025 item = Find<Item__PS0025>();
		Assert.Equal("SpecialItem(Clone)", item.name);
		Assert.Equal(new[] { at.x, 0.5f, at.z }, new[] { item.transform.position.x, item.transform.position.y, item.transform.position.z });
		Assert.Equal(2, item.count);
		Assert.Equal("ITEM", item.tag);
		Assert.False(Logged("아이템을"));  // the dropper keeps its setters' logging off
	}

	[Fact]
	public void J30_setters_roll_only_for_their_prefab_and_option_and_only_the_first_dropper_serves()
	{
		GameObject zombie = Prefab(G.EnemyPrefab), item = Prefab(G.ItemPrefab);
		ItemDropperSetter__PS0025 normal = null, boss = null;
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
				s.CreateRate = option == "Normal" ? 100 : 0;
				if (option == "Normal") normal = s; else boss = s;
			}
			new GameObject("Second").AddComponent<ItemDropper__PS0025>();
			return d;
		});
		Frames(1);
		Assert.Null(Obj("Second"));
		ItemDropper__PS0025.Drop(zombie, "Boss", Vector3.zero);
		ItemDropper__PS0025.Drop(item, "Normal", Vector3.zero);
		Assert.Null(Find<Item__PS0025>());
		ItemDropper__PS0025.Drop(zombie, "Normal", new Vector3(1, 5, 2));
		Assert.Equal(new Vector3(1, 0.5f, 2).ToString(), Find<Item__PS0025>().transform.position.ToString());
		Assert.Null(boss.CreatItem(true, Vector3.zero));
		Assert.True(Logged("아이템을 생성하지 못했습니다"));  // logged when the caller asks for it

		ItemDropper__PS0025.ClearDropper();
		Frames(1);
		ItemDropper__PS0025.Drop(zombie, "Normal", Vector3.zero);
		Assert.Equal(1, Host.Objects.Count(g => g.GetComponent<Item__PS0025>() != null));
	}

	// ---- J31 item pickup

	[Fact]
	public void J31_the_hero_picks_up_an_item_its_count_goes_up_on_screen_and_the_item_command_runs()
	{
		Stage(2);
		GameObject hero = Hero;
		Object.Instantiate(Prefab(G.ItemPrefab), hero.transform.position, Quaternion.identity);
		Frames(2);
		Assert.Equal("1", Key(hero, "Special_ItemCount"));
		Assert.Null(Find<Item__PS0025>());
		Assert.Equal("1", Obj("Count").GetComponent<UILabel>().text);
		Assert.True(Logged("1. " + hero.name + "\n2. picked up at\n3. 0\n4. 1\n5. 0"));
	}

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
	public void J31_counts_are_capped_floats_add_effects_keep_to_their_owner_and_untagged_objects_stay()
	{
		Stage(2);
		GameObject hero = Hero;
		Pickup(hero, Item__PS0025.ItemType.INT, "Special_ItemCount", "Special_ItemMax", 5, "", "Test~capped");
		Frames(2);
		Assert.Equal("3", Key(hero, "Special_ItemCount"));
		Assert.True(Logged("1. capped"));

		Pickup(hero, Item__PS0025.ItemType.FLOAT, "Power", "", 2, "Someone else", "Test~not mine");
		Frames(2);
		Assert.Equal("12", Key(hero, "Power"));
		Assert.False(Logged("not mine"));

		GameObject plain = Pickup(hero, Item__PS0025.ItemType.INT, "Power", "", 1, "", "");
		Assert.True(Logged("'Cmd’ 값을 지정하지 않았습니다."));  // the harmless mistake: an effect with no command
		plain.tag = "Untagged";
		Frames(2);
		Assert.NotNull(Obj("Pickup"));
		Assert.Equal("12", Key(hero, "Power"));
	}

	// ---- J33 triggers and stage flow

	[Fact]
	public void J33_the_wave_down_opens_the_gate_touching_it_clears_the_stage_and_the_next_stage_loads()
	{
		Stage(15);
		foreach (GameObject z in Zombies) SetKey(z, "HP", "0");
		Frames(2);
		Assert.Null(Obj("Gate Blocker"));
		Assert.Empty(Host.Objects.Where(g => g.GetComponent<kvTrigger__PS0025>() != null));

		Hero.transform.position = new Vector3(14.5f, 0, 0);
		Frames(2);
		Assert.NotNull(Find<StageCleaner>());
		Assert.NotNull(Find<AutoDeath>());
		Assert.Null(Find<ItemDropper__PS0025>());
		Assert.True(Logged("-- Cleaner --"));
		Frames(7 * 30);
		Assert.Equal(G.SecondStage, Application.loadedLevelName);
		Assert.True(Logged("Stage 1 cleared"));
		Assert.NotNull(Obj("Map_wsfa__PS0012(Clone)"));
	}

	[Fact]
	public void J33_triggers_count_their_shots_fire_once_and_only_a_trigger_key_touches()
	{
		Trigger__PS0025 twice = null;
		Build(() =>
		{
			new GameObject("Cordinator").AddComponent<StageCordinator__PS0025>();
			twice = new GameObject("Twice").AddComponent<Trigger__PS0025>();
			twice.keyName = "Twice";
			twice.ShotPrefabs = new[] { Prefab(G.ClearedPrefab) };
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
		c.Pull_Trigger("Nobody");  // an unknown key is ignored
		c.Pull_Trigger("Twice");
		Frames(1);
		Assert.NotNull(Obj("Wall"));
		c.Pull_Trigger("Twice");
		Frames(1);
		Assert.Null(Obj("Wall"));
		Assert.Null(Obj("Twice"));
		Assert.NotNull(Obj("OtherWall"));
		Assert.True(Logged("Stage 1 cleared"));

		Build(() => G.Box(null, "Stone", Vector3.zero, Vector3.one, false).AddComponent<Rigidbody>().gameObject);
		Frames(2);
		Assert.NotNull(Obj("GateWall"));  // no trigger key: no pull
		Build(() => G.Box(null, "Key", Vector3.zero, Vector3.one, false).AddComponent<TriggerKey__PS0025>().gameObject);
		Frames(2);
		Assert.Null(Obj("GateWall"));
	}

	[Fact]
	public void J33_the_coordinator_loads_handed_prefabs_and_resources_once_and_a_named_scene_wins_over_the_prefab()
	{
		StageCordinator__PS0025.create_Prefabs = new[] { Prefab(G.BlockerPrefab) };
		StageCordinator__PS0025.create_Resource = G.BonusPrefab + ";" + G.BlockerPrefab;
		Build(() => new GameObject("Cordinator").AddComponent<StageCordinator__PS0025>().gameObject);
		Assert.Equal(2, Count("Blocker(Clone)"));
		Assert.Equal(1, Count("Bonus(Clone)"));
		Assert.Null(StageCordinator__PS0025.create_Prefabs);
		Assert.Equal("", StageCordinator__PS0025.create_Resource);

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

	// ---- J34 game over and exit

	[Fact]
	public void J34_the_hero_dies_game_over_shows_and_ten_seconds_later_the_title_scene_comes()
	{
		Stage(2);
		SetKey(Hero, "HP", "0");
		Frames(1);
		Assert.NotNull(Obj("GameOver(Clone)"));
		Assert.Null(Find<ItemDropper__PS0025>());
		Frames(10 * 30);
		Assert.Equal(G.TitleScene, Application.loadedLevelName);
		Assert.True(Logged(G.TitleScene));
		Assert.Equal("MainButtons_pr", Find<UIImageButton>().normalSprite);
	}

	[Fact]
	public void J34_escape_pauses_no_resumes_title_goes_to_the_title_unless_there_and_yes_quits()
	{
		Stage(1);
		Transform menu = Obj("UI_EXIT").transform;
		Assert.Equal(Obj("UI Root (Exit)").transform, menu.parent);
		Assert.Equal(0f, menu.localScale.x);
		Frames(1, "escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, menu.localScale.x);
		G.Frame("release:No");
		Assert.Equal(1f, Time.timeScale);
		G.Frame("release:Title");
		Frames(1);
		Assert.Equal(G.TitleScene, Application.loadedLevelName);
		G.Frame("release:Title");  // already on the title: nothing happens
		Frames(1);
		Assert.Equal(G.TitleScene, Application.loadedLevelName);
		Assert.False(Application.quitRequested);
		G.Frame("release:Yes");
		Assert.True(Application.quitRequested);
	}
}
