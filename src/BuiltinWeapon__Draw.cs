/*
 * Toggles a character's weapon between an equipped state and a drawn state by giving one of two
 * objects bowMaterial and the other the trans material. The current state lives in the key-value
 * cluster taken from cCombo, under the key registered from BuiltinWeapon_Key. Each call to
 * call_Method reads that value, flips the state, and writes the new value back. Awake must run
 * first: it registers the key and seeds the value with EquipValue when the cluster lacks it.
 */
using UnityEngine;
using ZENRIVAN.KeyValue;
using ZENRIVAN.KeyReg;

public class BuiltinWeapon__Draw : AM_Caller__PS0010 {
	#region class(Grobal_Keys) 맴버
	public CharacterCombo__PS0006 cCombo;
	#endregion
	#region 인스펙터 매,,
	public GameObject targetWeapon;
	public GameObject DrawedWeapon;
	public Material trans;
	public Material bowMaterial;
	
	public string BuiltinWeapon_Key = "Weapon";
	public string DrawValue = "None";
	public string EquipValue = "BuiltIn";
	
	public bool isCreateKey = true;
	#endregion
	#region 보조 맴버
	//키 캐시
	int BuiltinWeapon_KeyNum;
	/// <summary>
	/// Taken from cCombo during Awake, so every component sharing that cCombo reads and writes the
	/// same weapon state.
	/// </summary>
	ZENRIVAN.KeyValue.Cluster kvCluster;
	#endregion
	#region base event
	
	void Awake() {
		set_GlobalKeys();
		init_kvCluster();
	}

	void set_GlobalKeys() {
		BuiltinWeapon_KeyNum  = Manager.keyReg(BuiltinWeapon_Key);
	}

	void init_kvCluster() {
		// cCombo's Awake is run here before its kvCluster is read, so the cluster is taken after
		// that setup instead of depending on the order in which the engine wakes the two
		// components.
		cCombo.Awake();
		kvCluster = cCombo.kvCluster;
		ZENRIVAN.KeyValue.KeyValue tempVal = kvCluster.get_keyValue(BuiltinWeapon_KeyNum);
		// Seeds the key only when it is missing and isCreateKey is set; an existing value, such as
		// one written by another component on the same cluster, is kept as it is.
		if (tempVal == null  && isCreateKey == true) {
			Late_KeyValue temp2 = new Late_KeyValue(BuiltinWeapon_Key);
			temp2.Set_data(EquipValue);
			kvCluster.Add(temp2);
		}
	}
	
	void checkRequired() {
		if (string.IsNullOrEmpty(BuiltinWeapon_Key)) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
						                 "‘{2}' 컴포넌트)" , "BuiltinWeapon_Key" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
		if (string.IsNullOrEmpty(DrawValue)) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
										 "‘{2}' 컴포넌트)" , "DrawValue" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
		if (string.IsNullOrEmpty(EquipValue)) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
										 "‘{2}' 컴포넌트)" , "EquipValue" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
		if (cCombo == null) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
										 "‘{2}' 컴포넌트)" , "cCombo" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
		if (targetWeapon == null) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
										 "‘{2}' 컴포넌트)" , "targetWeapon" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
		if (trans == null) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
										 "‘{2}' 컴포넌트)" , "trans" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
		if (bowMaterial == null) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
										 "‘{2}' 컴포넌트)" , "bowMaterial" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
		if (DrawedWeapon == null) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다. (" + 
										 "‘{1}’ 게임오브젝트,\t\t" +
										 "‘{2}' 컴포넌트)" , "DrawedWeapon" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "BuiltimWeapon__Draw"));
			return;
		}
	}
	
	#endregion
	#region 보조 매서드
	public override void call_Method (string Option) {
		// Element 0 of the stored data holds the state. A value equal to EquipValue means the
		// weapon is equipped, so it gets drawn; any other value, including DrawValue, equips it.
		if (this.kvCluster.ref_data<string>(BuiltinWeapon_KeyNum)[0] == EquipValue) {
			ArmedEquip_Weapon();
		} else {
			Equip_Weapon();
		}
	}
	
	/// <summary>
	/// Hides the equipped weapon and shows the drawn one, then records DrawValue so that the next
	/// call equips again.
	/// </summary>
	void ArmedEquip_Weapon() {
		targetWeapon.renderer.material = trans;
		DrawedWeapon.renderer.material = bowMaterial;
		kvCluster.Set_data(BuiltinWeapon_KeyNum, DrawValue);
	}

	void Equip_Weapon() {
		targetWeapon.renderer.material = bowMaterial;
		DrawedWeapon.renderer.material = trans;
		kvCluster.Set_data(BuiltinWeapon_KeyNum, EquipValue);
	}
	
	public override uint LatelyNum() {
		Debug.LogError(string.Format("형식적으로 구현한 메소드들 호출했습니다.\n{0} 게임오브젝트 속",
					                  ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject)));
		return 0;
	}
	#endregion
}
