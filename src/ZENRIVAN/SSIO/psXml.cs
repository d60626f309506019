/*
 * Converts a WorkBook to and from psXml text. Writing wraps everything in a workBook element that
 * holds one element per sheet, named by Sheet.Name, with rows and fields nested inside. Reading
 * walks the same shape back. Each child of the top element is a sheet, and the first row's element
 * name becomes TypeName. Each field element's name and text become a field name and a value. The
 * Index attribute is not read, so rows come back in document order.
 */
using System.Xml;
using System.Xml.XPath;

namespace ZENRIVAN.SSIO
{
	public class psXml
	{
		public static string to_psXml( WorkBook _workBook )
		{
			return _to_psXml.EntryPoint( _workBook );
		}

		public static WorkBook to_Workbook( string _psXml )
		{
			return _to_workBook.EntryPoint( _psXml );
		}

		private class Consts
		{
			public const string Index_Attrib = "Index";
		}

		private class _to_psXml
		{
			public static string EntryPoint( WorkBook _workBook )
			{
				return from_oneWorkBook( _workBook );
			}

			public static string from_oneWorkBook( WorkBook _workBook )
			{
				string psXml = string.Empty;

				foreach( Sheet sheet in _workBook )
				{
					if( psXml.Length > 0 )
						psXml += "\n";
					
					psXml += from_oneSheet( sheet );
				}
				// An empty workbook gives a workBook element with no children, which the reader
				// turns into an empty WorkBook.
				psXml = string.Format( "<workBook>\n{0}\n</workBook>", psXml );
				return psXml;
			}

			public static string from_oneSheet( Sheet _sheet )
			{
				string psXml = string.Empty;

				for( int index = 0; index < _sheet.Count; index++ )
				{
					if( psXml.Length > 0 )
						psXml += "\n";

					// Each row becomes an element named after the sheet's TypeName with an Index
					// attribute. Sheet names, type names and field names must be valid XML element
					// names; values are escaped.
					psXml += string.Format( "\t\t<{0} {1} = \"{2}\">\n\t\t\t{3}\n\t\t</{0}>",
						_sheet.TypeName, Consts.Index_Attrib, index, from_oneData( _sheet[ index ] ) );
				}
				psXml = string.Format( "\t<{0}>\n{1}\n\t</{0}>", _sheet.Name, psXml );

				return psXml;
			}

			public static string from_oneData( Data _data )
			{
				string psXml = string.Empty;

				// Fields must have at least as many names as the row has values, because a value
				// past the last name throws.
				for( int index = 0; index < _data.Count; index++ )
					psXml += string.Format( "<{0}>{1}</{0}>", _data.Fields[ index ], System.Security.SecurityElement.Escape( _data[ index ] ) );

				return psXml;
			}
		}

		private class _to_workBook
		{
			public static WorkBook EntryPoint( string _psXml )
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml( _psXml );
				XPathNavigator myNavi = xdoc.CreateNavigator();

				return get_WorkBook( myNavi );
			}

			public static WorkBook get_WorkBook( XPathNavigator _myNavi )
			{
				WorkBook my_workBook = new WorkBook();

				_myNavi.MoveToRoot();
				_myNavi.MoveToFirstChild();
				if( !_myNavi.MoveToFirstChild() )
					return my_workBook;

				do
				{
					XPathNavigator xmlPath = _myNavi.Clone();
					my_workBook.Add( get_Sheet( xmlPath ) );
				}
				while( _myNavi.MoveToNext() );

				return my_workBook;
			}

			public static Sheet get_Sheet( XPathNavigator _myNavi )
			{
				Sheet my_sheet = new Sheet();

				my_sheet.Name = _myNavi.Name;

				if( !_myNavi.MoveToFirstChild() )
					return my_sheet;

				// TypeName comes from the first row element only. XmlDocument drops whitespace
				// between elements by default, so a sheet written with no rows has no first child.
				my_sheet.TypeName = _myNavi.Name;
				do
				{
					XPathNavigator xmlPath = _myNavi.Clone();
					my_sheet.Add( get_Data( xmlPath ) );
				}
				while( _myNavi.MoveToNext() );

				return my_sheet;
			}

			public static Data get_Data( XPathNavigator _myNavi )
			{
				Data my_data = new Data();

				// Each child element of a row is one field, read in document order as its text. A
				// row with no fields gives an empty row.
				if( !_myNavi.MoveToFirstChild() )
					return my_data;
				do
				{
					string data = _myNavi.Value;

					// Reading back the EmptyData placeholder restores an empty string, pairing
					// with Setter_Data, which writes the placeholder for blank values.
					if( data == Separator.EmptyData )
						data = string.Empty;

					my_data.Add( data );
					my_data.Fields.Add( _myNavi.Name );
				}
				while( _myNavi.MoveToNext() );

				return my_data;
			}
		}

	}
}
