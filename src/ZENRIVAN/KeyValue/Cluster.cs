/*
 * Keeps a list of KeyValue entries, each identified by the int id that Manager.keyReg gives its
 * keyString. Entries come in one at a time or from a WorkBook, where every Data row of every sheet
 * is turned into a KeyValue by a Setter. The data accessors find an entry by id with a linear
 * search. When no entry has that id, they return false or an empty array, or do nothing. The debug
 * methods format each entry as id, key string and values, for logging or for drawing with
 * GUI.Label.
 */
using System.Collections.Generic;
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.SSIO;
using ZENRIVAN.KeyReg;

namespace ZENRIVAN.KeyValue
{
	public class Cluster
	{
		public string Name = string.Empty;
		List<KeyValue> keyValueList = new List<KeyValue>();


		public void Add( WorkBook _workBook )
		{
			_Add.EntryPoint( this, _workBook );
		}

		public void Add( KeyValue _keyValue )
		{
			// The id is written into the entry even when the entry is then discarded. A later
			// entry with an already stored key string is ignored, so the first one stays.
			_keyValue.key = Manager.keyReg( _keyValue.keyString );
			KeyValue kv = get_keyValue( _keyValue.key );
			if( kv != null )
				return;

			keyValueList.Add( _keyValue );
		}

		public KeyValue get_keyValue( int _key  )
		{
			foreach (KeyValue kv in keyValueList)
			{
				if( kv.key == _key )
				{
					return kv;
				}
			}
			return null;
		}

		public bool SearchData<T> (int _key, T _data, bool _isRef)
		{
			KeyValue kv = get_keyValue (_key);
			if (kv == null)
				return false;

			return kv.SearchData<T> (_data, _isRef);
		}

		public void Set_data(int _key, object _obj)
		{
			KeyValue kv = get_keyValue (_key);
			if (kv == null)
				return;

			kv.Set_data (_obj);
		}

		public T[] ref_data<T>(int _key)
		{
			KeyValue kv = get_keyValue( _key );
			if( kv == null )
				return new T[0];

			return kv.ref_data<T>();
		}

		public T[] get_data<T>( int _key )
		{
			KeyValue kv = get_keyValue( _key );
			if( kv == null )
				return new T[0];

			return kv.get_data<T>();
		}

		public T[] safe_ref_data<T>( int _key, T _null )
		{
			KeyValue kv = get_keyValue( _key );
			if( kv == null )
				return new T[0];

			return kv.safe_ref_data<T>( _null );
		}

		public T[] safe_get_data<T>( int _key, T _null )
		{
			KeyValue kv = get_keyValue( _key );
			if( kv == null )
				return new T[0];

			return kv.safe_get_data<T>( _null );
		}

		public void ClearData(int _key)
		{
			KeyValue kv = get_keyValue( _key );
			if( kv == null )
				return;

			kv.ClearData();
		}

		public string get_debugString()
		{
			string debugString =
				string.Format( "Key Value Cluster Name : {0}\n", Name );

			foreach( KeyValue keyValue in keyValueList )
			{
				debugString += "\n" + keyInfor( keyValue );
			}

			return debugString;
		}

		public void debugString_toScreen( float _baseHeight )
		{
			GUI.Label( new Rect( 0, _baseHeight, Screen.width, Screen.height ), get_debugString() );
		}

		public void debugString_toScreen(float _baseHeight, int Column)
		{
			string[] infors = get_debugStringArray();
			List<string> dePiece = new List<string> ();
			for (int div = 0; div < Column; div++)
				dePiece.Add (string.Empty);

			for (int i = 0; i < infors.Length; i++)
			{
				// Entries are dealt round-robin: five entries in two columns put entries 0, 2 and
				// 4 in column 0 and entries 1 and 3 in column 1. With a Column of 0 and any
				// entries, i % Column throws.
				if( dePiece[i%Column].Length > 0 )
					dePiece[i%Column] += "\n";
				dePiece[i%Column] += infors[i];
			}

			for (int c = 0; c < Column; c++)
			{
				// This is integer division: a 1001-pixel-wide screen with 2 columns puts column 1
				// at x = 500.
				float gap = (Screen.width/Column)*c;
				string text = dePiece[c%Column];
				text = string.Format("kv #{0}\n\n{1}", c, text);
				GUI.Label(new Rect(gap, _baseHeight, Screen.width, Screen.height),text);
			}
		}

		public string[] get_debugStringArray()
		{
			List<string> rt = new List<string>();

			foreach (KeyValue keyValue in keyValueList)
			{
				rt.Add (keyInfor (keyValue));
			}

			return rt.ToArray ();
		}

		private string keyInfor(KeyValue _keyValue)
		{
			// Example output: "10000. HP\t[5, 3]", or "[No Data]" when the entry holds no values.
			string text = string.Format( "{0}. {1}", _keyValue.key, _keyValue.keyString );

			string valueString = string.Empty;
			if( _keyValue.Values.Count == 0 )
				valueString = "No Data";
			foreach (object _obj in _keyValue.Values)
			{
				if( valueString.Length > 0 )
					valueString += ", ";
				valueString += string.Format( "{0}", _obj );
			}
			text += string.Format( "\t[{0}]", valueString );

			return text;
		}		


		private class _Add
		{
			public static void EntryPoint( Cluster _cluster, WorkBook _workBook )
			{
				foreach( Sheet sheet in _workBook )
				{
					OneSheet( _cluster, sheet );
				}
			}

			public static void OneSheet( Cluster _cluster, Sheet _sheet )
			{
				foreach( ZENRIVAN.SSIO.Data data in _sheet )
				{
					OneData( _cluster, data );
				}
			}

			public static void OneData( Cluster _cluster, ZENRIVAN.SSIO.Data _data )
			{
				Setter setter = new Setter( _data );
				_cluster.Add( setter.get_KeyValue() );
			}
		}
	}
}
