using UnityEngine;
using ZENRIVAN;

public class EffectQueue : AM_Caller__PS0010 {
	// 단순이펙트 생성 큐
	public EquipHallSelector eHall_Selector;
	public string HallCommand = string.Empty;

	void Awake () {
	}

	void checkRequired(){
		if(eHall_Selector == null){
			Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’컴포넌트)",
							"eHall_Selector" , GameObject_Hierachy.get_ParentObjs_toString( gameObject ),"Weapon_Enable"));
		}
	}

	/// <summary>
	/// An empty option, or an empty hall, does nothing. Otherwise the option is queued on the
	/// Object_Effects of the selected hall's weapon.
	/// </summary>
	public override void call_Method (string Option){
		if(string.IsNullOrEmpty(Option) ){ return; }
		EquipHall__PS0009 Hall = eHall_Selector.get_Hall( HallCommand );
		if( Hall.EquipedWeapon == null ){ return; }
		Object_Effects__PS0024 Effect_Q = Hall.EquipedWeapon.GetComponent<Object_Effects__PS0024>();
		Effect_Q.Effect_Que(Option);
	}

	public override uint LatelyNum () {
		EquipHall__PS0009 Hall = eHall_Selector.get_Hall( HallCommand );
		// An empty hall reports 0.
		if( Hall.EquipedWeapon == null ){ return 0;}

		Intruder_Fight__PS0014 fIntruder = Hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>();
		return fIntruder.LatelyNum;
	}
}
