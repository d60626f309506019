/*
 * Holds the player's chosen language and looks up localized strings in a workbook taken from a
 * linker asset in Resources. The language is stored as its enum name in a text file under the
 * persistent data path. Awake loads it, or on first run takes the system language and writes it,
 * and every set of Language writes it again. Lookups go through the static local accessor, which
 * creates its GameObject on first use. getData picks the column named after the current language,
 * while getRows returns a row's cells from the second one onward.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN.SSIO;
using ZENRIVAN;

public class Localization__PS0027 : MonoBehaviour {
	public WorkBook ref_WorkBook;
	public string ref_DefaultLinker_Path = "Linker/Localization";
	public string ref_LanguageSettingFilePath = "LanguageSet";


	/// <summary>
	/// Unknown until Awake loads the setting file.
	/// </summary>
	[SerializeField]
	SystemLanguage ref_Language = SystemLanguage.Unknown;






	// 프로퍼티
	public SystemLanguage Language { 
		get {
			return ref_Language;	
		}
		// Every assignment rewrites the setting file, even when the value is unchanged.
		set {
			ref_Language = value;
			saveFile();
		}

	}

	/// <summary>
	/// Created lazily by local and not set in Awake, so an instance placed in a scene is separate
	/// from the one local returns.
	/// </summary>
	static Localization__PS0027 _local = null;







	// 유니티 트리거
	void Awake () {
		loadFile();

		// Loaded from Resources, so the path is relative to a Resources folder and has no
		// extension.
		Linker_SSIO__PS0001 Linker = Resources.Load<Linker_SSIO__PS0001>( ref_DefaultLinker_Path );

		if ( Linker == null ) {
			Debug.LogError( string.Format( "Localization 링커를 설정하지 않았습니다.\n{0}게임오브젝트 {1}컴포넌트 속.", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( gameObject ), "Localization__PS0027" ) );
			return;
		}

		ref_WorkBook = Linker.get_workBook();
	}






	// 인스턴스 헬퍼 메서드
	string get_SettingFile_fullPath () {
		return string.Format( "{0}/{1}", Application.persistentDataPath, ref_LanguageSettingFilePath );
	}

	void saveFile () {
		Simple_IO.Save_to_String( ref_Language.ToString(), get_SettingFile_fullPath(), true );
	}

	void loadFile () {
		string Data = Simple_IO.Load_to_String( get_SettingFile_fullPath() );

		if ( string.IsNullOrEmpty( Data ) ) {
			// 파일을 아예 새로 만듬.
			InitCreateFile();
			return;
		}

		// Enum.Parse throws if the file holds text that is not a SystemLanguage name.
		ref_Language = (SystemLanguage)System.Enum.Parse( typeof(SystemLanguage), Data );
	}

	void InitCreateFile () {

		// First run: the device language becomes the default and is saved straight away, so later
		// launches read it back.
		ref_Language = Application.systemLanguage;

		saveFile();

	}




	public void Explanation () {
		string Exp = "엑셀 시트의 첫 컬럼은 사용하지 않습니다. (인덱스 값임)";
		Exp += "\n'#Error# Not Find Key' 값이 출력되는 경우는 해당 언어가 존재하지 않는 경우.";

		Debug.Log( Exp );
	}






	// 스태틱 정적 프로퍼티
	public static Localization__PS0027 local {
		// The new object is parented under Picnic.My, which must exist when local is first read.
		// Awake runs during AddComponent, so the workbook and language are loaded before local
		// returns.
		get {

			if ( _local == null ) {

				GameObject NewObj = new GameObject( "Localization" );

				_local = NewObj.AddComponent<Localization__PS0027>();

				NewObj.transform.parent = Picnic.My.transform;

			}

			return _local;
		}
	}







	// 스태틱 헬퍼 메서드
	public static string getData ( string _sheet, string _dataKey ) {

		// The column is chosen by the language's enum name, for example "Korean". A missing sheet
		// or key gives the same error text as a missing language.
		Data Row = get_RowAll( _sheet, _dataKey );
		if ( Row == null ) return Data.Error.NotFind_Key;
		return Row.get_Data( local.Language.ToString() );
	}

	/// <summary>
	/// Returns the cells from index 1 to the end, skipping the first column, or an empty array if
	/// the sheet or key is missing. Example: a row of 4 cells yields 3 strings.
	/// </summary>
	public static string[] getRows ( string _sheet, string _dataKey ) {
		
		List<string> Datas = new List<string>();

		Data Temp = get_RowAll( _sheet, _dataKey );
		if ( Temp == null ) return Datas.ToArray();

		for ( int i = 1 ; i < Temp.Count ; i++ ) {
			Datas.Add( Temp [i] );
		}

		return Datas.ToArray();
	}

	public static Data get_RowAll ( string _sheet, string _dataKey ) {
		// Reads the workbook through local, so a call here creates the Localization object if it
		// does not exist yet.
		Sheet CommonSheet = local.ref_WorkBook.get_Sheet( _sheet );

		if ( CommonSheet == null ) {
			Debug.LogError( string.Format("'{0}’으로된 이름의 시트는 존재하지 않습니다.\n'{1}’ 게임오브젝트 속, ‘{2}’컴포넌트.", _sheet, ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(local.gameObject), "Localization__PS0027" ) );
			return null;
		}

		Data DataObj = CommonSheet.get_Data( _dataKey );

		if ( DataObj == null ) {
			Debug.LogError( string.Format( "{0}키는 {1}시트에 없습니다.\n’{2}’ 게임오브젝트 속, ‘{3}’ 컴포넌트.", _dataKey, _sheet, ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( local.gameObject ), "Localization__PS0027" ) );
			return null;
		}

		return DataObj;
	}



}
