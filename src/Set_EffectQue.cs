/*
 * Caller that replaces an effect key list on the intruder of the weapon in the hall chosen by
 * eHall_Selector with HallCommand. SetEffectType decides whether the hit-effect keys or the
 * disable-effect keys are replaced. LatelyNum reports that same intruder's LatelyNum, or 0 for an
 * empty hall.
 */
using UnityEngine;
using ZENRIVAN;

public class Set_EffectQue : AM_Caller__PS0010 {
	public EquipHallSelector eHall_Selector;
	
	[SerializeField] SetEffectType_Kind SetEffectType;
	public string HallCommand = string.Empty;
	public string DataSeparator = "@";
	public enum SetEffectType_Kind{
		HitEffect , RemoveEffect ,
	}

	void Awake () {
	}

	void checkRequired(){
		if(eHall_Selector == null){
			Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’컴포넌트)",
			                             "eHall_Selector" , GameObject_Hierachy.get_ParentObjs_toString( gameObject ),"Weapon_Enable"));
		}
	}
	
	/// <summary>
	/// The option is split on DataSeparator into the effect key list. For example, "A@B" gives
	/// {"A","B"}. Empty pieces are kept. An empty hall takes nothing.
	/// </summary>
	public override void call_Method (string Option){
		if(string.IsNullOrEmpty(Option) ){ return; }
		// get_Hall can change the selector's current hall when HallCommand matches its oldSelect
		// command, so each call here may pick a hall anew.
		EquipHall__PS0009 Hall = eHall_Selector.get_Hall( HallCommand );
		if( Hall.EquipedWeapon == null ){ return; }
		Intruder_Fight__PS0014 Intruder = Hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>();

		switch(SetEffectType){
		case SetEffectType_Kind.HitEffect :
			// The whole array is replaced; earlier keys are not merged in.
			Intruder.HitEffect_Kies = Option.Split( new string[]{DataSeparator} , System.StringSplitOptions.None);
			break;
		case SetEffectType_Kind.RemoveEffect :
			Intruder.DisableEffect_Kies = Option.Split( new string[]{DataSeparator} , System.StringSplitOptions.None);
			break;
		}
	}
	
	/// <summary>
	/// Looks the hall up again through get_Hall rather than reusing a hall from call_Method.
	/// </summary>
	public override uint LatelyNum () {
		EquipHall__PS0009 Hall = eHall_Selector.get_Hall( HallCommand );
		if( Hall.EquipedWeapon == null ){ return 0;}
		
		Intruder_Fight__PS0014 fIntruder = Hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>();
		return fIntruder.LatelyNum;
	}
}
