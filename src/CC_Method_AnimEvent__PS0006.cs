/*
 * Registers end events for the current step's animation clip on an ActionMethod__PS0010. The
 * driver runs it just before the Action component starts that clip.
 */
using UnityEngine;
using ZENRIVAN;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public class CC_Method_AnimEvent__PS0006 : CC_Method__PS0006
{
	public  ActionMethod__PS0010			aMethod;
	

	public CC_Method_AnimEvent__PS0006()
		: base()
	{

	}

	public override void	Play( string _Param, CharacterCombo.ComboSet  _comboSet, CharacterCombo.Combo _curCombo, int _Index )
	{
		CC_Method_Action__PS0006.PlayData	playData			=	_curCombo[ _Index ].actionData;
		aMethod.regEndEvents		(	playData.ClipName	);
	}

	public override string	Method_Name()
	{
		return				"AnimEvent";
	}
}
