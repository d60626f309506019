// The screen: the main camera following the hero with its light and sepia tone, the minimap camera,
// and the HUD (the kill count, the combo label, the blinking "go", the hero's HP bar and minimap cube).
using UnityEngine;

namespace Start
{
	public static partial class Game
	{
		public const string HPBarPrefab = "Screen/HPBar";
		public const string GoPrefab = "Screen/Go";
		public const string MiniMapCubePrefab = "Screen/MiniMapCube";

		static partial void RegisterScreen()
		{
			// The HP bar: the front slider drops at once, the one behind it follows slowly.
			Host.RegisterPrefab(HPBarPrefab, () =>
			{
				GameObject g = new GameObject("HPBar");
				HPbar__Intreface_0 bar = g.AddComponent<HPbar__Intreface_0>();
				Inspect(bar, "Blood_Slider", ScreenPart(g, "Blood").AddComponent<UISlider>());
				Inspect(bar, "Intermmediate_Slider", ScreenPart(g, "Intermmediate").AddComponent<UISlider>());
				return g;
			});
			// "GO!" blinking at the top, with its sound at the camera.
			Host.RegisterPrefab(GoPrefab, () =>
			{
				GameObject g = new GameObject("Go");
				g.transform.localPosition = new Vector3(0, 200, 0);
				UI_Go go = g.AddComponent<UI_Go>();
				Inspect(go, "targetLabel", g.AddComponent<UILabel>());
				Inspect(go, "EffectCmds", new[] { "Effect~PositionEffect~SpotPosition~~0~0~0~Sounds~Go~1~~Go" });
				return g;
			});
			Host.RegisterPrefab(MiniMapCubePrefab, () =>
			{
				GameObject g = new GameObject("MiniMapCube");
				g.transform.localScale = new Vector3(1, 0.1f, 1);
				g.AddComponent<Renderer>().material = Resources.Load<Material>("Screen/MiniMapCube");
				return g;
			});
		}

		/// <summary> The cameras, the HUD, the hero's bar and minimap cube. </summary>
		static partial void StageScreen()
		{
			GameObject eye = new GameObject("Main Camera");
			eye.tag = "MainCamera";
			eye.transform.position = new Vector3(0, 7, -9);
			eye.transform.eulerAngles = new Vector3(35, 0, 0);
			eye.AddComponent<Camera>();
			eye.AddComponent<StageCamera>().Distance_FromHero = new Vector3(0, 7, -9);
			CameraSetter__PS0025 look = eye.AddComponent<CameraSetter__PS0025>();
			look.AmbiendLight = new Color(0.4f, 0.4f, 0.45f);
			look.DirectLightColor = new Color(1f, 0.95f, 0.85f);
			look.cameraBackGroundColor = new Color(0.1f, 0.1f, 0.15f);
			look.skyBox = Resources.Load<Material>("Screen/Skybox");
			eye.AddComponent<SepiaToneEffect>();
			GameObject sun = ScreenPart(eye, "Directional Light");
			sun.transform.eulerAngles = new Vector3(50, -30, 0);
			sun.AddComponent<Light>();
			sun.AddComponent<Light_Setter__PS0025>();

			GameObject map = new GameObject("MiniMap Camera");
			map.AddComponent<Camera>().orthographic = true;
			map.AddComponent<UI_MiniMap>().HeroNameList = "HeroCharacters";

			GameObject ui = new GameObject("MainUI");
			ui.AddComponent<UIRoot>();
			Camera uiEye = ScreenPart(ui, "Camera").AddComponent<Camera>();
			uiEye.orthographic = true;
			uiEye.orthographicSize = Screen.height / 2;
			GameObject kills = ScreenPart(ui, "KillCount");
			kills.transform.localPosition = new Vector3(Screen.width / 2 - 120, Screen.height / 2 - 40, 0);
			kills.AddComponent<UI_KillCount>().KillCountLabel = kills.AddComponent<UILabel>();
			GameObject combo = ScreenPart(ui, "Combo");
			combo.transform.localPosition = new Vector3(Screen.width / 2 - 150, 0, 0);
			combo.AddComponent<UI_Combo>().ComboLabel = ScreenPart(combo, "ComboLabel").AddComponent<UILabel>();
			ScreenPart(ui, "Go").AddComponent<Connector__UI_Go>().prefab_Go = (GameObject)Resources.Load(GoPrefab);

			foreach (GameObject g in Host.Objects)
				foreach (RegComp__PS0016 reg in g.GetComponents<RegComp__PS0016>())
					if (reg.ListName == "HeroCharacters") HeroHUD(reg.keyObj);
		}

		/// <summary> The hero's HP bar over its head and its cube on the minimap. </summary>
		static void HeroHUD(GameObject hero)
		{
			GameObject hud = ScreenPart(hero, "HUD");
			Connector__HPBar bar = hud.AddComponent<Connector__HPBar>();
			bar.prefab_HPBar = (GameObject)Resources.Load(HPBarPrefab);
			bar.cCombo = hero.GetComponent<CharacterCombo__PS0006>();
			bar.MakerObj = hero;
			bar.AdjustCollider = hero.GetComponent<CapsuleCollider>();
			bar.AdjustPosition = new Vector3(0, 1.2f, 0);
			Connector__MiniMapCube cube = hud.AddComponent<Connector__MiniMapCube>();
			cube.prefab_MiniMapCube = (GameObject)Resources.Load(MiniMapCubePrefab);
			cube.MatchTarget = hero;
		}

		static GameObject ScreenPart(GameObject parent, string name)
		{
			GameObject g = new GameObject(name);
			g.transform.parent = parent.transform;
			g.transform.localPosition = Vector3.zero;
			return g;
		}
	}
}
