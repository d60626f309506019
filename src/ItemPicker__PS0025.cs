/*
 * Collects the items a character touches. Trigger contact with an object tagged itemTagName hands
 * its Item__PS0025 to a handler for its type. That handler adds the item's count to a value in the
 * character's key-value cluster, caps it by an optional max value and runs the item's effects. The
 * item object is destroyed afterwards.
 */
using UnityEngine;
using ZENRIVAN.KeyReg;

public class ItemPicker__PS0025 : MonoBehaviour {

	// 캐릭터 콤보를 설정해주세요.
	public CharacterCombo__PS0006 cCombo;

	// 캐릭터 오브젝트를 설정해주세요.
	public GameObject Character_Obj;

	// 캐릭터 이름을 설정해주세요.(콜라이더 체크용)
	public string CharacterName = string.Empty;


	// Item 판정.
	public string itemTagName = "ITEM";

	void Awake () {

		// 리지드 바디 설정.
		if(rigidbody == null)
		{
			// Unity raises trigger events only when one of the colliders has a rigidbody; making
			// it kinematic keeps physics from moving the character.
			gameObject.AddComponent<Rigidbody>();
			rigidbody.isKinematic = true;
		}

		// 콜라이더 트리거. 활성화.
		collider.isTrigger = true;

	}

	void checkRequired()
	{
		if(cCombo == null)
		{
			Debug.LogError(string.Format("{0}값을 지정하지 않았습니다.\n" +
			                        "’{1}’게임오브젝트 속, ‘{2}’컴포넌트.", "cCombo", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "ItemPicker__PS0025"));
			return;
		}

		if(string.IsNullOrEmpty(CharacterName))
		{
			Debug.LogError(string.Format("{0}값을 지정하지 않았습니다.\n" +
			                             "’{1}’게임오브젝트 속, ‘{2}’컴포넌트.", "CharacterName", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "ItemPicker__PS0025"));
			return;
		}

		if(collider == null)
		{
			Debug.LogError(string.Format("{0}값을 지정하지 않았습니다.\n" +
			                             "’{1}’게임오브젝트 속, ‘{2}’컴포넌트.", "collider", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "ItemPicker__PS0025"));
			return;
		}
	}

	void OnTriggerEnter (Collider Col) {

		// Objects with any other tag are ignored and are not destroyed.
		if(Col.tag != itemTagName)
			return;

		if(Col.gameObject == null) return;

		Item__PS0025 TempItem = Col.GetComponent<Item__PS0025>();
		get_Item(TempItem);

		// 아이템을 먹고 소멸됨.
		Destroy(Col.gameObject);
	}
	
	void get_Item (Item__PS0025 _temp){
		
		switch(_temp.itemType)
		{
		case Item__PS0025.ItemType.INT:
			get_Item_int(_temp);
			break;
		case Item__PS0025.ItemType.FLOAT:
			get_Item_float(_temp);
			break;
		}
	}
	
	void get_Item_int (Item__PS0025 _temp) {
		
		int key = ZENRIVAN.KeyReg.Manager.keyReg(_temp.targetKey);
		ZENRIVAN.KeyValue.KeyValue temp = cCombo.kvCluster.get_keyValue(key);

		int tempValue = 0;
		int.TryParse(temp.ref_data <string>()[0],out tempValue);
		// Example: a value of 90, count 20 and max 100 first stores 110 and then overwrites it
		// with 100; with no maxKey the value can grow freely.
		tempValue += _temp.count;
		temp.Set_data(tempValue.ToString());
		
		// maxKey가 등록되어 있다면.
		if(!string.IsNullOrEmpty(_temp.maxKey))
		{
			int temp2 = ZENRIVAN.KeyReg.Manager.keyReg(_temp.maxKey);
			
			int tempValue2 = 0;
			// The cap is parsed from text; if parsing fails it stays 0, so any positive total is
			// clamped to 0.
			int.TryParse(cCombo.kvCluster.ref_data<string>(temp2)[0],out tempValue2);
			
			// 최대값 넘었다면.
			if(tempValue > tempValue2)
			{	// 최대값이랑 동일하게 맞춤.
				temp.Set_data(tempValue2.ToString());
			}
		}
		
		// 연출.
		foreach (var item in _temp.effects) {
			// Effects receive the picker's name, its character object and this collider's
			// position, not the item's position.
			item.effectQue(CharacterName,Character_Obj,transform.position);
		}
		
	}
	
	void get_Item_float (Item__PS0025 _temp) {
		
		int key = ZENRIVAN.KeyReg.Manager.keyReg(_temp.targetKey);
		ZENRIVAN.KeyValue.KeyValue temp = cCombo.kvCluster.get_keyValue(key);

		float tempValue = 0;
		// Same steps as the integer handler, but parsed and stored as float, so the count adds
		// onto fractional values.
		float.TryParse(temp.ref_data <string>()[0],out tempValue);
		tempValue += _temp.count;
		temp.Set_data(tempValue.ToString());

		// maxKey가 등록되어 있다면.
		if(!string.IsNullOrEmpty(_temp.maxKey))
		{
			int temp2 = ZENRIVAN.KeyReg.Manager.keyReg(_temp.maxKey);

			float tempValue2 = 0;
			float.TryParse(cCombo.kvCluster.ref_data<string>(temp2)[0],out tempValue2);

			// 최대값 넘었다면.
			if(tempValue > tempValue2)
			{	// 최대값이랑 동일하게 맞춤.
				temp.Set_data(tempValue2.ToString());
			}
		}
		
		// 연출.
		foreach (var item in _temp.effects) {
			item.effectQue(CharacterName,Character_Obj,transform.position);
		}

	}

}
