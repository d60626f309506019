/*
 * Hands out integer ids for string keys, kept in a dictionary shared through Global_Value. A key
 * seen for the first time gets the next number from 10000 upward, and later requests return the
 * same number. keyReg(Type) applies this to each public field marked with MarkerAttribute, writing
 * the id of the field's name into the field. keyList_to_Screen draws every registered key with its
 * id.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace ZENRIVAN.KeyReg
{
	public class Manager
	{
		private class consts
		{
			public const string GlobalKey = "KeyReg#Global Keys#";
		}

		static Global_Value<Dictionary<string, int>> Register
		 = new Global_Value<Dictionary<string, int>>
		(false, consts.GlobalKey, new Dictionary<string, int>());


		public static void keyReg( Type _type )
		{
			_keyReg.EntryPoint( _type );
		}

		public static int keyReg( string _key )
		{
			return _keyReg.EntryPoint( _key );
		}

		public static void keyList_to_Screen()
		{
			_keyList_to_Screen.EntryPoint();
		}


		private class _keyReg
		{
			/// <summary>
			/// Ids start at 10000 so that 0, which checkKey returns for an unknown key, never names
			/// a real key. Each read of nextKey uses up one number.
			/// </summary>
			static int h_nextKey = 10000;
			static public int nextKey
			{
				get{;return h_nextKey++;}
			}

			public static void EntryPoint( Type _type )
			{
				FieldInfo[] _fis = get_MarkerField( _type );
				put_keyValues( _fis );
			}

			public static int EntryPoint( string _key )
			{
				// Example: "HP" then "MP" get 10000 and 10001, and asking for "HP" again returns
				// 10000.
				int key = checkKey( _key );
				if( key == 0 )
				{
					key = RegKey( _key );
				}
				return key;
			}

			private static FieldInfo[] get_MarkerField( Type _type )
			{
				FieldInfo[] type_fis = _type.GetFields();
				List<FieldInfo> fis = new List<FieldInfo>();

				foreach (FieldInfo fi in type_fis)
				{
					object[] atts = fi.GetCustomAttributes( typeof( MarkerAttribute ), false );
					if( atts.Length == 0 )
						continue;

					fis.Add( fi );
				}

				return fis.ToArray();
			}

			private static void put_keyValues( FieldInfo[] _fis )
			{
				foreach( FieldInfo fi in _fis )
				{
					int keyValue = checkKey( fi.Name );
					if( keyValue == 0 )
					{
						keyValue = RegKey( fi.Name );
					}
					// SetValue with a null target works only for static fields, and the field must
					// accept an int.
					fi.SetValue( null, keyValue );
				}
			}

			private static int checkKey( string _keyString )
			{
				Dictionary<string, int> keysDic = Register.Data;
				if( keysDic.ContainsKey( _keyString ) == false )
					return 0;

				return keysDic[ _keyString ];
			}
			private static int RegKey( string _keyString )
			{
				Dictionary<string, int> keysDic = Register.Data;
				int key = nextKey;
				keysDic.Add( _keyString, key );

				return key;
			}
		}

		private class _keyList_to_Screen
		{
			public static void EntryPoint()
			{
				string[] KeyList = get_KeyList();
				string debugString = get_debugString( KeyList );
				to_Screen( debugString );
			}

			private static string[] get_KeyList()
			{
				List<string> _keyList = new List<string>();
				Dictionary<string, int> keyDic = Register.Data;
				foreach( string _key in keyDic.Keys )
				{
					_keyList.Add( _key );
				}
				return _keyList.ToArray();
			}

			private static string get_debugString( string[] Keys )
			{
				Dictionary<string, int> keyDic = Register.Data;
				string debugString = "Key Register List --\n";
				foreach( string key in Keys )
				{
					debugString += string.Format( "\n{0}. {1}", keyDic[ key ], key);
				}
				return debugString;
			}

			private static void to_Screen( string _debugString )
			{
				// GUI.Label draws only when called during OnGUI.
				GUI.Label( new Rect( 0, 0, Screen.width, Screen.height ), _debugString );
			}
		}
	}

	public class MarkerAttribute : Attribute
	{

	}
}
