// The world and the stage flow: the map Map_wsfa__PS0012 with its sections, zones and escape paths, the
// sections' map loading, the stage coordinator with its triggers, the item dropper, the exit menu, and
// the scenes that the flow loads by name (the title scene and the second stage).
using UnityEngine;

namespace Start
{
	public static partial class Game
	{
		public const string TitleScene = "GameCordinatorView";
		public const string SecondStage = "Stage2";
		public const string MapPrefab = "World/Map_wsfa__PS0012";
		public const string ItemPrefab = "Items/SpecialItem";
		public const string GameOverPrefab = "World/GameOver";
		public const string ItemCountPrefab = "World/SpecialItemCount";
		public const string CleanerPrefab = "World/StageCleaner";
		public const string NextStagePrefab = "World/NextStage";
		public const string AutoDeathPrefab = "World/AutoDeath";
		public const string ClearedPrefab = "World/Stage1Cleared";
		public const string BonusPrefab = "World/Bonus";
		public const string BlockerPrefab = "World/Blocker";
		/// <summary> The trigger that the enemies' kvTriggers pull when their HP reaches 0. </summary>
		public const string EnemiesDownKey = "EnemiesDown";

		static partial void RegisterWorld()
		{
			Host.RegisterPrefab(MapPrefab, Map);
			Host.RegisterPrefab("World/Props_West", () => Box(null, "Props_West", new Vector3(-10, 0.5f, 3), Vector3.one, false));
			Host.RegisterPrefab("World/Props_East", () => Box(null, "Props_East", new Vector3(10, 0.5f, 3), Vector3.one, false));
			Host.RegisterPrefab(BlockerPrefab, () => Box(null, "Blocker", new Vector3(4.5f, 1.5f, 0), new Vector3(1, 3, 10), false));
			Host.RegisterPrefab(ItemPrefab, () => Item("SpecialItem"));
			Host.RegisterPrefab(BonusPrefab, () => { GameObject g = Item("Bonus"); g.transform.position = new Vector3(-12, 0.5f, 0); return g; });
			Host.RegisterPrefab(GameOverPrefab, () =>
			{
				GameObject g = new GameObject("GameOver");
				g.AddComponent<UILabel>().text = "GAME OVER";
				return g;
			});
			Host.RegisterPrefab(ItemCountPrefab, () =>
			{
				GameObject g = new GameObject("SpecialItemCount");
				UI_SpecialItemCount ui = g.AddComponent<UI_SpecialItemCount>();
				ui.TargetSprite = new GameObject("Sprite").AddComponent<UISprite>();
				ui.TargetSprite.transform.parent = g.transform;
				ui.TargetLabel = new GameObject("Count").AddComponent<UILabel>();
				ui.TargetLabel.transform.parent = g.transform;
				return g;
			});
			Host.RegisterPrefab(AutoDeathPrefab, () => new GameObject("EnemyAutoDie").AddComponent<AutoDeath>().gameObject);
			Host.RegisterPrefab(ClearedPrefab, () =>
			{
				LoaderChecker c = new GameObject("Stage1Cleared").AddComponent<LoaderChecker>();
				c.CheckString = "Stage 1 cleared";
				return c.gameObject;
			});
			Host.RegisterPrefab(NextStagePrefab, () =>
			{
				NextStage__PS0025 next = new GameObject("NextStage").AddComponent<NextStage__PS0025>();
				next.Cordi_StageName = SecondStage;
				next.prefabs = new[] { (GameObject)Resources.Load(ClearedPrefab) };
				return next.gameObject;
			});
			Host.RegisterPrefab(CleanerPrefab, () =>
			{
				StageCleaner c = new GameObject("StageCleaner").AddComponent<StageCleaner>();
				c.prefab_NextStage = (GameObject)Resources.Load(NextStagePrefab);
				c.EnemyAutoDie = (GameObject)Resources.Load(AutoDeathPrefab);
				return c.gameObject;
			});
			Host.RegisterScene(TitleScene, () =>
			{
				ExitMenu();
				new GameObject("TitleLabel").AddComponent<UILabel>().text = "Title";
				new GameObject("TitleLoaded").AddComponent<LoaderChecker>().CheckString = TitleScene;
			});
			Host.RegisterScene(SecondStage, () =>
			{
				Host.Build(ExitMenu);  // its root is the first, before the hero's screen controller
				new GameObject("StageCordinator").AddComponent<StageCordinator__PS0025>();
				World();
				// The selecter makes the hero as it wakes; then the hero gets Stage 1's screen and is joined to the world as Stage 1's is.
				Host.Build(() => new GameObject("HeroSelecter").AddComponent<CharacterSelecter__PS0022>().CharacterPrefabNameList = new[] { HeroPrefab });
				StageScreen();
				JoinWorld();
			});
		}

