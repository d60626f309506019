/*
 * An attack plan. It becomes eligible when a target lies within the inclusive x and z distance
 * bands and both the direction and attack keys in the shared cluster hold their None triggers. The
 * first Run call writes a weighted-random attack into the attack key and returns -1, so the AI
 * calls it again on the next frame. On that next call, if the key holds one of this plan's attack
 * names, it resets the key to None and returns afterDelay. Each entry of List_AttackName is a
 * "chance;name" string that get_Attack parses.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN.KeyReg;

public class Attack_Target__PS0017 : Plan__PS0017{
	
	//------------------------------
	
	public float Range_xMin = 0f;
	public float Range_xMax = 1f;
	public float Range_zMin = 0;
	public float Range_zMax = 0.5f;
	public float afterDelay = 4f;
	
	[HideInInspector]
	public List<string> List_AttackName = new List<string>();
	
	private class Constants
	{
		public const string Separator = ";";
	}
	
	int Key_Direction;
	int Key_Attack;
	public string Direction_keyName = "Direction";
	public string Attack_keyName = "Attack";
	
	public string Trigger_AttackNone = "None";
	public string Trigger_DirectionNone = "None";
	
	//-----------------------------
	// Unity Func
	
	void Awake()
	{
		// base.Awake copies kvCluster from my_cCombo, and both checkCondition and Run read and
		// write through it.
		base.Awake();
		
		initKey();
	}
	
	void initKey()
	{
		Key_Direction = Manager.keyReg(Direction_keyName);
		Key_Attack = Manager.keyReg(Attack_keyName);
	}
	
	//------------------------------------
	
	public override bool checkCondition()
	{
		setTarget();
		
		if(targetObj == null)
		{
			because = "타겟이 존재하지 않습니다.";
			return false;
		}
		
		return check_InRange();
	}
	
	bool check_InRange()
	{
		float xAxis = targetObj.transform.position.x - myObj.transform.position.x;
		float zAxis = targetObj.transform.position.z - myObj.transform.position.z;
		
		float xAbs = Mathf.Abs(xAxis);
		float zAbs = Mathf.Abs(zAxis);
		
		// The bounds are inclusive, so a distance exactly equal to Range_xMin or Range_xMax still
		// passes.
		if(Range_xMin > xAbs ||
			Range_xMax < xAbs)
		{
			return false;
		}
		
		if(Range_zMin > zAbs ||
			Range_zMax < zAbs)
		{
			return false;
		}
		
		// The plan is eligible only while both the direction and attack keys hold their None
		// triggers.
		if(kvCluster.ref_data<string>(Key_Direction)[0] != Trigger_DirectionNone)
			return false;
		
		if(kvCluster.ref_data<string>(Key_Attack)[0] != Trigger_AttackNone)
			return false;
		
		return true;
	}
	
	public override float Run()
	{
		string current_Attack = kvCluster.ref_data<string>(Key_Attack)[0];
		string[] charactersAttack = get_AttackNames();
		
		if(current_Attack == Trigger_AttackNone)
		{
			kvCluster.Set_data(Key_Attack,ChoiceAttack());
			
			return -1f;
		}
		
		foreach(string ca in charactersAttack)
		{
			if(ca == current_Attack)
			{
				kvCluster.Set_data(Key_Attack,Trigger_AttackNone);
				
				return this.afterDelay;
			}
		}
		
		// An attack value that is not one of this plan's names is left in the key, but the plan
		// still ends and returns afterDelay.
		return this.afterDelay;
	}
	
	string ChoiceAttack()
	{
		List<int> Chances = new List<int>();
		List<string> AttacksString = new List<string>();
		
		int chanceALL = 0;
		
		foreach(string s in List_AttackName)
		{
			int chance = 0;
			string attackS = string.Empty;
			
			get_Attack(s,out attackS,out chance);
			
			Chances.Add(chance);
			AttacksString.Add(attackS);
			chanceALL += chance;
		}
		
		// Weighted pick example: with entries "30;Punch" and "70;Kick", chanceALL is 100 and the
		// integer Random.Range yields 0 to 99. A choice of 45 fails Chances[0]=30 and drops to 15,
		// and 70 > 15 then selects Kick. If every chance is 0, choice is 0, no entry beats it, and
		// "Error" is returned.
		int choice = Random.Range(0,chanceALL);
		
		for(int i = 0;i < Chances.Count;i++)
		{
			if(Chances[i] > choice)
			{
				return AttacksString[i];
			}else
			{
				choice -= Chances[i];
			}
		}
		
		return "Error";
	}
	
	string[] get_AttackNames()
	{
		List<string> names = new List<string>();
		
		foreach(string s in List_AttackName)
		{
			int chance = 0;
			string AttackString = string.Empty;
			
			get_Attack(s,out AttackString,out chance);
			
			names.Add(AttackString);
		}
		
		return names.ToArray();
	}
	
	//---------------------------------------
	
	public override void Stop()
	{
		kvCluster.Set_data(Key_Attack,Trigger_AttackNone);
	}
	
	// Convery String or Integer
	public void get_Attack(string _sourceString,out string _attackString,out int _chance)
	{
		// Only the first two pieces are read. int.Parse throws on a non-numeric chance, and
		// temps[1] throws when no separator is present.
		string[] temps = _sourceString.Split(new string[]{Constants.Separator}, System.StringSplitOptions.None);
		
		_chance = int.Parse(temps[0]);
		_attackString = temps[1];
	}
	
	public string get_AttackString(string _attackString,int _chance)
	{
		// The inverse of get_Attack: a chance of 30 with "Kick" gives "30;Kick".
		return string.Format("{0}{2}{1}",
			_chance,
			_attackString,
			Constants.Separator);
	}
	
	//------------------------------------------
	// Unity Func
	
	void OnDestroy()
	{
		// Clears the attack key when the plan is destroyed, so the character's cluster is not left
		// holding an attack name.
		if(my_cCombo != null)
		{
			my_cCombo.kvCluster.Set_data(Key_Attack,Trigger_AttackNone);
		}
	}
	
}
