using UnityEngine;
using ZENRIVAN;

public class Weapon_Disable : AM_Caller__PS0010 {


	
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
	/// Turns off the weapon's hit zone. The option is then read as the hall's positioning number,
	/// and text that does not parse gives 0. An empty hall is left as it is.
	/// </summary>
	public override void call_Method (string Option){
		EquipHall__PS0009 Hall = eHall_Selector.get_Hall( HallCommand );
		if( Hall.EquipedWeapon == null ){ return; }
		Intruder_Fight__PS0014 Intruder = Hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>();
		Intruder.Disable_Intruder();

		int PostionNo = 0;
		int.TryParse( Option , out PostionNo );
		Hall.PositioningNo = PostionNo;
	}
	public override uint LatelyNum () {
		return 0;
	}

}
