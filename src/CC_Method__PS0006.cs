/*
 * Common base for the components the combo driver runs for each step; the driver keys them by
 * their concrete type.
 */
using UnityEngine;
using ZENRIVAN;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public abstract class CC_Method__PS0006 : MonoBehaviour
{
	public	 abstract	void	Play( string _Param, CharacterCombo.ComboSet  _comboSet, CharacterCombo.Combo _curCombo, int _Index );
	public	 abstract	string	Method_Name();
}
