/*
 * A named list of Data rows with a TypeName. Rows are found by their KEY_ID value, which returns
 * the first match or null.
 */
using System.Collections.Generic;
using ZENRIVAN;

namespace ZENRIVAN.SSIO
{
	public class Sheet : List<Data>
	{
		public string Name = string.Empty;
		public string TypeName = string.Empty;

		public string to_tabString()
		{
			return _to_tabString();
		}

		public Data get_Data( string _key )
		{
			return _get_Data( _key );
		}

		public string _to_tabString()
		{
			string tabString = string.Format( "Sheet Name : {0}\n\n", Name );

			if( this.Count == 0 )
				return tabString;

			tabString += string.Format( "{0}", TypeName );

			// Column headers come from the first row only, so the rows are expected to share its
			// fields. Each line then starts with its row index and shows empty values as the
			// EmptyData placeholder.
			Data headerData = this[ 0 ];

			foreach( string _header in headerData.Fields )
			{
				tabString += string.Format( "\t{0}", _header );
			}

			for( int dataIndex = 0; dataIndex < this.Count; dataIndex++ )
			{
				Data data_one = this[ dataIndex ];
				string lineString = dataIndex.ToString();

				foreach( string data in data_one)
				{
					string _data = data;
					if( string.IsNullOrEmpty( _data ) )
						_data = Separator.EmptyData;

					lineString += string.Format( "\t{0}", _data );
				}

				tabString += string.Format( "\n{0}", lineString );
			}

			return tabString;
		}

		private Data _get_Data( string _key )
		{
			foreach( Data _data in this )
			{
				if( _data.get_Key() == _key )
					return _data;
			}

			return null;
		}

	}
}