		/// <summary> Stage 1's world: the map, its map loaders, the stage flow, the item dropper and the exit menu. </summary>
		static partial void StageWorld()
		{
			ExitMenu();
			new GameObject("StageCordinator").AddComponent<StageCordinator__PS0025>();
			World();

			// The first wave down (two kvTrigger pulls) opens the gate: the blocker goes, and touching the gate clears the stage.
			Trigger__PS0025 down = new GameObject(EnemiesDownKey).AddComponent<Trigger__PS0025>();
			down.keyName = EnemiesDownKey;
			down.ShotPrefabs = new GameObject[0];
			Inspect(down, "ShotCount", 2);
			GameObject blocker = Box(null, "Gate Blocker", new Vector3(12, 1.5f, 0), new Vector3(1, 3, 10), false);
			blocker.AddComponent<DelObj__PS0025>().TriggerKeyName = EnemiesDownKey;
			GameObject gate = Box(null, "Gate", new Vector3(14.5f, 1.5f, 0), new Vector3(1, 3, 10), true);
			Touch_Trigger__PS0025 touch = gate.AddComponent<Touch_Trigger__PS0025>();
			touch.keyName = "Gate";
			touch.ShotPrefabs = new[] { (GameObject)Resources.Load(CleanerPrefab) };

			// An enemy killed may drop the special item (one time in two).
			GameObject dropper = new GameObject("ItemDropper");
			dropper.AddComponent<ItemDropper__PS0025>();
			GameObject rule = new GameObject("Zombie drops");
			rule.transform.parent = dropper.transform;
			ItemDropperSetter__PS0025 setter = rule.AddComponent<ItemDropperSetter__PS0025>();
			setter.Unique_Prefab = (GameObject)Resources.Load(EnemyPrefab);
			setter.Unique_Option = "Normal";
			setter.DropItem_Prefab = (GameObject)Resources.Load(ItemPrefab);
			setter.CreateRate = 50;

			// Entering the east end brings another wave and a blocker behind the hero (while 2 enemies or fewer live).
			CharacterLoader__PS0022 waves = new GameObject("CharacterLoader").AddComponent<CharacterLoader__PS0022>();
			waves.listName = "Enemies";
			waves.triggerCharCount = 2;
			cl_Setter__PS0022 east = new GameObject("Zone_EastEnd").AddComponent<cl_Setter__PS0022>();
			east.transform.parent = waves.transform;
			east.prefabs = new[] { (GameObject)Resources.Load(EnemyLoaderPrefab) };
			east.prefabBlocker = (GameObject)Resources.Load(BlockerPrefab);

			// A bonus item shows in the west end while the hero has not yet gone east.
			ContactLoader__PS0020 bonus = new GameObject("BonusLoader").AddComponent<ContactLoader__PS0020>();
			bonus.ZoneName_Load = "Zone_WestEnd";
			bonus.ZoneName_unLoad = "Zone_EastEnd";
			bonus.prefab = (GameObject)Resources.Load(BonusPrefab);
		}

