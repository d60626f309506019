/*
 * Test component that equips copies of listed weapons into an EquipmentSystem. The two hidden
 * lists are paired by index, so hall name i goes with weapon i. When Equip_atAwake is set, Awake
 * runs eSystem.Awake and then Equip. For each pair, Disarmed_if_Equiped is asked about the hall. A
 * null result skips the pair. An empty result leads to cloning the weapon, equipping the clone in
 * the hall it names, and giving its intruder the owner regions before it finds its fight region.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;

// Search : Region, RegionType, IntruderType, FightBox, FightBox_Type


/// @brief 매우 간단한 공격구현을 테스트를 하기 위해 만든 스크립트
public class basicWeapon : MonoBehaviour {
	[SerializeField] bool Equip_atAwake;
	[SerializeField] EquipmentSystem__PS0009 eSystem;
	[SerializeField] Region__PS0008[] ownRegions;

	[HideInInspector] public List<string> WeaponHall_List = new List<string>();
	[HideInInspector] public List<EquipWeapon__PS0009> eWeaponList = new List<EquipWeapon__PS0009>();

	// Use this for initialization
	public void Awake () {
		if(Equip_atAwake){
			eSystem.Awake();
			// 무기 불러오면서 무장해제
			Equip(eSystem,ownRegions);
		}
	}
	
	void checkRequired(){
		if(Equip_atAwake == false){ return; }
		if(eSystem == null){
			Debug.LogError(string.Format("'{0}'에 값을 설정하지 않았습니다.\n(‘{1}'게임오브젝트 속, ‘{2}' 컴포넌트)" , "eSystem" , GameObject_Hierachy.get_ParentObjs_toString(gameObject) , "basicWeapon") );
			return;
		}
		if(ownRegions == null || ownRegions.Length == 0){
			Debug.LogError(string.Format("'{0}'에 값을 설정하지 않았습니다.\n(‘{1}'게임오브젝트 속, ‘{2}' 컴포넌트)" , "ownRegions" , GameObject_Hierachy.get_ParentObjs_toString(gameObject) , "basicWeapon") );
			return;
		}
	}
	
	public void Equip(EquipmentSystem__PS0009 _eSystem , Region__PS0008[] OwnerRegions){
		// 리스트 순서는 Weapon_hall 명칭 리스트와 무기 리스트와 순서가 같다.
		for(int i=0; i<WeaponHall_List.Count; i++){
			string weapon_Hall  = WeaponHall_List[i];
			EquipWeapon__PS0009 eWeapon = eWeaponList[i];
			EquipWeapon__PS0009[] result = _eSystem.Disarmed_if_Equiped(WeaponHall_List[i]);
			if(result == null){continue;}
			// A non-empty result leaves the hall without a new clone.
			if(result.Length == 0){
				EquipWeapon__PS0009[] removedWeapon = null;
				// The listed weapon is never equipped itself; a new clone is made on every
				// qualifying pass.
				EquipWeapon__PS0009 Clone = ((GameObject)GameObject.Instantiate(eWeapon.gameObject)).GetComponent<EquipWeapon__PS0009>();
				_eSystem.Equip(Clone , Clone.get_WeaponHall(weapon_Hall) , out removedWeapon);
				Intruder_Fight__PS0014 Intruder = Clone.GetComponentInChildren<Intruder_Fight__PS0014>();
				Intruder.me = OwnerRegions;
				Intruder.find_FightRegion();
			}
		};
	}

}
