// The fight: the global commands and droppers that the code loads by name, the effects they make,
// and what joins the characters into the fight: a hit region on each, the hero's attack (the
// intruder option and its callers, the weapon callers its actions name, its effect caller), the
// sword's effect commands, the enemy's bite and the enemy's death.
using UnityEngine;

namespace Start
{
	public static partial class Game
	{
		public const string CommandPath = "23. GlobalCommand/";
		public const string EffectPath = "24. Effects/";

		static partial void RegisterFight()
		{
			GameObject spark = Host.RegisterPrefab(EffectPath + "Spark", () => new GameObject("Spark"));
			AudioClip hit = Resources.Load<AudioClip>(EffectPath + "Hit");
			Host.RegisterPrefab(CommandPath + "Effect", () =>
			{
				GameObject g = new GameObject("Effect");
				EffectCmd__PS0024 cmd = g.AddComponent<EffectCmd__PS0024>();
				EffectGroup__PS0024 effects = new GameObject("Effects").AddComponent<EffectGroup__PS0024>();
				effects.EffectType = EffectGroup__PS0024.EffectTypeKind.Effect;
				effects.EffectKeyList.Add("Spark");
				effects.EffectList.Add(spark);
				EffectGroup__PS0024 sounds = new GameObject("Sounds").AddComponent<EffectGroup__PS0024>();
				sounds.EffectType = EffectGroup__PS0024.EffectTypeKind.Sound;
				sounds.SoundKeyList.Add("Hit");
				sounds.SoundList.Add(hit);
				sounds.SoundKeyList.Add("Go");
				sounds.SoundList.Add(Resources.Load<AudioClip>(EffectPath + "Go"));
				effects.transform.parent = g.transform;
				sounds.transform.parent = g.transform;
				Inspect(cmd, "EffectGroups", new[] { effects, sounds });
				return g;
			});
			Host.RegisterPrefab(CommandPath + "Test", () => { GameObject g = new GameObject("Test"); g.AddComponent<TestCommand__PS0023>(); return g; });
			Host.RegisterPrefab(Dropper.dropResourcePath + "NormalDropper", () => { GameObject g = new GameObject("NormalDropper"); g.AddComponent<NormalDropper>(); return g; });
			Host.RegisterPrefab(Dropper.dropResourcePath + "AttackedDropper", () => { GameObject g = new GameObject("AttackedDropper"); g.AddComponent<AttackedDropper__PS0014>(); return g; });
		}

		/// <summary> The sword's own effects: a spark where it hits, named by the actions (Set_EffectQue). </summary>
		static void SwordEffects(GameObject sword)
		{
			Intruder_Fight__PS0014 intruder = sword.GetComponent<Intruder_Fight__PS0014>();
			intruder.HitEffect_Kies = new string[0];
			intruder.DisableEffect_Kies = new string[0];
			Object_Effects__PS0024 fx = sword.AddComponent<Object_Effects__PS0024>();
			fx.MainObj = sword;
			fx.CommandKeys = new[] { "Spark", "Swing" };
			fx.Commands = new[] { "Effect~PositionEffect~SpotPosition~DOT~0~0~0~Effects~Spark~0.3~~Hit", "Effect~PositionEffect~0~0~0~DOT~0~0~0~Sounds~Hit~0~~Swing" };
		}

		/// <summary> The enemy's part of the fight: a hit region that the other enemies' teeth ignore, its bite, and death when its HP is gone. </summary>
		static void EnemyFight(GameObject enemy)
		{
			CharacterCombo__PS0006 combo = enemy.GetComponent<CharacterCombo__PS0006>();
			RegionPart__PS0008 body = HitRegion(enemy);
			body.Ignore = body.gameObject.AddComponent<IgnoreObj__nL__PS0018>();
			body.Ignore.nList_Name = "EnemyParts";
			Biter(enemy);
			Inspect(enemy.AddComponent<Death_DeleteComp__PS0009>(), "cCombo", combo);
			CharacterDeleter__PS0025 deleter = enemy.AddComponent<CharacterDeleter__PS0025>();
			deleter.cCombo = combo;
			deleter.targetObj = enemy;
			deleter.Delay = 2f;
			enemy.AddComponent<KillCount>();
		}

		/// <summary> The hero's part of the fight, set before its Awake as the scene file has it. </summary>
		static partial void StageFight()
		{
			foreach (GameObject g in Host.Objects)
				if (g.transform.parent == null && g.GetComponent<H1_TheGirl__Initializer>() != null) Attacker(g);
		}

		/// <summary> The body box that weapons hit: a RegionPart under the character's Region_Fight. </summary>
		public static RegionPart__PS0008 HitRegion(GameObject root)
		{
			GameObject body = Box(root.transform, "HitBody", new Vector3(0, 1, 0), new Vector3(0.8f, 2f, 0.8f), false);
			RegionPart__PS0008 part = body.AddComponent<RegionPart__PS0008>();
			part.rPartName = "Body";
			return part;
		}

