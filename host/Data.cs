// Data and registries: the Config groups that the code reads, as the prefabs under Resources "Config/<group>".
using UnityEngine;

namespace Start
{
	public static partial class Game
	{
		static partial void RegisterData()
		{
			ConfigGroup("BasePath",
				"AutoWork=[Resource]/AutoWork", "Config=[Resource]/Config", "Distribute=[Data]/Distribute",
				"Import_File=[Data]/Import_File", "Module=[Resource]/Module", "Settings=[Data]/Settings",
				"WorkTool=[Data]/WorkTool", "Xmls=[Resource]/Xmls", "Temp=[Data]/Temp", "GameSave=[Data]/GameSave");
		}

		/// <summary> A Config_Group__PS0000 prefab with one string Config_MultyValue__PS0000 child a "name=value". </summary>
		public static GameObject ConfigGroup(string group, params string[] fields)
		{
			return Host.RegisterPrefab("Config/" + group, () =>
			{
				GameObject g = new GameObject(group);
				g.AddComponent<Config_Group__PS0000>();
				foreach (string f in fields)
				{
					int eq = f.IndexOf('=');
					GameObject c = new GameObject(f.Substring(0, eq));
					c.transform.parent = g.transform;
					c.AddComponent<Config_MultyValue__PS0000>().Value = f.Substring(eq + 1);
				}
				return g;
			});
		}
	}
}
