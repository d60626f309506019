/*
 * Serves a WorkBook parsed from a psXml text asset, decrypting the text first when an Aes
 * component is set. When no asset is assigned, reLoad_psXml asks Creator for a workbook, writes it
 * as psXml under the AutoWork folder and loads it back through Resources by resourcePath.
 */
using UnityEngine;
using ZENRIVAN;

public class Linker_psXml_SSIO__PS0001 : Linker_SSIO__PS0001
{
	public const string key_Prefix = "#psXml_Linker#";

	public string resourcePath = string.Empty;
	public SSIO_Creator__PS0001 Creator;
	public TextAsset psXml;
	public AES_PS0000 Aes;
	public bool noMessage_noCreator = false;


	public override ZENRIVAN.SSIO.WorkBook get_workBook()
	{
		if( psXml == null )
		{
			if (!reLoad_psXml())
				return null;
		}

		// Resources.Load gives null when nothing is found at resourcePath, so a reload can still
		// leave psXml unset.
		if( psXml == null )
			return null;
		else
		{
			// The parsed workbook is stored under a key made from the resource path (or, without
			// one, the assigned asset's id), so linkers with the same path share one parse.
			Global_Value<ZENRIVAN.SSIO.WorkBook> my_workbook = new Global_Value<ZENRIVAN.SSIO.WorkBook>( createKeyName(), true, createValue );
			return my_workbook.Data;
		}
	}

	public bool reLoad_psXml()
	{
		return _reLoad_psXml.EntryPoint( this );
	}

	public object createValue( out bool isStop )
	{
		isStop = false;

		string psXml_String = psXml.text;
		if( Aes != null )
		{
			psXml_String = Aes.deCrypt( psXml_String );
		}

		return ZENRIVAN.SSIO.psXml.to_Workbook( psXml_String );
	}

	public string createKeyName()
	{
		// Example: resourcePath "Tables/Items" gives "#psXml_Linker#-Tables/Items".
		return string.Format( "{0}-{1}", key_Prefix, string.IsNullOrEmpty( resourcePath ) ? psXml.GetInstanceID().ToString() : resourcePath );
	}

	private class _reLoad_psXml
	{
		public static bool EntryPoint( Linker_psXml_SSIO__PS0001 my )
		{
			ZENRIVAN.SSIO.WorkBook workBook = my.Creator.get_workBook();
			// set_psXml runs first because it may assign a random resourcePath, which the Load
			// below then uses.
			set_psXml( workBook, my );

			my.psXml = (TextAsset)Resources.Load( my.resourcePath );

			return true;
		}

		public static void set_psXml( ZENRIVAN.SSIO.WorkBook _workBook, Linker_psXml_SSIO__PS0001 my )
		{
			string psXml = ZENRIVAN.SSIO.psXml.to_psXml( _workBook );
			if( my.Aes != null )
			{
				psXml = my.Aes.enCrypt( psXml );
			}

			if( string.IsNullOrEmpty( my.resourcePath ) )
			{
				string fileName = ZENRIVAN.Simple_IO.Get_RandomFileName();
				string tempPath = string.Format( "{0}/{1}", ZENRIVAN.Path.get( ZENRIVAN.Path.Fields.AutoWork, Path.Types.Resource), fileName );
				my.resourcePath = tempPath;
			}
			// Only the part after the AutoWork resource folder is kept. The file therefore lands
			// at the same relative path under the AutoWork system folder, with a .txt extension.
			string cutedPath = my.resourcePath.Replace( ZENRIVAN.Path.get( ZENRIVAN.Path.Fields.AutoWork, Path.Types.Resource)+"/", string.Empty );

			string psXmlPath = string.Format( "{0}/{1}.txt", ZENRIVAN.Path.get( ZENRIVAN.Path.Fields.AutoWork, Path.Types.System ), cutedPath );

			ZENRIVAN.Simple_IO.Save_to_String( psXml, psXmlPath, true );
		}

	}

}
