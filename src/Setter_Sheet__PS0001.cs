/*
 * Builds a Sheet from the Setter_Data components under this object, ordered by the number at the
 * start of each object's name. Name and TypeName are taken from this component's fields.
 * get_TabString and Print_tabString_to_Console render the result as tab-separated text for
 * checking.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// It must be used by Linker_Setter_SSIO__PS0001 component.
/// 
/// All children name must starts with priority number. ex. '1.This'.
/// </summary>
public class Setter_Sheet__PS0001 : MonoBehaviour
{
	public Linker_Setter_SSIO__PS0001 Linker;
	public string SheetName = string.Empty;
	public string typeName = string.Empty;


	public void Print_tabString_to_Console()
	{
		Debug.Log( get_TabString() );
	}

	public string get_TabString()
	{
		ZENRIVAN.SSIO.Sheet my_Sheet = createSheet.EntryPoint( this );
		return my_Sheet.to_tabString();
	}


	public class createSheet
	{
		public static ZENRIVAN.SSIO.Sheet EntryPoint( Setter_Sheet__PS0001 my )
		{
			ZENRIVAN.SSIO.Sheet my_Sheet = new ZENRIVAN.SSIO.Sheet();

			Setter_Data__PS0001[] Datas = SortData( my );

			ZENRIVAN.SSIO.Data[] data = get_datas( Datas );
			my_Sheet.AddRange( data );
			my_Sheet.Name = my.SheetName;
			my_Sheet.TypeName = my.typeName;

			return my_Sheet;
		}

		public static Setter_Data__PS0001[] SortData( Setter_Sheet__PS0001 my )
		{
			// GetComponentsInChildren also returns components on this object itself and, by
			// default, skips inactive objects.
			Setter_Data__PS0001[] Datas = my.GetComponentsInChildren<Setter_Data__PS0001>();
			List<Setter_Data__PS0001> tempDatas = new List<Setter_Data__PS0001>( Datas );

			// Sorting
			List<Setter_Data__PS0001> SortedDatas = new List<Setter_Data__PS0001>();
			while( tempDatas.Count != 0 )
			{
				Setter_Data__PS0001 MinData = null;
				int MinIndex = -1;

				// Each pass picks one entry with the lowest number, keeping the earliest on ties
				// because only a strictly smaller number wins. An unnumbered minimum is replaced
				// by whatever comes next. Example: "2.Shield", "1.Sword", "Note" sort to Sword,
				// Shield, Note.
				foreach( Setter_Data__PS0001 Data in tempDatas )
				{
					int tempindex = get_Index( Data.name );
					if( MinData == null )
					{
						MinData = Data;
						MinIndex = tempindex;
					}
					else
					{
						if( MinIndex == -1 )
						{
							MinData = Data;
							MinIndex = tempindex;
							continue;
						}
						else
						{
							if( tempindex == -1 )
								continue;

							if( tempindex < MinIndex )
							{
								MinData = Data;
								MinIndex = tempindex;
							}
							else
							{
								continue;
							}
						}
					}
				}

				SortedDatas.Add( MinData );
				tempDatas.Remove( MinData );
			}

			return SortedDatas.ToArray();
		}

		public static void Print_List( Setter_Data__PS0001[] _datas )
		{
			string debug = string.Empty;

			foreach( Setter_Data__PS0001 data in _datas )
			{
				if( debug.Length > 0 )
				{
					debug += "\n";
				}
				debug += data;
			}

			Debug.Log( debug );
		}

		public static int get_Index( string _name )
		{
			// "12.Potion" gives 12 and "Potion" gives -1. A prefix of "-1" cannot be told apart
			// from no number, and int.TryParse accepts leading spaces.
			string[] names = _name.Split( new string[] { "." }, System.StringSplitOptions.None );
			int index = -1;
			bool isConted = int.TryParse( names[ 0 ], out index );

			if( !isConted )
				index = -1;

			return index;
		}	

		public static ZENRIVAN.SSIO.Data[] get_datas( Setter_Data__PS0001[] _Datas )
		{
			List<ZENRIVAN.SSIO.Data> my_Datas = new List<ZENRIVAN.SSIO.Data>();

			foreach( Setter_Data__PS0001 my_Data in _Datas )
			{
				my_Datas.Add( my_Data.createData() );
			}

			return my_Datas.ToArray();
		}
	}
}
