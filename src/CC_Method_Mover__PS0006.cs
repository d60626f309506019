/*
 * Moves the object at a constant velocity from the start of a step until the next step replaces
 * the settings. Play copies the step's mover flag, mode and distance. LateUpdate then moves the
 * object by distance times Time.deltaTime each frame, along world axes or along this object's own
 * axes.
 */
using UnityEngine;
using ZENRIVAN;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public class CC_Method_Mover__PS0006 : CC_Method__PS0006
{
	private bool					isPlay						=	false;
	private	bool					isAbsolute					=	false;
	/// <summary>
	/// Units per second: (0,0,2) at 60 frames per second moves about 0.033 per frame.
	/// </summary>
	private Vector3					distance					=	Vector3.zero;
	private	GameObject				_moveGuide					=	null;
	private GameObject				moveGuide
	{
		get
		{
			if( _moveGuide == null ){	_moveGuide		=	new GameObject( "moveGuide" );	_moveGuide.transform.parent = transform;	}
			return					_moveGuide;
		}
	}

	public CC_Method_Mover__PS0006 ()
		: base()
	{
	}

	public override void Play (string _Param, CharacterCombo.ComboSet _comboSet, CharacterCombo.Combo _curCombo, int _Index)
	{
		CharacterCombo.OneCombo		oneCombo			=	_curCombo[ _Index ];

		isPlay				=	oneCombo.isMover;
		isAbsolute			=	oneCombo.isMoverAbsolute;
		distance			=	oneCombo.moveDistance;
	}

	public override string Method_Name ()
	{
		return "Mover";
	}

	private void	LateUpdate()
	{
		if( ! isPlay )							return;

		if( isAbsolute )	Absolute();
		else				none_Absolute();
	}

	private void	Absolute()
	{
		transform.position			=	new Vector3( transform.position.x + distance.x * Time.deltaTime,
													 transform.position.y + distance.y * Time.deltaTime,
													 transform.position.z + distance.z * Time.deltaTime );
	}

	/// <summary>
	/// The guide is a child, so its local offset converts to world space with this object's
	/// rotation and scale. Copying the guide's world position back moves the object along its own
	/// axes.
	/// </summary>
	private void	none_Absolute()
	{
		moveGuide.transform.localPosition		=	Vector3.zero;
		moveGuide.transform.localPosition		=	new Vector3( distance.x * Time.deltaTime,
																 distance.y * Time.deltaTime,
																 distance.z * Time.deltaTime );
		transform.position				=	new Vector3( moveGuide.transform.position.x,
														 moveGuide.transform.position.y,
														 moveGuide.transform.position.z );
	}
}
