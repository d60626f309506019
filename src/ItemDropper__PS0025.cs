using UnityEngine;
using ZENRIVAN.KeyReg;

/// <summary>
/// The single shared dropper; it finds matching setters among its children when a drop is
/// requested.
/// </summary>
public class ItemDropper__PS0025 : MonoBehaviour {

	// 사용자가 읽을진 모를 메모.
	public string Description = string.Empty;

	// 배열에 포함된 각 세터들.
	ItemDropperSetter__PS0025[] Setters;

	// 생성 로그 여부.
	public bool createLog = true;

	// 기본 Y축 생성 높이.
	public float baseHeight = 0.5f;
	static ItemDropper__PS0025 Global_ItempDropper = null;

	void Awake () {
		// Overrides the inspector value, so drop logging is always off.
		createLog = false;
		Init();
	}
	
	void checkRequired()
	{

	}

	// 전역으로 설정.
	void Init () {

		// A second dropper removes itself, so only the first one's setters are used.
		if(Global_ItempDropper != null)
		{	// 전역에 이미 생성되어 있다면 현재 오브젝트는 삭제.
			Destroy(gameObject);
			return;
		}

		Global_ItempDropper = this;

		// 게임 초기화 오브젝트의 자식으로 설정.
		transform.parent = Picnic.My.transform;

		// Setters are gathered once, so setters added later are not seen.
		Setters = GetComponentsInChildren<ItemDropperSetter__PS0025>();
	}


	// 드랍 시킨다.
	public static void Drop (GameObject character_Prefab, string Character_Option,Vector3 DropPosition) {

		// 전역이 생성되지 않았다(초기화 안됨).
		if(Global_ItempDropper == null)
			return;

		// Y축 높이 설정.
		Vector3 tempPos = new Vector3(DropPosition.x,Global_ItempDropper.baseHeight,DropPosition.z);

		// Every matching setter rolls on its own, so one death can drop several items.
		foreach (var item in Global_ItempDropper.Setters) {
			if(item.Unique_Prefab == character_Prefab &&
			   item.Unique_Option == Character_Option)
				item.CreatItem(Global_ItempDropper.createLog,tempPos);
		}
	}

	// 전역에 설정 되어 있는 드랍 관련 오브젝트들을 삭제.
	public static void ClearDropper () {

		// 전역이 생성되지 않았다(존재하지 않음).
		if(Global_ItempDropper == null)
			return;

		Destroy(Global_ItempDropper.gameObject);
	}
}
