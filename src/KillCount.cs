/*
 * Adds one to UI_KillCount when this object's HP key reads exactly death_Value, then disables
 * itself so each character is counted once.
 */
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.KeyReg;

public class KillCount : MonoBehaviour 
{
	public string key_HP = "HP";
	public string death_Value= "0";

	[SerializeField]
	CharacterCombo__PS0006 ref_cCombo;

	[SerializeField]
	int ref_KeyNO_HP;

	void Start()
	{
		ref_cCombo = GetComponent<CharacterCombo__PS0006>();
		ref_KeyNO_HP = Manager.keyReg(key_HP);
	}

	void LateUpdate()
	{
		string _kv =ref_cCombo.kvCluster.ref_data<string>(ref_KeyNO_HP)[0];
		// This is plain string equality, so text such as "0.0" does not match the default "0".
		if(_kv == death_Value)
		{
			UI_KillCount.Add();
			this.enabled = false;
		}
	}

}
