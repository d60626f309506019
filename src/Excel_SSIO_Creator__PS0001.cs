/*
 * Builds a WorkBook from a spreadsheet saved as Excel XML. get_workBook reads the file named by
 * excel_Xml_Path from the system Xmls folder, parses it with XmlDocument and walks it with an
 * XPathNavigator. Each Worksheet element becomes a Sheet named by its first attribute, and its Row
 * elements are read into string arrays, the first of which is the header. The header's first cell
 * becomes the sheet's TypeName. Every later row becomes a Data whose first column is dropped, in
 * both values and field names.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using UnityEngine;

public class Excel_SSIO_Creator__PS0001 : SSIO_Creator__PS0001
{
	private class Consts
	{
		public const string Worksheet = "Worksheet";
		public const string SheetName_Attrib = "ss:Name";
		public const string Row = "Row";
	}

	public string excel_Xml_Path = string.Empty;

	public override ZENRIVAN.SSIO.WorkBook get_workBook()
	{
		return _get_workBook.EntryPoint( this );
	}

	private class _get_workBook
	{
		public static ZENRIVAN.SSIO.WorkBook EntryPoint( Excel_SSIO_Creator__PS0001 my )
		{
			string excel_Xml = get_Excel_Xml( my );

			XmlDocument xdoc = new XmlDocument();
			xdoc.LoadXml( excel_Xml );
			XPathNavigator myNavi = xdoc.CreateNavigator();

			return get_workBook( myNavi );
		}

		public static string get_Excel_Xml( Excel_SSIO_Creator__PS0001 my )
		{
			string resourcePath = ZENRIVAN.Path.get( ZENRIVAN.Path.Fields.Xmls, ZENRIVAN.Path.Types.System );
			// With excel_Xml_Path set to "Tables/Items", the file read is "<Xmls
			// folder>/Tables/Items.xml", so the path is given without extension.
			string excelXmlPath = string.Format( "{0}/{1}.xml", resourcePath, my.excel_Xml_Path );

			return ZENRIVAN.Simple_IO.Load_to_String( excelXmlPath );
		}

		public static ZENRIVAN.SSIO.WorkBook get_workBook( XPathNavigator _myNavi )
		{
			ZENRIVAN.SSIO.WorkBook my_workBook = new ZENRIVAN.SSIO.WorkBook();

			_myNavi.MoveToRoot();
			_myNavi.MoveToFirstChild();
			_myNavi.MoveToFirstChild();
			// After two MoveToFirstChild steps from the root, the loop scans that node and its
			// siblings. A continue inside a do-while still reaches MoveToNext, so non-Worksheet
			// siblings are skipped rather than looped on.
			do
			{
				if( _myNavi.Name != Consts.Worksheet )
					continue;

				XPathNavigator xmlPath = _myNavi.Clone();
				my_workBook.Add( get_sheet( xmlPath ) );
			}
			while( _myNavi.MoveToNext() );

			return my_workBook;
		}

		public static ZENRIVAN.SSIO.Sheet get_sheet( XPathNavigator _myNavi )
		{			
			ZENRIVAN.SSIO.Sheet my_sheet = new ZENRIVAN.SSIO.Sheet();

			XPathNavigator attribNavi = _myNavi.Clone();
			attribNavi.MoveToFirstAttribute();
			my_sheet.Name = attribNavi.Value;
			
			_myNavi.MoveToFirstChild();
			_myNavi.MoveToFirstChild();

			List<string[]> dataList = new List<string[]>();

			do
			{
				if( Consts.Row != _myNavi.Name )
					continue;

				XPathNavigator xmlPath = _myNavi.Clone();
				dataList.Add( get_RowData( xmlPath ) );
 			}
			while( _myNavi.MoveToNext() );

			// A sheet with no Row elements makes dataList[0] throw.
			string[] headers = dataList[ 0 ];
			my_sheet.TypeName = headers[0];
			for( int i = 1; i< dataList.Count;i++ )
			{
				my_sheet.Add( get_data( dataList[ 0 ], dataList[ i ] ) );
			}

			return my_sheet;
		}

		public static string[] get_RowData( XPathNavigator _myNavi )
		{
			List<string> dataList = new List<string>();

			_myNavi.MoveToFirstChild();
			do
			{
				XPathNavigator xmlPath = _myNavi.Clone();
				xmlPath.MoveToFirstChild();

				XPathNavigator clonePath = xmlPath.Clone();
				// A cell whose Data holds child elements, such as formatted text, has their inner
				// XML joined. A plain text child has an empty name and takes the else branch.
				if (clonePath.MoveToFirstChild() && !string.IsNullOrEmpty(clonePath.Name))
				{
					string innerxml = string.Empty;
					do
					{
						innerxml += clonePath.InnerXml;
					}
					while (clonePath.MoveToNext());

					dataList.Add (innerxml);
				}
				else
				{
					dataList.Add (xmlPath.InnerXml);
				}
			}
			while( _myNavi.MoveToNext() );

			return dataList.ToArray();
		}

		public static ZENRIVAN.SSIO.Data get_data( string[] _header, string[] _data )
		{
			// Example: header ["Item", "KEY_ID", "Atk"] and row ["", "Sword", "5"] give values
			// ["Sword", "5"] under fields ["KEY_ID", "Atk"]. Values pair with fields by position.
			ZENRIVAN.SSIO.Data my_data = new ZENRIVAN.SSIO.Data();
			my_data.AddRange( _data );
			my_data.Fields.AddRange( _header );

			my_data.RemoveAt( 0 );
			my_data.Fields.RemoveAt( 0 );

			return my_data;
		}
	}
}
