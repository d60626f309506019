/*
 * Defines the combo data. A Condition is tested against a key-value cluster, a Combo is an ordered
 * list of steps loaded from one sheet, and a ComboSet holds one Combo per sheet of a workbook.
 * Conditions round-trip through Separator-wrapped strings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZENRIVAN.SSIO;

namespace ZENRIVAN.CharacterCombo
{
	public class Condition
	{
		// constant...
		public const string		orValue_Separator					=	"~";

		// Builtin Command...
		// "~Same~key1~key2~wrapType1~wrapType2"

		// properties...
		public	int				Key;
		/// <summary>
		/// Seconds a step must have run before this condition is tested as a keep condition.
		/// </summary>
		public	float			time								=	0f;
		public	bool			isInvers							=	false;
		public	string			KeyString							=	string.Empty;
		public	string			Value								=	string.Empty;

		public	Condition()
			: base()
		{
		}

		public	Condition( string	_data )
			: this()
		{
			from_String( _data );
		}

		public	void			get_Key()
		{
			Key		=	ZENRIVAN.KeyReg.Manager.keyReg( KeyString );
		}

		public bool		checkCondition( ZENRIVAN.KeyValue.Cluster _cluster )
		{
			bool		isBuildin		=	false;
			bool		ret				=	isBuiltinCommand( _cluster, out isBuildin );

			if( ! isBuildin )
				ret						=	checkCondition_real( _cluster );

			// isInvers flips the result of both the built-in check and the plain check.
			if( isInvers )																	ret		=	! ret;

			return		ret;
		}

		private bool	checkCondition_real( ZENRIVAN.KeyValue.Cluster	_cluster )
		{
			KeyValue.KeyValue		kv					=	_cluster.get_keyValue( Key );
			// Value lists alternatives split by "~". The condition holds if any nonempty
			// alternative is found in the key's data, so "a~b" matches a or b.
			string[]				orSeach				=	Value.Split(new string[]{ orValue_Separator }, StringSplitOptions.None );
			foreach( string		head in orSeach )
			{
				if( ! string.IsNullOrEmpty( head ) && kv.SearchData_string( head, true ) )		return	true;
			}

			return	false;
		}

		private bool	isBuiltinCommand( ZENRIVAN.KeyValue.Cluster _cluster, out bool isBuiltin )
		{
			isBuiltin			=	false;
			if( KeyString == "~Same" )
			{
				isBuiltin		=	true;
				return	BuiltIn__Same( _cluster );
			}
			return	false;
		}

		/// <summary>
		/// Builts the in__Same.
		/// </summary>
		/// <returns><c>true</c>, if in__ same was buileded, <c>false</c> otherwise.</returns>
		/// <param name="_cluster">_cluster.</param>
		/// <description>
		/// 	-> key1 의 value값과  key2 에 value값이 같나?
		/// </description>
		/// <argument name="_data">  "~Same~key1~key2~wrapTypeHead~wrapTypeTail" </argument>
		private bool	BuiltIn__Same( ZENRIVAN.KeyValue.Cluster _cluster )
		{
			// Value needs at least four "~"-separated parts: key1, key2, head and tail. The check
			// is true when key1's first value equals head + key2's first value + tail. For
			// example, key2 "run" with "[" and "]" needs key1 to be "[run]".
			string[]		_sep		=	Value.Split(new string[]{ orValue_Separator }, StringSplitOptions.None );
			int				key1NO		=	KeyReg.Manager.keyReg( _sep[ 0 ] );
			int				key2NO		=	KeyReg.Manager.keyReg( _sep[ 1 ] );

			KeyValue.KeyValue		key1Value		=	_cluster.get_keyValue( key1NO );
			KeyValue.KeyValue		key2Value		=	_cluster.get_keyValue( key2NO );

			string			key1String		=	key1Value.ref_data<string>()[ 0 ];
			string			key2String		=	key2Value.ref_data<string>()[ 0 ];

			string			wrapKey1andKey2TempValue		=	string.Format( "{0}{1}{2}", _sep[ 2 ], key2String, _sep[ 3 ] );
			if( wrapKey1andKey2TempValue == key1String )		return	true;

			return	false;
		}

		public void from_String( string _data )
		{
			KeyString					=	Separator.Variable_unWrapper( _data, "KeyString" );
			Value						=	Separator.Variable_unWrapper( _data, "Value" );
			// A failed TryParse writes 0 or false.
			float.TryParse( Separator.Variable_unWrapper( _data, "time" ),
							out time );
			bool.TryParse( Separator.Variable_unWrapper( _data, "isInvers" ), out isInvers );
		}

		public string to_String()
		{
			string			_ret		=	string.Empty;

			_ret					=	Separator.Variable_Wrapper( "KeyString", KeyString );
			_ret					+=	"|";
			_ret					+=	Separator.Variable_Wrapper( "Value", Value );
			_ret					+=	"|";
			_ret					+=	Separator.Variable_Wrapper( "time", time.ToString() );
			_ret					+=	"|";
			_ret					+=	Separator.Variable_Wrapper( "isInvers", isInvers.ToString() );

			return	_ret;
		}
	}

	public class Combo : System.Collections.Generic.List<OneCombo>
	{
		public	string		comboName		=	string.Empty;

		public Combo()
			: base()
		{

		}

		public Combo( SSIO.Sheet _sheet )
			: this()
		{
			Load( _sheet );
		}

		public	void		Load( SSIO.Sheet _sheet )
		{
			comboName		=	_sheet.Name;
			
			// One step per row of the sheet, in row order.
			foreach( SSIO.Data loop in _sheet)
			{
				OneCombo			_elem		=	new OneCombo( loop );
				Add( _elem );
			}
		}
	}

	public class ComboSet : System.Collections.Generic.List<Combo>
	{
		public	ComboSet()
			: base()
		{

		}

		public	ComboSet( WorkBook	_workBook )
			: this()
		{
			LoadData( _workBook );
		}

		public ComboSet get_Clone()
		{
			ComboSet		_copy		=	new ComboSet();
			// Shallow copy: a new list holding the same Combo objects.
			_copy.AddRange( this );

			return			_copy;
		}

		public void LoadData( WorkBook _workBook )
		{
			// One Combo per sheet, in workbook order.
			foreach( Sheet loop in _workBook )
			{
				Combo		_elem		=	new Combo( loop );
				Add( _elem );
			}
		}
	}
}
