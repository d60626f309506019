using UnityEngine;
using ZENRIVAN;

public class EquipHallSelector : MonoBehaviour {
	// Dump : 셀렉터는 특별한 기능을 하는게 아니라 평범한 값 반환기
	[SerializeField] EquipHall__PS0009[] eHalls;		//선택할 장착홀
	EquipHall__PS0009 Selected_Hall;
	[SerializeField] string Command_oldSelect = "oldSelect";

	void Awake () {
		// Throws on an empty eHalls array. Until the oldSelect command is used, the first hall is
		// the one selected.
		Selected_Hall = eHalls[0];
	}

	void checkRequired(){
		if(eHalls == null || eHalls.Length == 0){
			Debug.LogError(string.Format("'{0}’ 변수를 설정하지 않았거나, 장착홀을 하나도 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)" ,
			                             "eHalls" , GameObject_Hierachy.get_ParentObjs_toString( gameObject ) , "EquipHallSelector"));
			return;
		}
	}
	
	/// <summary>
	/// Only the command equal to Command_oldSelect changes the selection. Any other option returns
	/// the hall that is already selected.
	/// </summary>
	public EquipHall__PS0009 get_Hall( string _Option ){
		if( _Option == Command_oldSelect){
			Select_OldWeapon();
		}
		return Selected_Hall;
	}


	// 오래된 홀 선택
	// : 마지막으로 선택된 지 가장 오래된 홀 선택
	// 모든 홀 검색하며 : EquipHall를 가진 오브젝트를 검색 후 선택하기 (무기가 없는 홀은 건너뛴다)
	void Select_OldWeapon(){
		EquipHall__PS0009 target = null;
		uint oldestLatelyNum = 0;
		for(int i = 0; i < eHalls.Length; i++ ){
			if( eHalls[i].EquipedWeapon == null ){ continue; }
			if(target == null ){ 
				target = eHalls[i];
				oldestLatelyNum = target.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>().LatelyNum;
				continue;
			}
			EquipHall__PS0009 Hall = eHalls[i];
			uint Hall_value = Hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>().LatelyNum;
			if( Hall_value < oldestLatelyNum){
				target = Hall;
				oldestLatelyNum = Hall_value;
			}
		}
		// With every hall empty, the selection stays as it was.
		if( target != null ){ Selected_Hall = target; }
	}



}
