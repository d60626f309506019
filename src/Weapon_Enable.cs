/*
 * Caller that enables the intruder of the weapon in the selected hall, using attack data read from
 * a CharacterCombo cluster. Awake registers targetKey to get KeyNum, and adds a Perm_KeyValue
 * under that name if the cluster lacks one. call_Method reads its option as "hall number@attack
 * option index@read by ref". It picks one string from the cluster array and splits it on
 * PastingSeparator into attack fields, which it passes to Enable_Intruder. Finally it sets the
 * hall's PositioningNo.
 */
using System;
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;

// Search : Intruder_Fight

public class Weapon_Enable : AM_Caller__PS0010 {
	public CharacterCombo__PS0006 cCombo;
	public IntruderOption__PS0008 iOption;
	/// <summary>
	/// Serialized, but Awake always overwrites it with the registered key for targetKey.
	/// </summary>
	[SerializeField] int KeyNum;

	public string targetKey = "AttackOption";
	public string PastingSeparator = "~";
	
	public EquipHallSelector eHall_Selector;
	public string HallCommand = string.Empty;
	public string OptionSeparator = "@";
	


	void Awake () {
		CreateKeyValue();
	}

	void CreateKeyValue(){
		// The cluster is initialized through cCombo.Awake before it is read, because the Awake
		// order between components is not fixed.
		cCombo.Awake();
		KeyNum = Manager.keyReg(targetKey);
		KeyValue cachedValue = cCombo.kvCluster.get_keyValue(KeyNum);
		if(cachedValue == null){
			cCombo.kvCluster.Add( new Perm_KeyValue(targetKey));
		}

	}


	void checkRequired(){
		if(eHall_Selector == null){
			Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’컴포넌트)",
			                             "eHall_Selector" , GameObject_Hierachy.get_ParentObjs_toString( gameObject ),"Weapon_Enable"));
		}

		if(cCombo == null){
			Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’컴포넌트)",
			                             "cCombo" , GameObject_Hierachy.get_ParentObjs_toString( gameObject ),"Weapon_Enable"));
		}

		if(string.IsNullOrEmpty(targetKey)){
			Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’컴포넌트)",
			                             "targetKey" , GameObject_Hierachy.get_ParentObjs_toString( gameObject ),"Weapon_Enable"));
		}
	}


	public override void call_Method (string Option){
		EquipHall__PS0009 Hall = eHall_Selector.get_Hall( HallCommand );
		// An empty hall has nothing to arm.
		if( Hall.EquipedWeapon == null ){ return; }

		// 회수 정리
		// 홀번호
		// 옵션번호
		// read_REF
		string[] Weapon_Data = Option.Split( new string[]{OptionSeparator} , StringSplitOptions.None);
		string[] Pasting = null;
		// An option with no separator, such as "2", uses index 0 read without ref. "1@3@true" uses
		// index 3 read by ref. Text that does not parse gives 0 or false.
		if(Weapon_Data.Length == 1){
			// 옵션만 설정하여 전달시 기본값으로 처리
			Pasting = Parsing();
		}else{
			int Using_AttackOptionIndex;
			bool Read_Ref;
			int.TryParse( Weapon_Data[1] , out Using_AttackOptionIndex);
			bool.TryParse( Weapon_Data[2], out Read_Ref );
			Pasting = Parsing( Using_AttackOptionIndex , Read_Ref );
		}
		

		Intruder_Fight__PS0014 Intruder = Hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>();
		Intruder.Enable_Intruder( iOption , Pasting );

		int HallNum = 0;
		// The hall number is applied after the intruder is enabled; a non-numeric first field
		// gives 0.
		int.TryParse( Weapon_Data[0] , out  HallNum );
		Hall.PositioningNo = HallNum;
	}


	public string[] Parsing(){
		return Parsing(0 ,false);
	}



	public string[] Parsing(int Using_AttackOptionIndex , bool isRef_Read){
		string[] Sources = null;
		// OptionExplanation_toDebug describes ref reading as keeping the chosen option from being
		// cleared.
		if(               isRef_Read == false ){
			Sources = cCombo.kvCluster.get_data<string>(         KeyNum );
		}else{
			Sources = cCombo.kvCluster.ref_data<string>(         KeyNum );
		}
		// Example: "Straight~0.4~0.1~Normal" gives {"Straight","0.4","0.1","Normal"}: direction,
		// push distance, push time and strength, in the order PasingExplantion lists. An index
		// past the array's end throws IndexOutOfRangeException.
		string FightValue = Sources[                     Using_AttackOptionIndex ];
		return FightValue.Split( new string[]{PastingSeparator} , StringSplitOptions.None);
	}


	public string PasingExplantion(){
		string Explain = string.Empty;
		Explain += string.Format("데이터 구분자 : {0}" , PastingSeparator);
		Explain += "0 : 공격 방향";
		Explain += "1 : 공격 타격시 밀리는 거리";
		Explain += "2 : 타격시 밀리는 거리를 이동할 때 거릴는 시간";
		Explain += "3 : 타격 강도 입니다.";
		return Explain;
	}

	/// <summary>
	/// Returns 0 for an empty hall, otherwise the LatelyNum of the equipped weapon's intruder.
	/// </summary>
	public override uint LatelyNum () {
		EquipHall__PS0009 Hall = eHall_Selector.get_Hall( HallCommand );
		if( Hall.EquipedWeapon == null ){ return 0;}
		
		Intruder_Fight__PS0014 fIntruder = Hall.EquipedWeapon.GetComponentInChildren<Intruder_Fight__PS0014>();
		return fIntruder.LatelyNum;
	}

	public void OptionExplanation_toDebug(){
		string Options = "" ;
		Options += "옵션 설명\n";
		Options += "홀 번호@사용할 어택옵션 인덱스@ref방식으로 읽어 지정한 옵션이 지워지지 않게 하는지 여부.";
		
		Debug.Log(Options);
	}


}
