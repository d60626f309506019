/*
 * One row of string values, with a parallel Fields list that names each value by position. Lookups
 * return the Error strings instead of throwing when a name is missing or an index is past the end.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZENRIVAN.SSIO
{
	public class Data : List<string>
	{
		public List<string> Fields = new List<string>();

		public class Error
		{
			public const string RangeOver = "#Error# Index Range Over";
			public const string NotFind_Key = "#Error# Not Find Key";
		}
		public class Consts
		{
			public const string kyeFieldName = "KEY_ID";
		}



		public string Header_tab_String()
		{
			string tabString = string.Empty;

			foreach (string key in Fields)
			{
				if (tabString.Length > 0)
				{
					tabString += "\t";
				}
				tabString += key;
			}

			return tabString;
		}

		public string value_tab_String()
		{
			string tabString = string.Empty;

			foreach (string data in this)
			{
				if (tabString.Length > 0)
				{
					tabString += "\t";
				}
				tabString += data;
			}

			return tabString;
		}

		public string get_Data(string _key)
		{
			int index = -1;

			for (int i = 0; i < Fields.Count; i++)
			{
				// The first field with a matching name wins. If Fields is longer than the values,
				// the indexer below throws.
				if (Fields [i] == _key)
				{
					index = i;
					break;
				}
			}

			if (index == -1)
				return Error.NotFind_Key;

			return this [index];
		}

		public string get_Data( int _index )
		{
			// A negative index passes this check and throws in the indexer.
			if( Count <= _index )
				return Error.RangeOver;

			return this[ _index ];
		}

		public string get_Key()
		{
			return get_Data( Consts.kyeFieldName );
		}
	}
}
