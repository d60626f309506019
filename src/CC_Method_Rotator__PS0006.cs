/*
 * Sets the object's absolute world Euler angles to the step's RotatorAngle when the step's
 * isRotator flag is on. Otherwise the rotation is left unchanged.
 */
using UnityEngine;
using ZENRIVAN;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public class CC_Method_Rotator__PS0006 : CC_Method__PS0006
{
	

	public CC_Method_Rotator__PS0006()
		: base()
	{

	}

	public override void		Play( string _Param, CharacterCombo.ComboSet  _comboSet, CharacterCombo.Combo _curCombo, int _Index )
	{
		CharacterCombo.OneCombo	_oneCombo		=	_curCombo[ _Index ];
		if( _oneCombo.isRotator )				transform.eulerAngles	=	new Vector3( _oneCombo.RotatorAngle.x, _oneCombo.RotatorAngle.y, _oneCombo.RotatorAngle.z );
	}

	public override string 	Method_Name()
	{
		return				"Rotator";
	}
}
