/*
 * Times the wait before the next combo step may start. The driver calls Play when a step begins
 * and polls isComplete.
 */
using UnityEngine;
using ZENRIVAN;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public class CC_Method_Waiter__PS0006 : CC_Method__PS0006
{
	public float			RunTime						=	0f;
	public float			WaitTime;


	public CC_Method_Waiter__PS0006 ()
		: base()
	{
	}

	public override void Play (string _Param, CharacterCombo.ComboSet _comboSet, CharacterCombo.Combo _curCombo, int _Index)
	{
		// Uses the shortest waitTime at this step across all combos still in the set. For example,
		// waits of 0.5 and 0.3 give 0.3.
		float		_waitTime		=	_curCombo[ _Index ].waitTime;

		foreach( CharacterCombo.Combo		combo in _comboSet )
		{
			CharacterCombo.OneCombo		curOneCombo		=	combo[ _Index ];
			if( curOneCombo.waitTime < _waitTime )			_waitTime		=	curOneCombo.waitTime;
		}

		WaitTime			=	_waitTime;
		RunTime				=	0f;
	}

	public override string Method_Name ()
	{
		return "Waiter";
	}

	private void	Update()
	{
		TimeRun ();
	}

	private void	TimeRun()
	{
		RunTime				+=	Time.deltaTime;
	}

	public bool		isComplete()
	{
		// WaitTime starts at 0, so this reports complete before any Play.
		if( RunTime >= WaitTime )							return	true;
		else												return	false;
	}
}
