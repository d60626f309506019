/*
 * Starts or ends track-driven character movement for each combo step and applies the step's axis
 * locks and gravity setting. Play sets the locks, then either starts TrackMoverPlayer__PS0007 on
 * the step's clip or ends its animation. Last, it sets gravity on CharacterPhysics__PS0007.
 */
using UnityEngine;
using ZENRIVAN;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public class CC_Method_TrackMover__PS0006 : CC_Method__PS0006
{
	public	TrackMoverPlayer__PS0007		tmPalyer;
	public	CharacterAction__PS0004			cAction;

	public	CharacterPhysics__PS0007		cPhy;

	/// <summary>
	/// Kept apart from the Action component's own record, so the two components skip repeats
	/// independently.
	/// </summary>
	string				latelyAnimClip				=	string.Empty;


	private class	_Play
	{
		/// <summary>
		/// A step without isTrackMover ends any running track animation instead of leaving it
		/// active.
		/// </summary>
		public	static	void	EntryPoint( CC_Method_TrackMover__PS0006 _mTrackMover, CharacterCombo.OneCombo _curOneCombo )
		{
			if( _curOneCombo.isTrackMover )							Start( _mTrackMover, _curOneCombo );
			else													_mTrackMover.tmPalyer.End_Anim();
		}

		public	static	void	Start( CC_Method_TrackMover__PS0006 _mTrackMover, CharacterCombo.OneCombo _curOneCombo )
		{
			_mTrackMover.tmPalyer.CharMovePlay( _mTrackMover.cAction, _curOneCombo.actionData.ClipName, _curOneCombo.adjustHeight );
		}
	}

	public CC_Method_TrackMover__PS0006()
		: base()
	{

	}

	public override void	Play( string _Param, CharacterCombo.ComboSet  _comboSet, CharacterCombo.Combo _curCombo, int _Index )
	{
		CC_Method_Action__PS0006.PlayData	playData			=	_curCombo[ _Index ].actionData;
		// Locks are applied before the repeat check, so they change even when the same clip is
		// skipped.
		tmPalyer.Lock_xMove							=	_curCombo[ _Index ].Lock_xMove;
		tmPalyer.Lock_zMove							=	_curCombo[ _Index ].Lock_zMove;

		// same animClip check...
		if( _curCombo[ _Index ].noPlay_same_Anim && latelyAnimClip == playData.ClipName )		return;

		// order(process)
		_Play.EntryPoint( this, _curCombo[ _Index ] );
		// Gravity is set only when the step actually plays. A skipped repeat keeps the previous
		// setting.
		cPhy.isGravity								=	! _curCombo[ _Index ].noGravity;

		latelyAnimClip				=	playData.ClipName;
	}

	public override string	Method_Name()
	{
		return				"TrackMover";
	}

	private void	Awake()
	{
	}

	private void	Check_Comp()
	{
		if( tmPalyer == null )					Debug.LogError( string.Format( "no set tmPlayer under '{0}' gameObject '{1}' Comp", name, typeof( CC_Method_TrackMover__PS0006 ) ) );
		if( cAction == null )					Debug.LogError( string.Format( "no set cAction under '{0}' gameObject '{1}' Comp", name, typeof( CC_Method_TrackMover__PS0006 ) ) );
		if( cPhy == null )						Debug.LogError( string.Format( "no set cPhy under '{0}' gameObject '{1}' Comp", name, typeof( CC_Method_TrackMover__PS0006 ) ) );
	}
}
