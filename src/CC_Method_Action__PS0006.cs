/*
 * Plays the animation for one combo step through a CharacterAction__PS0004, and describes that
 * animation as a PlayData record that can be read from and written to a string. The combo driver
 * calls Play when a step starts, then polls isComplete to learn when the action has stopped.
 */
using UnityEngine;
using System;
using ZENRIVAN;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public class CC_Method_Action__PS0006 : CC_Method__PS0006
{
	public CharacterAction__PS0004		action;

	/// <summary>
	/// Clip of the last animation actually started. Play skips the step when it sets
	/// noPlay_same_Anim and its clip matches this one.
	/// </summary>
	string				latelyAnimClip	=	string.Empty;


	public class PlayData
	{
		public	string		ClipName				=	string.Empty;
		public	float		Speed					=	1f;
		public	float		StartCut				=	0f;
		public	float		EndCut					=	-1f;
		public	WrapMode	wrapMode				=	WrapMode.ClampForever;

		/// <summary>
		/// When true, the driver's Clear keeps the running combo after the action stops instead of
		/// dropping it.
		/// </summary>
		public	bool		noClampForeverStop		= false;


		public PlayData()
			:	base()
		{

		}

		public PlayData( string _data )
			: base()
		{
			LoadData( _data );
		}

		public void		LoadData(	string	_data )
		{
			ClipName		=	Separator.Variable_unWrapper( _data, "ClipName" );
			// float.TryParse writes 0 when it fails, so a missing or unparsable Speed, StartCut or
			// EndCut becomes 0 rather than keeping its initializer. bool.TryParse below likewise
			// writes false.
			float.TryParse( Separator.Variable_unWrapper( _data, "Speed" ),
							out Speed );
			float.TryParse( Separator.Variable_unWrapper( _data, "StartCut" ),
							out StartCut );
			float.TryParse( Separator.Variable_unWrapper( _data, "EndCut" ),
							out EndCut );
			string		_wrapMode	=	Separator.Variable_unWrapper( _data, "wrapMode" );
			if( !string.IsNullOrEmpty( _wrapMode ) )
				wrapMode		=	(WrapMode)Enum.Parse(typeof(WrapMode), _wrapMode);
			bool.TryParse( Separator.Variable_unWrapper( _data, "noClampForeverStop" ),
				out noClampForeverStop );
		}

		public string	to_String()
		{
			string		_str		=	string.Empty;
			_str					+=	Separator.Variable_Wrapper( "ClipName", ClipName );
			_str					+=	"|" + Separator.Variable_Wrapper( "Speed", Speed.ToString() );
			_str					+=	"|" + Separator.Variable_Wrapper( "StartCut", StartCut.ToString() );
			_str					+=	"|" + Separator.Variable_Wrapper( "EndCut", EndCut.ToString() );
			_str					+=	"|" + Separator.Variable_Wrapper( "wrapMode", wrapMode.ToString() );
			_str					+=	"|" + Separator.Variable_Wrapper( "noClampForeverStop", noClampForeverStop.ToString() );
			
			return	_str;
		}
	}

	public CC_Method_Action__PS0006()
		: base()
	{

	}

	public override void	Play( string _Param, CharacterCombo.ComboSet  _comboSet, CharacterCombo.Combo _curCombo, int _Index )
	{
		CC_Method_Action__PS0006.PlayData	playData			=	_curCombo[ _Index ].actionData;

		// lately anim clip name is same?
		if( _curCombo[ _Index ].noPlay_same_Anim && latelyAnimClip == playData.ClipName )		return;

		action.PlayAction( playData.ClipName, playData.Speed, playData.StartCut, playData.EndCut, _curCombo[ _Index ].isTrackMover, playData.wrapMode );
		// Updated only after a real play, so a skipped repeat leaves the remembered clip as it
		// was.
		latelyAnimClip	=	playData.ClipName;
	}

	public override string	Method_Name()
	{
		return				"Action";
	}

	public bool		isComplete()
	{
		return	action.isStop();
	}
}
