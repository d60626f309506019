/*
 * Drives a character's combos once per frame from data loaded out of linked workbooks. Awake
 * builds a key-value cluster and the normal and negative combo sets, then registers the step
 * components on this GameObject. Each Update, _ComboMethods.EntryPoint drops expired combos and
 * ends a set whose action has finished. It lets a matching negative combo take over, or starts a
 * fresh set when none runs. It then waits for the Waiter, picks the next step whose conditions
 * hold, writes that step's start marks to the cluster and runs the components. End marks are
 * written when a step is left.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.SSIO;
using CharacterCombo = ZENRIVAN.CharacterCombo;
using KeyValue = ZENRIVAN.KeyValue;
using KeyReg = ZENRIVAN.KeyReg;

public class CharacterCombo__PS0006 : MonoBehaviour
{
	/// <summary>
	/// A marking whose Value equals this string clears its key instead of setting it.
	/// Check_requiredValue expects exactly one character.
	/// </summary>
	public	string	ClearKeyWord	=	"~"; // set can be NullRef!

	#region __Cache
	public	CharacterAction__PS0004			cAction;
	public	ActionMethod__PS0010			aMethod;

	public	Linker_SSIO__PS0001				comboLinker;
	public	Linker_SSIO__PS0001				negativeComboLinker;
	public	Linker_SSIO__PS0001				kvLinker;
	public		KeyValue.Cluster			kvCluster;

	public		CharacterCombo.ComboSet		Combo_Origin;
	public		CharacterCombo.ComboSet		negativeCombo_Origin;


	/// <summary>
	/// EntryPoint does nothing unless this key's first value is exactly "False"; stop and resume
	/// toggle it.
	/// </summary>
	[KeyReg.Marker]
	public	static	readonly	int			key__comboStop;


	private	_ComboMethods			ComboMethods;
	private _method					method;
	#endregion


	/// <summary>
	/// Passes this type to KeyReg.Manager.keyReg once, before any instance exists. key__comboStop,
	/// marked with KeyReg.Marker, is the key used by stop, resume and EntryPoint.
	/// </summary>
	static CharacterCombo__PS0006()
	{
		ZENRIVAN.KeyReg.Manager.keyReg( typeof( CharacterCombo__PS0006 ) );
	}


	// instance's property
	public	CharacterCombo.OneCombo			PlayCombo
	{
		// Step at Index in the first remaining combo; null when nothing runs, no step has played
		// yet or Index is past that combo's end.
		get
		{
			if( ComboMethods == null )										return null;
			if( ComboMethods.CurData == null )								return null;
			if( ComboMethods.CurData.comboSet == null )						return null;
			if( ComboMethods.CurData.comboSet.Count == 0 )					return null;
			if( ComboMethods.CurData.Index < 0 )							return null;
			if( ComboMethods.CurData.comboSet[0].Count <= ComboMethods.CurData.Index )	return null;

			return ComboMethods.CurData.comboSet[0][ComboMethods.CurData.Index];
		}
	}


	// inner class
	private class	_curData
	{
		public			CharacterCombo.ComboSet			comboSet;
		public			KeyValue.Cluster				kvCluster;	// not regit..now

		/// <summary>
		/// -1 means no step has played yet. Otherwise it is the step now running, at the same
		/// position in every combo of comboSet.
		/// </summary>
		public int		Index				=	-1;
		/// <summary>
		/// Last Index whose end marks were written. EndMarking compares it with Index so the marks
		/// are written once per step.
		/// </summary>
		public	int		EndMarkingIndex		=	-1;
		/// <summary>
		/// Seconds since the current step started; CheckNextCombo resets it.
		/// </summary>
		public	float	runTime				=	0f;


		public _curData( CharacterCombo.ComboSet _orgSet )
		{
			// Shallow clone, so removing combos here never changes Combo_Origin or
			// negativeCombo_Origin.
			comboSet	=	_orgSet.get_Clone();
		}
	}

	// inner class
	private class	_method
	{
		public Dictionary<Type, CC_Method__PS0006>
						methods					=	new Dictionary<Type, CC_Method__PS0006>();


		public _method()
		{

		}

		public void		reg_in_AllChild( CharacterCombo__PS0006 _combo )
		{
			// Only components on this GameObject are found. Dictionary.Add throws when two
			// components share a type.
			CC_Method__PS0006[]		allMethod	=	_combo.GetComponents<CC_Method__PS0006>();
			foreach( CC_Method__PS0006		method in allMethod )
			{
				reg( method );
			}
		}

		public void		reg( CC_Method__PS0006 __method )
		{
			methods.Add( __method.GetType(), __method );
		}

		public void		Run( Type _methodType, string _Param, CharacterCombo.ComboSet cd, CharacterCombo.Combo _curCombo, int comboIndex )
		{
			// A type with no registered component is skipped; get_Method returns null for it.
			if( ! methods.ContainsKey( _methodType ) )					return;

			methods[ _methodType ].Play( _Param, cd, _curCombo, comboIndex );
		}

		public CC_Method__PS0006	get_Method( Type _methodType )
		{
			if( ! methods.ContainsKey( _methodType ) )					return null;

			return methods[ _methodType ];
		}
	}

	
	private class	_ComboMethods
	{
		private	CharacterCombo.ComboSet			Combo_Origin;
		private	CharacterCombo.ComboSet			negativeCombo_Origin;
		private	KeyValue.Cluster				kvCluster;
		public	_method							Method;
		public	_curData						CurData_real;

		private	string							CleareKeyWord	=	string.Empty;


		public	_ComboMethods( CharacterCombo.ComboSet _combo_Origin, CharacterCombo.ComboSet _negativeCombo_Origin, KeyValue.Cluster _kvCluster, string _CleareKeyWord, _method __Method )
		{
			Combo_Origin			=	_combo_Origin;
			negativeCombo_Origin	=	_negativeCombo_Origin;
			kvCluster				=	_kvCluster;
			CleareKeyWord			=	_CleareKeyWord;
			Method					=	__Method;
		}

		public	_curData		CurData
		{
			get
			{
				return CurData_real;
			}
			set
			{
				// Replacing or clearing the data first writes the outgoing step's end marks.
				EndMarking();
				CurData_real				=	value;
			}
		}

		// USE... this method is entry point when is control like combo
		public void		EntryPoint()
		{
			// false.ToString() is "False"; any other value in the stop key halts the whole update.
			if( kvCluster.ref_data<string>( key__comboStop )[0] != false.ToString() )			return;
			if( CurData != null )	CurData.runTime		+=	Time.deltaTime;

			// The order matters. Expired combos are dropped first. Then a finished action may end
			// the set, and a matching negative combo may replace it. Init starts a fresh set only
			// if none is left.
			FallBehind_for_LifeTime();

			// keep condition check
			if( Check_Keep_Condition() )										return;

			// CurData NULL Check
			Clear();

			// negative combo check
			Check_Negative_Conditon();

			// CurData NULL Check
			Init();

			// waitTime Check
			if( ! dueTime() )													return;

			// NextCombo search
			CharacterCombo.Combo		nextCombo		=	CheckNextCombo();
			// Index advances only when a step was found, so a frame with no match keeps waiting at
			// the current step.
			if( nextCombo != null )	CurData.Index ++;

			// setting kvCluster
			Marking_kvCluster( nextCombo );

			// method Play
			RunMethod( nextCombo );
		}

		private void	FallBehind_for_LifeTime()
		{
			if( CurData == null )											return;
			if( CurData.Index == -1 )										return;

			// Walking backwards lets RemoveAt drop entries without skipping the next one. A
			// negative fallBehind_Time never expires.
			for( int index = CurData.comboSet.Count - 1; index > -1; index -- )
			{
				CharacterCombo.Combo		 loop		=	CurData.comboSet[ index ];
				CharacterCombo.OneCombo		 loopCombo	=	loop[ CurData.Index ];

				if( loopCombo.fallBehind_Time < 0f )							continue;
				if( loopCombo.fallBehind_Time < CurData.runTime )
				{
					EndMarking_for_OneCombo( loopCombo );// this is not CurData.EndMarking!
					CurData.comboSet.RemoveAt( index );
				}
			}
			// When every combo has expired, the setter's EndMarking finds an empty set and writes
			// no marks.
			if( CurData.comboSet.Count == 0 )
				CurData			=	null;
		}

		private void	Check_Negative_Conditon()
		{
			for( int comboIndex = 0; comboIndex < negativeCombo_Origin.Count; comboIndex ++ )
			{
				bool							allTrue			=	true;
				// Only the first step of each negative combo is tested. The first combo whose
				// conditions all hold replaces the running data with the whole negative set at
				// Index -1.
				CharacterCombo.OneCombo			curCombo		=	negativeCombo_Origin[ comboIndex ][ 0 ];
				foreach( CharacterCombo.Condition		cond in curCombo.PositiveConditions )
				{
					if( ! cond.checkCondition( kvCluster ) )	allTrue	=	false;
				}
				if( allTrue )
				{
					CurData						=	new _curData( negativeCombo_Origin );
					break;
				}
			}
		}

		private void	Marking_kvCluster( CharacterCombo.Combo _nextCombo )
		{
			if( _nextCombo == null )										return;

			foreach( CharacterCombo.Combo		loop in CurData.comboSet )
			{
				CharacterCombo.OneCombo			loopOneCombo		=	loop[ CurData.Index ];
				// An onlyOneCombo step writes its start marks only once the set has narrowed to a
				// single combo.
				if( loopOneCombo.onlyOneCombo && CurData.comboSet.Count != 1 )	continue;

				foreach( CharacterCombo.Condition	marking in loopOneCombo.StartMarkConditions )
				{
					if( marking.Value == CleareKeyWord )			kvCluster.ClearData( marking.Key );
					else											kvCluster.Set_data( marking.Key, marking.Value );
				}
			}
		}

		private bool	Check_Keep_Condition()
		{
			if( CurData == null )					return	false;
			if( CurData.Index < 0 )					return	false;

			for( int index = 0; index < CurData.comboSet.Count; index ++ )
			{
				CharacterCombo.Combo				curCombo		=	CurData.comboSet[ index ];
				CharacterCombo.OneCombo				oneCombo		=	curCombo[ CurData.Index ];

				foreach( CharacterCombo.Condition		cond in oneCombo.KeepConditions )
				{
					// A keep condition is checked only after its time has passed, and one failure
					// drops the running data. The method returns false on every path, so
					// EntryPoint never stops here.
					if( CurData.runTime < cond.time )				continue;

					if( ! cond.checkCondition( kvCluster ) )
					{
						CurData			=	null;	return	false;
					}
				}
			}

			return				false;
		}

		private void	Init()
		{
			if( CurData == null )											CurData	=	new _curData( Combo_Origin );
		}

		private bool	dueTime()
		{
			// The first step starts without waiting. Later steps wait for the registered Waiter
			// component, which must exist.
			if( CurData.Index < 0 )											return	true;

			CC_Method_Waiter__PS0006		method		=	(CC_Method_Waiter__PS0006)Method.get_Method( typeof( CC_Method_Waiter__PS0006 ) );
			return			method.isComplete();
		}

		//return::now nextCombos	/	null is end(clear)
		private CharacterCombo.Combo		CheckNextCombo()
		{
			int				nextIndex		=	CurData.Index + 1;
			CharacterCombo.Combo		nextCombo		=	null;
			// The first combo in set order whose next step has all PositiveConditions true is
			// chosen. Combos too short for that step are ignored.
			for( int comboIndex = 0; comboIndex < CurData.comboSet.Count; comboIndex ++ )
			{
				CharacterCombo.Combo				curCombo		=	CurData.comboSet[ comboIndex ];
				if( curCombo.Count <= nextIndex )											continue;

				CharacterCombo.OneCombo			curOneCombo		=	curCombo[ nextIndex ];

				bool				isAllTrue		=	true;
				foreach( CharacterCombo.Condition	loop in curOneCombo.PositiveConditions )
				{
					if( ! loop.checkCondition( kvCluster ) )
					{
						isAllTrue		=	false;
						break;
					}
				}
				if( isAllTrue )																{	nextCombo	=	curCombo;	break;	}
			}
			if( nextCombo == null )															return	null;

			// End marks of the step being left are written here, while Index and comboSet still
			// point at it.
			if( CurData.Index > -1 )														EndMarking();

			CharacterCombo.ComboSet		tmpSet			=	new CharacterCombo.ComboSet();
			string				kind			=	nextCombo[ nextIndex ].Kind;
			// With a Kind, other combos whose next step shares it stay in the set. For example,
			// from [A,B,C] with B chosen at kind atk, C at atk and A not, the set becomes [C,B].
			// The chosen combo goes last, so comboSet[0], read by PlayCombo and Clear, may be
			// another combo.
			if( ! string.IsNullOrEmpty( kind )
				&& ! nextCombo[ nextIndex ].onlyOneCombo )
			{
				CurData.comboSet.Remove( nextCombo );
				foreach( CharacterCombo.Combo loop in CurData.comboSet )
				{
					if( loop.Count <= nextIndex )									continue;

					CharacterCombo.OneCombo						curOneCombo		=	loop[ nextIndex ];
					if( curOneCombo.Kind == kind )			tmpSet.Add( loop );
				}
			}
			tmpSet.Add( nextCombo );

			CurData.comboSet			=	tmpSet;
			CurData.runTime				=	0f;

			return				nextCombo;
		}

		private void	RunMethod( CharacterCombo.Combo	_nextCombo)
		{
			if( _nextCombo == null )										return;

			CharacterCombo.OneCombo			oneCombo		=	_nextCombo[ CurData.Index ];

			// Components run in this fixed order. Each receives the narrowed set, which the Waiter
			// uses to take the shortest wait.
			Method.Run( typeof( CC_Method_Waiter__PS0006 ),	string.Empty, CurData.comboSet, _nextCombo, CurData.Index );
			Method.Run( typeof( CC_Method_AnimEvent__PS0006 ),string.Empty, CurData.comboSet, _nextCombo, CurData.Index );
			Method.Run( typeof( CC_Method_Action__PS0006 ), string.Empty, CurData.comboSet, _nextCombo, CurData.Index );
			Method.Run( typeof( CC_Method_Mover__PS0006 ),	string.Empty,	CurData.comboSet, _nextCombo, CurData.Index );
			Method.Run( typeof( CC_Method_Rotator__PS0006 ),string.Empty, CurData.comboSet, _nextCombo, CurData.Index );
			Method.Run( typeof( CC_Method_TrackMover__PS0006 ),string.Empty,	CurData.comboSet, _nextCombo, CurData.Index );
			Method.Run( typeof( CC_Method_Effect__PS0006 ), string.Empty, CurData.comboSet, _nextCombo, CurData.Index );
		}


		// for the Default Mothod..
		public void		Clear()
		{
			// A set that has played no step yet has no animation of its own to end.
			if( CurData == null || CurData.Index < 0 )			return;

			// Requires a registered Action component. When its action has stopped, the step's end
			// marks are written, and the data is dropped unless the first combo's step sets
			// noClampForeverStop.
			CC_Method_Action__PS0006		method			=	(CC_Method_Action__PS0006)Method.get_Method( typeof( CC_Method_Action__PS0006 ) );
			if( method.isComplete() )
			{
				EndMarking();
				if( ! CurData.comboSet[ 0 ][ CurData.Index ].actionData.noClampForeverStop )	CurData	=	null;
			}
		}

		public void		EndMarking()
		{
			if( CurData_real == null )										return;
			// Runs at most once per Index. EndMarkingIndex then advances by one, matching the
			// one-step advance of Index.
			if( CurData.Index == CurData.EndMarkingIndex )					return;

			foreach( CharacterCombo.Combo				cLoop in CurData.comboSet )
			{
				CharacterCombo.OneCombo			curOne		=	cLoop[ CurData.Index ];
				EndMarking_for_OneCombo( curOne );
			}
			CurData.EndMarkingIndex ++;
		}

		public void		EndMarking_for_OneCombo( CharacterCombo.OneCombo _oneCombo )
		{
			foreach( CharacterCombo.Condition		endMark in _oneCombo.EndMarkConditions )
			{
				// A Value equal to the clear keyword removes the key's data; any other value is
				// stored under the key.
				if( endMark.Value == CleareKeyWord )				kvCluster.ClearData( endMark.Key );
				else												kvCluster.Set_data( endMark.Key, endMark.Value );
			}
		}
	}

	public void resume()
	{
		kvCluster.Set_data( key__comboStop, false.ToString() );
	}

	public void stop()
	{
		kvCluster.Set_data( key__comboStop, true.ToString() );
	}

	public void	Awake()
	{
		// Setup runs only while kvCluster is null.
		if( kvCluster != null )								return;

		cAction.Init();
		aMethod.Init();

		// The cluster is built before InnerClass_Instance, which hands it and both combo sets to
		// _ComboMethods.
		create_KeyValue();
		Combo_Origin			=	new CharacterCombo.ComboSet( comboLinker.get_workBook() );
		negativeCombo_Origin	=	new CharacterCombo.ComboSet( negativeComboLinker.get_workBook() );

		InnerClass_Instance();
	}

	private void	create_KeyValue()
	{
		kvCluster				=	new ZENRIVAN.KeyValue.Cluster();
		kvCluster.Add( kvLinker.get_workBook() );

		// The stop key is added and set to "False" so EntryPoint runs from the first frame.
		ZENRIVAN.KeyValue.Late_KeyValue		stopKey		=	new ZENRIVAN.KeyValue.Late_KeyValue( "key__comboStop" );
		kvCluster.Add( stopKey );
		kvCluster.Set_data( key__comboStop, false.ToString() );
	}

	private void	InnerClass_Instance()
	{
		method				=	new _method();
		// Only components attached by the time Awake runs are registered; ones added later are
		// never picked up.
		method.reg_in_AllChild( this );

		ComboMethods		=	new _ComboMethods( Combo_Origin, negativeCombo_Origin, kvCluster, ClearKeyWord, method );
	}


#region   DEBUG
	private void	Check_requiredValue()
	{
		if( comboLinker == null )					Debug.LogError( string.Format( "{0}'s comboLinker is null",  name ) );
		if( negativeComboLinker == null )			Debug.LogError( string.Format( "{0}'s negativeComboLinker is null",  name ) );
		if( kvLinker == null )						Debug.LogError( string.Format( "{0}'s kvLinker is null",  name ) );
		if( cAction == null )						Debug.LogError( string.Format( "{0}'s cAction is null",  name ) );
		if( aMethod == null )						Debug.LogError( string.Format( "{0}'s aMethod is null",  name ) );
		
		if( string.IsNullOrEmpty( ClearKeyWord ) || ClearKeyWord.Length != 1 )	{ Debug.LogError( string.Format(@"'{0}’ 게임오브젝트 속 ‘{1}’ 컴포넌트의 클리어 키워드가 올바르지 않습니다.", name, typeof( CharacterCombo__PS0006 ) ) );	return; }
	}
#endregion



	private void		Update()
	{
		ComboMethods.EntryPoint();
	}
}
