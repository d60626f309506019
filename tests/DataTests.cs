/*
 * Tests cover workbooks read from spreadsheet XML, built from scene objects or saved as encrypted
 * psXml text, along with typed key-value clusters, Config groups built from prefabs, file helpers,
 * named component lists, global methods and localization. Tests that write under
 * Application.dataPath or persistentDataPath delete those files in finally blocks or right after
 * reading them, because those folders outlive a test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ZENRIVAN;
using ZENRIVAN.SSIO;
using ZENRIVAN.KeyValue;

public class DataTests : Scene
{
	/// <summary>
	/// Full path of an AutoWork save, in the same folder that Path.Fields.AutoWork gives in the
	/// BasePath test.
	/// </summary>
	static string AutoWork(string name) { return Application.dataPath + "/Resources/AutoWork/" + name + ".txt"; }
	/// <summary>
	/// The file that holds the language choice. Tests delete it first so that the system language
	/// applies.
	/// </summary>
	static string LanguageSet { get { return Application.persistentDataPath + "/LanguageSet"; } }

	/// <summary> A scene object with the start's psXml linker over Xmls/&lt;xml&gt;.xml and a reader on it. </summary>
	static Reader_SSIO_Data__PS0001 Reader(string xml, string resourcePath)
	{
		Reader_SSIO_Data__PS0001 reader = null;
		// Linker and reader are made inside one Host.Build, and the reader's Linker is set by hand
		// from the linker that PsXmlLinker added.
		Host.Build(() =>
		{
			GameObject g = Start.Game.PsXmlLinker(xml, resourcePath);
			reader = g.AddComponent<Reader_SSIO_Data__PS0001>();
			reader.Linker = g.GetComponent<Linker_psXml_SSIO__PS0001>();
		});
		return reader;
	}

	[Fact]
	public void A_reader_gets_a_cell_of_an_excel_workbook_through_the_linker()
	{
		Reader_SSIO_Data__PS0001 reader = Reader("Sample", "AutoWork/Sample");
		reader.Key_Sheet = "Weapons"; reader.Key_Row = "Sword"; reader.key_Data = "Power";

		Assert.Equal("10", reader.get_Data());
		Assert.Equal("Sharp edge", reader.get_Data_at_Field("Note"));
		// A field the row lacks gives the NotFind_Key error value, not null or an exception.
		Assert.Equal(Data.Error.NotFind_Key, reader.get_Data_at_Field("Weight"));
	}

	[Fact]
	public void The_header_row_names_the_fields_the_type_column_is_dropped_and_only_worksheets_count()
	{
		Excel_SSIO_Creator__PS0001 creator = new GameObject("c").AddComponent<Excel_SSIO_Creator__PS0001>();
		creator.excel_Xml_Path = "Sample";
		WorkBook book = creator.get_workBook();

		// Only worksheets count, giving exactly Weapons then Items.
		Assert.Equal(new[] { "Weapons", "Items" }, book.Select(s => s.Name));
		Sheet weapons = book.get_Sheet("Weapons");
		Assert.Equal("Weapon", weapons.TypeName);
		// Row 1's fields start with KEY_ID, taken from the header row, and leave out the type
		// column, whose name became TypeName.
		Assert.Equal(new[] { "KEY_ID", "Power", "Note" }, weapons[1].Fields);
		// An empty cell reads as an empty string, while an unknown row key or sheet name gives
		// null.
		Assert.Equal(new[] { "Fist", "3", "" }, weapons.get_Data("Fist"));
		Assert.Null(weapons.get_Data("Axe"));
		Assert.Null(book.get_Sheet("Armor"));
		// The row holds three values at indices 0 to 2, so index 3 gives RangeOver.
		Assert.Equal(Data.Error.RangeOver, weapons[0].get_Data(3));

		Reader_SSIO_Data__PS0001 reader = Reader("Sample", "AutoWork/Sample");
		reader.Key_Sheet = "Armor";
		// A reader keyed to a missing sheet gets a null RowData instead of an exception.
		Assert.Null(reader.RowData);
	}

	[Fact]
	public void Child_objects_make_a_sheet_in_their_number_order_and_it_prints_tab_separated()
	{
		Linker_Setter_SSIO__PS0001 linker = null;
		Setter_Sheet__PS0001 sheet = null;
		Host.Build(() =>
		{
			GameObject book = new GameObject("Book");
			linker = book.AddComponent<Linker_Setter_SSIO__PS0001>();
			linker.Setter = book.AddComponent<Setter_WorkBook__PS0001>();
			GameObject s = new GameObject("Weapons");
			s.transform.parent = book.transform;
			sheet = s.AddComponent<Setter_Sheet__PS0001>();
			sheet.SheetName = "Weapons"; sheet.typeName = "Weapon";
			// The rows are created out of order. 2. Sword and 1. Fist sort by their number prefix,
			// which is dropped from the key, and Spare has no prefix and goes last, giving Fist,
			// Sword, Spare.
			foreach (string[] row in new[] { new[] { "Spare", "0", "x" }, new[] { "2. Sword", "10", "" }, new[] { "1. Fist", "3", "bare" } })
			{
				GameObject d = new GameObject(row[0]);
				d.transform.parent = s.transform;
				Setter_Data__PS0001 data = d.AddComponent<Setter_Data__PS0001>();
				data.FieldNames = new[] { "Power", "Note" };
				data.FieldValues = new[] { row[1], row[2] };
			}
		});

		WorkBook wb = linker.get_workBook();
		Assert.Equal(new[] { "Fist", "Sword", "Spare" }, wb[0].Select(d => d.get_Key()));
		Assert.Equal("", wb.get_Sheet("Weapons").get_Data("Sword").get_Data("Note"));

		sheet.Print_tabString_to_Console();
		// Printing numbers rows from 0 and writes the empty Note as a spelled-out marker, although
		// reading that same value gives an empty string.
		Assert.Equal("Sheet Name : Weapons\n\nWeapon\tKEY_ID\tPower\tNote\n0\tFist\t3\tbare\n1\tSword\t10\t[e][m][p][t][y]-[d][a][t][a]\n2\tSpare\t0\tx", Logs.Last());
	}

	[Fact]
	public void An_aes_linker_saves_its_creators_workbook_encrypted_under_AutoWork_and_loads_it_back_once()
	{
		Reader_SSIO_Data__PS0001 reader = Reader("Sample", "AutoWork/Sample_AES");
		Linker_psXml_SSIO__PS0001 linker = (Linker_psXml_SSIO__PS0001)reader.Linker;
		// The AES component gets a fresh key before the first get_workBook, so that first load
		// saves the workbook encrypted.
		linker.Aes = reader.gameObject.AddComponent<AES_PS0000>();
		linker.Aes.Key_Gen();

		WorkBook wb = linker.get_workBook();
		string saved = File.ReadAllText(AutoWork("Sample_AES"));
		// The save is read and deleted at once, so a failing assert leaves no file behind.
		File.Delete(AutoWork("Sample_AES"));
		// The word Sword is absent from the saved text, yet decrypting it gives text that starts
		// with the workBook tag.
		Assert.DoesNotContain("Sword", saved);
		Assert.StartsWith("<workBook>", linker.Aes.deCrypt(saved));
		Assert.Equal("Sample_AES", linker.psXml.name);
		Assert.Equal("2", wb.get_Sheet("Items").get_Data("Potion").get_Data("Count"));
		// A second call returns the same workbook object, so the file is loaded only once.
		Assert.Same(wb, linker.get_workBook());
	}

	[Fact]
	public void PsXml_text_round_trips_keys_are_random_and_a_linker_without_a_path_takes_a_random_AutoWork_file()
	{
		WorkBook wb = new WorkBook();
		Sheet sheet = new Sheet { Name = "Items", TypeName = "Item" };
		// The value with & and angle brackets checks that markup characters survive the psXml
		// round trip intact.
		Data row = new Data { "Potion", "", "Salt & <Pepper>" };
		row.Fields.AddRange(new[] { "KEY_ID", "Note", "Recipe" });
		sheet.Add(row);
		wb.Add(sheet);
		WorkBook back = psXml.to_Workbook(psXml.to_psXml(wb));
		Assert.Equal("Item", back[0].TypeName);
		Assert.Equal(new[] { "Potion", "", "Salt & <Pepper>" }, back.get_Sheet("Items").get_Data("Potion"));
		Assert.Empty(psXml.to_Workbook("<workBook></workBook>"));

		Linker_psXml_SSIO__PS0001 hers = new GameObject("hers").AddComponent<Linker_psXml_SSIO__PS0001>(), its = new GameObject("its").AddComponent<Linker_psXml_SSIO__PS0001>();
		// Both linkers have a text asset but no resource path, and each still gets its own
		// workbook.
		hers.psXml = Resources.Load<TextAsset>("Characters/H1_TheGirl/Combo");
		its.psXml = Resources.Load<TextAsset>("Characters/Zombie/Combo");
		Assert.NotNull(hers.get_workBook().get_Sheet("Punch"));
		Assert.NotNull(its.get_workBook().get_Sheet("Bite"));   // two assets with no path: a workbook each

		AES_PS0000 aes = new GameObject("aes").AddComponent<AES_PS0000>();
		aes.Key_Gen();
		string key = aes.Key;
		aes.Key_Gen();
		Assert.NotEqual(key, aes.Key);

		// With an empty resource path, the linker picks a random AutoWork name and saves there.
		// The finally block deletes that file.
		Reader_SSIO_Data__PS0001 reader = Reader("Sample", "");
		Linker_psXml_SSIO__PS0001 linker = (Linker_psXml_SSIO__PS0001)reader.Linker;
		try
		{
			Assert.NotNull(linker.get_workBook());
			Assert.StartsWith("AutoWork/", linker.resourcePath);
			Assert.True(File.Exists(Application.dataPath + "/Resources/" + linker.resourcePath + ".txt"));
		}
		finally { File.Delete(Application.dataPath + "/Resources/" + linker.resourcePath + ".txt"); }
	}

	[Fact]
	public void The_start_reads_BasePath_and_paths_expand_their_markers()
	{
		// After the first stage opens, Xmls resolves as a Resources path, AutoWork and Temp
		// resolve as full system paths, and the Settings folder exists.
		Start.Game.Open(Start.Game.FirstStage);
		Assert.Equal("Xmls", ZENRIVAN.Path.get(ZENRIVAN.Path.Fields.Xmls, ZENRIVAN.Path.Types.Resource));
		Assert.Equal(Application.dataPath + "/Resources/AutoWork", ZENRIVAN.Path.get(ZENRIVAN.Path.Fields.AutoWork, ZENRIVAN.Path.Types.System));
		Assert.Equal(Application.persistentDataPath + "/Temp", ZENRIVAN.Path.get(ZENRIVAN.Path.Fields.Temp, ZENRIVAN.Path.Types.System));
		Assert.True(Directory.Exists(Application.persistentDataPath + "/Settings"));
	}

	[Fact]
	public void Config_values_are_typed_selected_cached_and_a_missing_group_is_tried_again()
	{
		// Before a Config/Sample prefab is registered, the lookup throws NullReferenceException.
		Assert.Throws<System.NullReferenceException>(() => Config.get_Data("Sample", "Lives"));
		Host.RegisterPrefab("Config/Sample", () =>
		{
			GameObject g = new GameObject("Sample");
			g.AddComponent<Config_Group__PS0000>();
			foreach (string[] f in new[] { new[] { "Lives", "INT", "3" }, new[] { "Speed", "FLOAT", "1.5" }, new[] { "Hard", "BOOL", "true" } })
			{
				GameObject c = new GameObject(f[0]);
				c.transform.parent = g.transform;
				Config_MultyValue__PS0000 v = c.AddComponent<Config_MultyValue__PS0000>();
				v.setedType = (Config_MultyValue__PS0000.TypeKind)System.Enum.Parse(typeof(Config_MultyValue__PS0000.TypeKind), f[1]);
				v.Value = f[2];
			}
			foreach (string f in new[] { "Phone", "Fax", "Empty" })
			{
				GameObject c = new GameObject(f);
				c.transform.parent = g.transform;
				Config_Selection__PS0000 s = c.AddComponent<Config_Selection__PS0000>();
				// Options are label;value pairs, and Selected_Index 1 picks the second one. Phone
				// yields 02-456, Fax's second option has no semicolon and comes back whole as fax,
				// and Empty has no options and yields a message string.
				s.Options = f == "Empty" ? new string[0] : new[] { "home;02-123", f == "Fax" ? "fax" : "office;02-456" };
				s.Selected_Index = 1;
			}
			return g;
		});

		Dictionary<string, object> all = Config.get_Data("Sample");
		// Values come back typed by setedType: 3 as an int, 1.5 as a float and true as a bool.
		Assert.Equal(3, all["Lives"]);
		Assert.Equal(1.5f, all["Speed"]);
		Assert.Equal(true, all["Hard"]);
		Assert.Equal("02-456", all["Phone"]);
		Assert.Equal("fax", all["Fax"]);
		Assert.Equal("설정한 옵션이 하나도 없습니다.", all["Empty"]);
		Assert.Throws<KeyNotFoundException>(() => Config.get_Data("Sample", "Mode"));

		// The prefab is replaced by an empty group, yet the same dictionary comes back, so a group
		// once loaded is cached.
		Host.RegisterPrefab("Config/Sample", () => new GameObject("Sample"));
		Assert.Same(all, Config.get_Data("Sample"));
	}

	[Fact]
	public void A_text_is_saved_read_back_and_kept_unless_replacing_is_asked()
	{
		// A random folder under Temp keeps this test's files apart from other runs.
		string dir = ZENRIVAN.Path.get(ZENRIVAN.Path.Fields.Temp, ZENRIVAN.Path.Types.System) + "/" + Simple_IO.Get_RandomFileName();
		Directory.CreateDirectory(dir + "/sub");
		string file = dir + "/sub/a.txt";

		Assert.True(Simple_IO.Save_to_String("하나", file, true));
		// Without the replace flag, an existing file is kept and false is returned. With the flag,
		// the text is overwritten, and a missing file loads as null.
		Assert.False(Simple_IO.Save_to_String("둘", file, false));
		Assert.Equal("하나", Simple_IO.Load_to_String(file));
		Assert.True(Simple_IO.Save_to_String("셋", file, true));
		Assert.Equal("셋", Simple_IO.Load_to_String(file));
		Assert.Null(Simple_IO.Load_to_String(dir + "/none.txt"));
	}

	[Fact]
	public void Folders_and_files_are_gathered_from_every_level_and_random_names_differ()
	{
		string dir = ZENRIVAN.Path.get(ZENRIVAN.Path.Fields.Temp, ZENRIVAN.Path.Types.System) + "/" + Simple_IO.Get_RandomFileName();
		Directory.CreateDirectory(dir + "/a/b");
		Simple_IO.Save_to_String("", dir + "/top.txt", true);
		Simple_IO.Save_to_String("", dir + "/a/b/deep.txt", true);
		Simple_IO.Save_to_String("", dir + "/a/skip.xml", true);

		// Get_Directories is expected to give three entries for this tree, and the *.txt filter
		// finds deep.txt two levels down but not skip.xml.
		Assert.Equal(3, Simple_IO.Get_Directories(dir).Length);
		Assert.Equal(new[] { "deep.txt", "top.txt" }, Simple_IO.Get_Files(dir, "*.txt").Select(System.IO.Path.GetFileName).OrderBy(n => n));
		// A missing folder gives null from both gatherers, not an empty array.
		Assert.Null(Simple_IO.Get_Directories(dir + "/none"));
		Assert.Null(Simple_IO.Get_Files(dir + "/none", "*"));
		Assert.NotEqual(Simple_IO.Get_RandomFileName(), Simple_IO.Get_RandomFileName());
		Assert.StartsWith(System.IO.Path.GetFullPath(ZENRIVAN.Path.get(ZENRIVAN.Path.Fields.Temp, ZENRIVAN.Path.Types.System)), Simple_IO.Get_RandomFileName_TempDirectory("txt").FullName);
	}

	[Fact]
	public void A_cluster_filled_from_a_workbook_keeps_late_perm_and_cloudy_values()
	{
		Excel_SSIO_Creator__PS0001 creator = new GameObject("c").AddComponent<Excel_SSIO_Creator__PS0001>();
		creator.excel_Xml_Path = "Sample_KeyValues";
		Cluster cluster = new Cluster { Name = "Sample" };
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// The workbook is added under a comma-decimal culture, so Speed later reading 1.5 shows
		// that parsing ignores the current culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");   // a comma-decimal machine
		try { cluster.Add(creator.get_workBook()); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		int hp = ZENRIVAN.KeyReg.Manager.keyReg("Sample_HP"), hits = ZENRIVAN.KeyReg.Manager.keyReg("Sample_Hits");
		int secret = ZENRIVAN.KeyReg.Manager.keyReg("Sample_Secret");

		// ref_data reads without taking, so HP reads 100. After Set_data(90), get_data returns 90
		// and leaves nothing behind, so ref_data is then empty and safe_ref_data falls back to its
		// default of -1.
		Assert.Equal(new[] { 100 }, cluster.ref_data<int>(hp));
		cluster.Set_data(hp, 90);
		Assert.Equal(new[] { 90 }, cluster.get_data<int>(hp));
		Assert.Empty(cluster.ref_data<int>(hp));
		Assert.Equal(new[] { -1 }, cluster.safe_ref_data<int>(hp, -1));

		// Two Set_data calls on Hits keep both values, 1 then 2.
		cluster.Set_data(hits, 1); cluster.Set_data(hits, 2);
		Assert.Equal(new[] { 1, 2 }, cluster.ref_data<int>(hits));
		Assert.Equal(new[] { 1.5f }, cluster.ref_data<float>(ZENRIVAN.KeyReg.Manager.keyReg("Sample_Speed")));
		Assert.Equal(new[] { 0 }, cluster.ref_data<int>(ZENRIVAN.KeyReg.Manager.keyReg("Sample_Lives")));

		// Secret reads as gold but is held in another form in Values. After SearchData finds gold,
		// ref_data on it is empty.
		Assert.Equal(new[] { "gold" }, cluster.ref_data<string>(secret));
		Assert.NotEqual("gold", cluster.get_keyValue(secret).Values[0]);
		Assert.True(cluster.SearchData(secret, "gold", false));
		Assert.Empty(cluster.ref_data<string>(secret));
		Assert.Contains("Sample_Hits\t[1, 2]", cluster.get_debugString());
	}

	[Fact]
	public void Keys_are_one_id_per_name_marker_fields_get_theirs_and_a_second_value_of_a_key_is_dropped()
	{
		int a = ZENRIVAN.KeyReg.Manager.keyReg("Sample_A");
		// Ids start at 10000, and the same name always gives the same id.
		Assert.True(a >= 10000);
		Assert.Equal(a, ZENRIVAN.KeyReg.Manager.keyReg("Sample_A"));
		Assert.NotEqual(a, ZENRIVAN.KeyReg.Manager.keyReg("Sample_B"));
		Assert.Equal(ZENRIVAN.KeyReg.Manager.keyReg("Punch"), CharacterController.Keys.Punch);

		Cluster cluster = new Cluster();
		Late_KeyValue first = new Late_KeyValue("Sample_A");
		cluster.Add(first);
		// The second value under Sample_A is dropped, and the Late_KeyValue added first stays. A
		// key with no value gives an empty result.
		cluster.Add(new Perm_KeyValue("Sample_A"));
		Assert.Same(first, cluster.get_keyValue(a));
		Assert.Empty(cluster.get_data<int>(ZENRIVAN.KeyReg.Manager.keyReg("Sample_B")));

		ZENRIVAN.KeyReg.Manager.keyList_to_Screen();
		// The key list is drawn as lines of the form id, a dot, then the name.
		Assert.Contains(a + ". Sample_A", GUI.drawn.Last());
	}

	[Fact]
	public void Registered_components_are_found_by_key_until_the_key_dies_and_a_new_scene_starts_empty()
	{
		GameObject a = null, b = null;
		RegComp__PS0016 ra = null;
		Host.Build(() =>
		{
			a = new GameObject("a"); b = new GameObject("b");
			foreach (GameObject key in new[] { a, b })
			{
				RegComp__PS0016 r = new GameObject("reg " + key.name).AddComponent<RegComp__PS0016>();
				r.ListName = "Enemies"; r.keyObj = key; r.targetComp = r;
				if (key == a) ra = r;
			}
		});
		NamedList__PS0016 list = NamedList__PS0016.GetList("Enemies");
		Assert.Same(list, NamedList__PS0016.AddList("Enemies"));
		Assert.Same(ra, list.Get_Data(a));
		Assert.Equal(2, list.get_Datas().Length);

		// After a is destroyed and two frames pass, the list holds only b's entry.
		Object.Destroy(a);
		Frames(2);
		Assert.Single(list.get_InforList());
		Assert.Null(list.Get_Data(a));

		Host.RegisterScene("Next", () => { });
		// Loading another scene empties the lists, and the NamedList object is kept under
		// Picnic.My's transform.
		Application.LoadLevel("Next");
		Frames(1);
		Assert.Null(NamedList__PS0016.GetList("Enemies"));
		Assert.Same(Picnic.My.transform, Host.Objects.Single(g => g.name == "NamedList").transform.parent);
	}

	[Fact]
	public void A_registered_method_is_called_by_key_and_an_unknown_key_has_none()
	{
		// Running TestGlobalMethod__PS0010's static constructor registers its method under
		// TestGlobalMethod before the manager looks it up. Calling the method logs the Descript.
		typeof(TestGlobalMethod__PS0010).TypeInitializer.Invoke(null, null);
		ZENRIVAN.GlobalMethod.Manager<ActionMethod__PS0010.Del_eventMethod> m = new ZENRIVAN.GlobalMethod.Manager<ActionMethod__PS0010.Del_eventMethod>("TestGlobalMethod");
		m.Method(new ZENRIVAN.ActionMethod.Data { Descript = "called" });
		Assert.Equal("called", Logs.Last());

		object found;
		// An unknown key gives false from get_Method and a null Method.
		Assert.False(ZENRIVAN.GlobalMethod.Manager<int>.get_Method("Nothing", out found));
		Assert.Null(new ZENRIVAN.GlobalMethod.Manager<ActionMethod__PS0010.Del_eventMethod>("Nothing").Method);
	}

	[Fact]
	public void The_language_option_shows_the_system_language_and_a_chosen_language_is_read_back()
	{
		File.Delete(LanguageSet);
		try
		{
			// With no saved choice, the option shows English and writes it to the LanguageSet
			// file.
			Start.Game.Open(Start.Game.FirstStage);
			Frames(1);
			GameObject option = Named("LanguageOption");
			Assert.Equal("English", option.GetComponent<UILabel>().text);
			Assert.Equal(new[] { "한국어", "English", "日本語" }, option.GetComponent<UIPopupList>().items);
			Assert.Equal("English", option.GetComponent<UIPopupList>().value);
			Assert.Equal("English", File.ReadAllText(LanguageSet));

			// Choosing Korean and reloading the stage changes the label and the MainUI texts.
			Localization__PS0027.local.Language = SystemLanguage.Korean;
			Application.LoadLevel(Start.Game.FirstStage);
			Frames(2);
			option = Named("LanguageOption");
			Assert.Equal("한국어", option.GetComponent<UILabel>().text);
			Assert.Equal("처치", Localization__PS0027.getData("MainUI", "killCount"));
		}
		finally { File.Delete(LanguageSet); }
	}

	[Fact]
	public void A_missing_language_sheet_row_or_linker_gives_its_own_error()
	{
		File.Delete(LanguageSet);
		try
		{
			// French has no sheet, so getData gives NotFind_Key.
			Localization__PS0027.local.Language = SystemLanguage.French;
			Assert.Equal(Data.Error.NotFind_Key, Localization__PS0027.getData("Play", "go"));
			// A missing sheet gives null and logs one error, a missing row gives null and logs
			// another, and getRows on the missing sheet gives an empty result.
			Assert.Null(Localization__PS0027.get_RowAll("Shop", "go"));
			Assert.Contains("'Shop’으로된 이름의 시트는 존재하지 않습니다.", Logs.Last());
			Assert.Null(Localization__PS0027.get_RowAll("Play", "stop"));
			Assert.StartsWith("Error: stop키는 Play시트에 없습니다.", Logs.Last());
			Assert.Equal(Data.Error.NotFind_Key, Localization__PS0027.getData("Play", "stop"));
			Assert.Empty(Localization__PS0027.getRows("Shop", "go"));

			// After Host.Reset, a Localization__PS0027 with no linker logs an error naming its
			// object, and the French choice made earlier is found saved in the file.
			Host.Reset();
			new GameObject("x").AddComponent<Localization__PS0027>();
			Assert.StartsWith("Error: Localization 링커를 설정하지 않았습니다.\nx게임오브젝트", Logs.Last());
			Assert.Equal("French", File.ReadAllText(LanguageSet));
		}
		finally { File.Delete(LanguageSet); }
	}
}
