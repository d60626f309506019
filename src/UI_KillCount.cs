/*
 * Keeps one scene-wide kill counter label. The first instance with a label to wake becomes the
 * global counter, and later ones destroy their objects. Add increments the count and rewrites the
 * label as the localized text, a colon, and the count.
 */
using UnityEngine;

public class UI_KillCount : MonoBehaviour {
	
	public UILabel KillCountLabel;

	[SerializeField]
	private int ref_killCount;
	
	public string Label_SheetName = "MainUI";
	public string Label_ColumnName = "killCount";

	[SerializeField]
	private string ref_KillCountMent = string.Empty;
	
	static UI_KillCount _Global_KillCount = null;
	void Awake () {
		// An instance without a label returns before registering, so it neither becomes the global
		// counter nor gets destroyed.
		if (!checkRequired()) {
			return;
		}
		if (Global_KillCount != null) {
			Destroy(this.gameObject);
			return;
		}
		
		_Global_KillCount = this;

		ref_KillCountMent = Localization__PS0027.getData(Label_SheetName , Label_ColumnName);
		Show_killCount();
	}
	
	bool checkRequired() {
		if (KillCountLabel == null) {
			Debug.LogError(string.Format("'{0}'값을 설정하지 않았습니다.\n'{1}’ 게임오브젝트 속, ‘{2}’컴포넌트." , "KillCountLabel" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "UI_KillCount"));
			return false;
		}
		return true;
	}

	void add_killCount () {
		ref_killCount++;
		Show_killCount();
	}

	void Show_killCount() {
		KillCountLabel.text = string.Format("{0} : {1}", ref_KillCountMent , ref_killCount);
	}
	
	#region Static member
	public static UI_KillCount Global_KillCount {
		get {
			return _Global_KillCount;
		}
	}
	/// <summary>
	/// Logs an error and counts nothing when no counter has registered.
	/// </summary>
	public static void Add () {
		if (_Global_KillCount == null) {
			Debug.LogError("전역에 등록된 킬 카운트가 없습니다.");
			return;
		}
		_Global_KillCount.add_killCount();
	}
	#endregion
}