		/// <summary>
		/// After the characters: the hero gets its zone mover, trigger key, item picker, game over, item
		/// counter and the test world's hero camera; the loaders follow its mover.
		/// </summary>
		static partial void JoinWorld()
		{
			GameObject hero = null;
			foreach (GameObject g in Host.Objects)
				if (g.transform.parent == null && g.GetComponentInChildren<CharacterController>() != null) { hero = g; break; }
			if (hero == null) return;
			CharacterCombo__PS0006 combo = hero.GetComponent<CharacterCombo__PS0006>();

			Mover_ZSE__PS0020 mover = Box(hero.transform, "ZSE Mover", new Vector3(0, 1, 0), new Vector3(0.6f, 2, 0.6f), true).AddComponent<Mover_ZSE__PS0020>();
			Box(hero.transform, "Trigger Key", new Vector3(0, 1, 0), new Vector3(0.6f, 2, 0.6f), true).AddComponent<TriggerKey__PS0025>();
			ItemPicker__PS0025 picker = Box(hero.transform, "Item Picker", new Vector3(0, 1, 0), new Vector3(1, 2, 1), true).AddComponent<ItemPicker__PS0025>();
			picker.cCombo = combo;
			picker.Character_Obj = hero;
			picker.CharacterName = hero.name;

			Connector__Gameover over = hero.AddComponent<Connector__Gameover>();
			over.prefab_GameOverUI = (GameObject)Resources.Load(GameOverPrefab);
			over.cCombo = combo;
			Connector__SpecialItemCount count = hero.AddComponent<Connector__SpecialItemCount>();
			count.prefab_SpecialItemCount = (GameObject)Resources.Load(ItemCountPrefab);
			count.cCombo = combo;
			// The test world hands the map to the hero camera's arm, so the holder wakes first (an earlier script
			// execution order): an orthographic camera of its own that lags the hero inside the map.
			Host.Build(() =>
			{
				HeroCamera_Holder__PS0012 holder = ScreenPart(hero, "Camera Holder").AddComponent<HeroCamera_Holder__PS0012>();
				holder.isMainCamera = false;
				holder.heroCamera = new GameObject("Hero Camera").AddComponent<Camera>();
				holder.heroCamera.orthographic = true;
			});

			foreach (GameObject g in Host.Objects)
			{
				foreach (MapLoader__PS0021 l in g.GetComponents<MapLoader__PS0021>()) l.Mover = mover;
				foreach (CharacterLoader__PS0022 l in g.GetComponents<CharacterLoader__PS0022>()) l.mover = mover;
				foreach (ContactLoader__PS0020 l in g.GetComponents<ContactLoader__PS0020>()) l.mover = mover;
				foreach (TestWorldSystem__PS0012 w in g.GetComponents<TestWorldSystem__PS0012>()) w.HeroObj = hero;
			}
		}

		/// <summary> The world system making the map through its caller, and the map loader of the map's sections. </summary>
		static void World()
		{
			GameObject world = new GameObject("World");
			WorldSystem_for_Action__PS0012 wsfa = world.AddComponent<WorldSystem_for_Action__PS0012>();
			wsfa.Callers = new MapCaller_wefa__PS0012[] { ((GameObject)Resources.Load(MapPrefab)).GetComponent<TestMapCaller__PS0012>() };
			world.AddComponent<TestWorldSystem__PS0012>().wsfa = wsfa;

			GameObject maps = new GameObject("MapLoader");
			MapLoader__PS0021 loader = maps.AddComponent<MapLoader__PS0021>();
			foreach (string side in new[] { "West", "East" })
			{
				LoadSet__PS0021 set = new GameObject("LoadSet_" + side).AddComponent<LoadSet__PS0021>();
				set.transform.parent = maps.transform;
				set.sectionName = "Section_" + side;
				set.prefabs = new[] { (GameObject)Resources.Load("World/Props_" + side) };
			}
			maps.AddComponent<ShowLoadedMap_toScreen__PS0021>()._loader = loader;
		}

