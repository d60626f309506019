using UnityEngine;
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;
using System;


/// <summary>
/// One drop rule for a given character prefab and option: a chance test, then a random count.
/// </summary>
public class ItemDropperSetter__PS0025 : MonoBehaviour {

	// Unique 오브젝트를 설정해주세요.
	public GameObject Unique_Prefab;
	// Drop 오브젝트를 설정해주세요.
	public GameObject DropItem_Prefab;
	
	// 사용자가 읽을진 모를 메모.
	public string Description = string.Empty;

	// Unique_Prefab에 있는 옵션이름을 설정해주세요.
	public string Unique_Option = string.Empty;
	// 드랍율을 설정해주세요.
	public float CreateRate = 10.0f;
	// 드랍율 계산 최대값.
	public float CreateMaxRate = 100.0f;
	// 드랍할 최소 수량을 설정해주세요.
	public int Count_min = 1;
	// 드랍할 최대 수량을 설정해주세요.
	public int Count_max = 2;
	
	// 랜덤으로 나오는 드랍율 확인용.
	[SerializeField]
	float ref_createdRandValue;

	void Awake () {
		
	}

	void checkRequired()
	{
		
		// Unique_Prefab 을 할당해 주세요.
		if(Unique_Prefab == null)
		{
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다.\n" +
			                             "'{1}’ 게임오브젝트 속, '{2}’ 컴포넌트.", "Unique_Prefab", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "ItemDropperSetter__PS0025"));
			return;
		}

		// DropItem_Prefab 을 할당해 주세요.
		if(DropItem_Prefab == null)
		{
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다.\n" +
			                             "'{1}’ 게임오브젝트 속, '{2}’ 컴포넌트.", "DropItem_Prefab", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "ItemDropperSetter__PS0025"));
			return;
		}


	}

	// 아이템 생성.
	public GameObject CreatItem (bool createLog, Vector3 position) {

		// 램덤 처리.
		ref_createdRandValue = UnityEngine.Random.Range(0.0f,CreateMaxRate);

		// Example: CreateRate 10 and CreateMaxRate 100 drop about one time in ten; CreateRate of
		// CreateMaxRate or more always drops.
		if(ref_createdRandValue <= CreateRate)
		{	// 생성.
			
			if(createLog)
				Debug.Log(string.Format("'{0}’ 아이템을 '{1}’에 생성했습니다.\n" +
				                        "생성에 필요한 비율 : ’{2}/{3}’, 랜덤처리로 나온값 : ‘{4}'",
				                        Unique_Prefab.name, position, CreateRate,CreateMaxRate,ref_createdRandValue));
			
			// 생성 예정 위치.
			Vector3 tempPosi = new Vector3(position.x,position.y,position.z);
			
			// 생성.
			GameObject TempChildDropper = Instantiate(DropItem_Prefab,tempPosi,Quaternion.Euler(Vector3.zero)) as GameObject;
			
			// Count 를 얻어와서 수량 설정.
			Item__PS0025 TempItem = TempChildDropper.GetComponent<Item__PS0025>();
			if(TempItem != null)
				TempItem.count = UnityEngine.Random.Range(Count_min,Count_max+1);

			return TempChildDropper;
		}else
		{	// 생성하지 않음.
			if(createLog)
				Debug.Log(string.Format("'{0}’ 아이템을 생성하지 못했습니다.\n" +
				                        "생성에 필요한 비율 : ’{1}/{2}’, 랜덤처리로 나온값 : '{3}'",
				                        Unique_Prefab.name, CreateRate,CreateMaxRate,ref_createdRandValue));
		}
		return null;
	}
}