		/// <summary>
		/// The enemy's bite: the option its teeth are armed with (one touch; the hit written into the
		/// bitten region, HP down by its Power) and the weapon callers its Bite rows name (WeaponOn, WeaponOff).
		/// </summary>
		static void Biter(GameObject enemy)
		{
			CharacterCombo__PS0006 combo = enemy.GetComponent<CharacterCombo__PS0006>();
			GameObject fight = new GameObject("Fight");
			fight.transform.parent = enemy.GetComponentInChildren<ActionMethod__PS0010>().transform;
			IntruderOption__PS0008 option = fight.AddComponent<IntruderOption__PS0008>();
			option.OptionName = "Bite";
			fight.AddComponent<Fight_iCaller__PS0014>().Index = 0;
			fight.AddComponent<hpDown_iCaller__PS0014>().Index = 1;
			WeaponCallers(fight, combo, option, enemy.GetComponentInChildren<EquipHall__PS0009>());
		}

		/// <summary> The hall's selector and the callers that action rows name: WeaponOn arms the hall's weapon with the option, WeaponOff disarms it. </summary>
		static EquipHallSelector WeaponCallers(GameObject fight, CharacterCombo__PS0006 combo, IntruderOption__PS0008 option, EquipHall__PS0009 hall)
		{
			EquipHallSelector selector = fight.AddComponent<EquipHallSelector>();
			Inspect(selector, "eHalls", new[] { hall });
			Weapon_Enable on = fight.AddComponent<Weapon_Enable>();
			on.methodName = "WeaponOn";
			on.cCombo = combo;
			on.iOption = option;
			on.eHall_Selector = selector;
			Weapon_Disable off = fight.AddComponent<Weapon_Disable>();
			off.methodName = "WeaponOff";
			off.eHall_Selector = selector;
			return selector;
		}

		/// <summary>
		/// The hero's attack: the option its sword is armed with and the callers that a hit runs, the
		/// weapon callers that its action rows name (WeaponOn, WeaponOff, HitEffects, WeaponEffect) and
		/// the effect caller with its list, played by name from the "EffectCaller" key.
		/// </summary>
		public static void Attacker(GameObject hero)
		{
			HitRegion(hero);
			CharacterCombo__PS0006 combo = hero.GetComponent<CharacterCombo__PS0006>();
			GameObject model = hero.GetComponentInChildren<ActionMethod__PS0010>().gameObject;
			EquipHall__PS0009 hall = hero.GetComponentInChildren<EquipHall__PS0009>();

			GameObject effects = new GameObject("Effects");
			effects.transform.parent = hero.transform;
			EffectList__PS0015 list = effects.AddComponent<EffectList__PS0015>();
			list.AudioClips.Add(Resources.Load<AudioClip>(EffectPath + "Hit"));
			list.Effects.Add(Resources.Load<GameObject>(EffectPath + "Spark"));
			EffectCaller__PS0015 caller = effects.AddComponent<EffectCaller__PS0015>();
			Inspect(caller, "effectList", list);
			caller.MakerList.Add(hall.gameObject);
			EffectCallerWrapper wrapper = effects.AddComponent<EffectCallerWrapper>();
			wrapper.cCombo = combo;
			wrapper.eCaller = caller;
			EffectMaker__PS0024 maker = hall.gameObject.AddComponent<EffectMaker__PS0024>();
			maker.OwnObject = hero;

			GameObject fight = new GameObject("Fight");
			fight.transform.parent = model.transform;
			IntruderOption__PS0008 option = fight.AddComponent<IntruderOption__PS0008>();
			option.OptionName = "Slash";
			option.TouchCount = 3;
			fight.AddComponent<Fight_iCaller__PS0014>().Index = 0;
			fight.AddComponent<hpDown_iCaller__PS0014>().Index = 1;
			fight.AddComponent<HiterMove_iCaller__PS0014>().Index = 2;
			At_Effect_iCaller__PS0014 sound = fight.AddComponent<At_Effect_iCaller__PS0014>();
			sound.Index = 3;
			sound.eCaller = caller;
			sound.EffectType = At_Effect_iCaller__PS0014.EffectTypeKind.Sound;
			sound.EffectName = "Hit";
			fight.AddComponent<Hit_WeaponEffect_iCaller__PS0014>().Index = 4;
			fight.AddComponent<remover_WeaponEffect_iCaller__PS0014>().callType = IntruderCaller__PS0008.callTypeKind.Disable;

			EquipHallSelector selector = WeaponCallers(fight, combo, option, hall);
			Set_EffectQue hits = fight.AddComponent<Set_EffectQue>();
			hits.methodName = "HitEffects";
			hits.eHall_Selector = selector;
			EffectQueue queue = fight.AddComponent<EffectQueue>();
			queue.methodName = "WeaponEffect";
			queue.eHall_Selector = selector;
		}
	}
}