		/// <summary>
		/// The map: 30 x 10 inside its walls, connect points West and East; Section_West (zones WestEnd and
		/// Centre) and Section_East (zone EastEnd), joined by escape paths across the zone borders.
		/// </summary>
		static GameObject Map()
		{
			GameObject map = new GameObject("Map_wsfa__PS0012");
			map.AddComponent<TestMapCaller__PS0012>().MapName = "TestStage";
			Map_wsfa__PS0012 m = map.AddComponent<Map_wsfa__PS0012>();
			m.realRegion = new Vector3(30, 0, 10);
			m.imageRegion = new Vector3(34, 0, 14);
			m.noimageRegion = new Vector3(40, 0, 20);
			foreach (string side in new[] { "West", "East" })
			{
				GameObject p = new GameObject("Point_" + side);
				p.transform.parent = map.transform;
				p.transform.localPosition = new Vector3(side == "West" ? -15 : 15, 0, 0);
				p.AddComponent<MapConnectPoint_wsfa__PS0012>().PointName = side;
			}
			GameObject west = new GameObject("Section_West"), eastSection = new GameObject("Section_East");
			foreach (GameObject s in new[] { west, eastSection }) { s.transform.parent = map.transform; s.AddComponent<Section__PS0020>(); }
			Box(west.transform, "Zone_WestEnd", new Vector3(-10, 1.5f, 0), new Vector3(10, 3, 10), true).AddComponent<Zone__PS0020>();
			Box(west.transform, "Zone_Centre", new Vector3(0, 1.5f, 0), new Vector3(9.8f, 3, 10), true).AddComponent<Zone__PS0020>();
			Box(eastSection.transform, "Zone_EastEnd", new Vector3(10, 1.5f, 0), new Vector3(10, 3, 10), true).AddComponent<Zone__PS0020>();
			EscapeRoute(map.transform, "Path_WestEnd_Centre", -6, -4);
			EscapeRoute(map.transform, "Path_Centre_EastEnd", 4, 6);
			return map;
		}

		static void EscapeRoute(Transform parent, string name, float x0, float x1)
		{
			GameObject path = new GameObject(name);
			path.transform.parent = parent;
			EscapePath__PS0020 p = path.AddComponent<EscapePath__PS0020>();
			foreach (float x in new[] { x0, x1 })
			{
				GameObject t = new GameObject("Terminal");
				t.transform.parent = path.transform;
				t.transform.localPosition = new Vector3(x, 0.5f, 0);
				t.AddComponent<EscapePathTerminal__PS0020>();
			}
		}

		/// <summary> A pickup adding 1 to Special_ItemCount (at most Special_ItemMax); it names who picked it up. </summary>
		static GameObject Item(string name)
		{
			GameObject g = Box(null, name, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f), true);
			Item__PS0025 item = g.AddComponent<Item__PS0025>();
			item.count = 1;
			item.targetKey = "Special_ItemCount";
			item.maxKey = "Special_ItemMax";
			GameObject fx = new GameObject("Effect");
			fx.transform.parent = g.transform;
			fx.AddComponent<ItemEffect__PS0025>().Cmd = "Test~~picked up at~SpotPosition~";
			return g;
		}

		/// <summary> The exit menu under its own UI root (the first root, as UI_EXIT takes it), with its buttons Yes, No and Title (on release). </summary>
		static void ExitMenu()
		{
			GameObject root = new GameObject("UI Root (Exit)");
			root.transform.position = new Vector3(0, 2000, 0);  // away from the world: its back collider covers the screen
			root.AddComponent<UIRoot>();
			GameObject menu = new GameObject("UI_EXIT");
			menu.transform.parent = root.transform;
			UI_EXIT exit = menu.AddComponent<UI_EXIT>();
			exit.BackCollider = menu.AddComponent<BoxCollider>();
			foreach (string b in new[] { "Yes", "No", "Title" })
			{
				GameObject button = new GameObject(b);
				button.transform.parent = menu.transform;
				UIButtonMessage msg = button.AddComponent<UIButtonMessage>();
				msg.target = menu;
				msg.functionName = "Click_" + b;
				msg.trigger = UIButtonMessage.Trigger.OnRelease;
				if (b == "Title") exit.TitleIButton = button.AddComponent<UIImageButton>();
			}
		}

		/// <summary> An object with a box collider (a trigger or solid). </summary>
		public static GameObject Box(Transform parent, string name, Vector3 localPosition, Vector3 size, bool trigger)
		{
			GameObject g = new GameObject(name);
			g.transform.parent = parent;
			g.transform.localPosition = localPosition;
			BoxCollider box = g.AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = trigger;
			return g;
		}
	}
}
