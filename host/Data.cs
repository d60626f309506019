// Data and registries: the Config groups that the code reads, as the prefabs under Resources "Config/<group>",
// the Localization linker, and the stage's language option.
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
			// The folders the game writes into (the psXml AutoWork files, Temp, Settings), as the editor had them.
			ZENRIVAN.Path.createBasePath();
			ConfigGroup("GlobalMethods", "gMethod=ZENRIVAN.GlobalMethod.gMethod");
			Host.RegisterPrefab("Linker/Localization", () => PsXmlLinker("Localization", "AutoWork/Localization"));
		}

		/// <summary> A Linker_psXml_SSIO__PS0001 whose creator reads the Excel 2003 XML workbook Xmls/&lt;xml&gt;.xml. </summary>
		public static GameObject PsXmlLinker(string xml, string resourcePath)
		{
			GameObject g = new GameObject(xml);
			Excel_SSIO_Creator__PS0001 creator = g.AddComponent<Excel_SSIO_Creator__PS0001>();
			creator.excel_Xml_Path = xml;
			Linker_psXml_SSIO__PS0001 linker = g.AddComponent<Linker_psXml_SSIO__PS0001>();
			linker.resourcePath = resourcePath;
			linker.Creator = creator;
			return g;
		}

		/// <summary> The language option: a label and a popup filled from the Localization workbook. </summary>
		static partial void StageData()
		{
			GameObject g = new GameObject("LanguageOption");
			UI_LableChanger changer = g.AddComponent<UI_LableChanger>();
			Inspect(changer, "targetLabel", g.AddComponent<UILabel>());
			Inspect(changer, "target_PopupList", g.AddComponent<UIPopupList>());
			Inspect(changer, "key_Sheet", "MainUI");
			Inspect(changer, "key_row", "language");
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
