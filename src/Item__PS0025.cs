using UnityEngine;

/// <summary>
/// A pickup that adds count to targetKey, clamped by maxKey when that is set.
/// </summary>
public class Item__PS0025 : MonoBehaviour {

	// 설정할 수량을 설정해주세요.
	// 끼워 넣을 수량.
	public int count;
	
	// Create시 연출 명령어 리스트.
	public ItemEffect__PS0025[] effects;

	// 이펙트의 키값을 설정해주세요.
	public string targetKey = string.Empty;
	// 이펙트의 최대값을 설정해주세요.(필수 아님)
	public string maxKey = string.Empty;
	// 아이템의 타입을 설정해주세요.
	public ItemType itemType = ItemType.INT;


	// Item 판정 태그.
	public string itemTagName = "ITEM";

	void Awake () {
		// 콜라이더 트리거 활성화.
		collider.isTrigger = true;

		//	태그 설정.
		tag = itemTagName;

		// Effects are child components gathered at Awake; the inspector list is replaced.
		effects = GetComponentsInChildren<ItemEffect__PS0025>();
	}

	public enum ItemType{
		FLOAT,
		INT,
	}
}
