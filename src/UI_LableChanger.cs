/*
 * Fills a label and, optionally, a popup list from the localization sheet under key_Sheet and
 * key_row. It also files itself under nameList in a named list keyed by its game object. Awake
 * does the registering, and Start then fills whichever targets are assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_LableChanger : OneData__PS0016 {
	[SerializeField]
	private UILabel targetLabel;

	[SerializeField]
	UIPopupList target_PopupList;

	[SerializeField]
	private string key_Sheet = "Play";

	[SerializeField]
	private string key_row = "go";

	[SerializeField]
	string PopupSeparator = ",";

	[SerializeField]
	string nameList = "LabelChangerList";
	void Awake () {
		NamedList__PS0016 NamedList = NamedList__PS0016.AddList(nameList);
		NamedList.Add_Data(this.gameObject , this);
	}

	void Start () {
		if(targetLabel != null)
			set_LabelText();

		if (target_PopupList != null) {
			List<string> PopupItem = new List<string>(Localization__PS0027.getRows(key_Sheet , key_row));
			target_PopupList.items = PopupItem;
			string targetValue = Localization__PS0027.getData(key_Sheet , key_row);
			// The popup's value is set only when the localized text matches one of its rows, so
			// when there is no match the popup keeps its own selection.
			for (int i = 0; PopupItem.Count > i; i++) {
				if (PopupItem[i] == targetValue) {
					target_PopupList.value = targetValue;
				}
			}
		}
	}

	public void set_LabelText() {
		if (targetLabel == null) {
			return;
		}
		targetLabel.text = Localization__PS0027.getData(key_Sheet , key_row);
	}

	void checkRequired() {
		
	}

	public override void Loat_Form_psXml(string _psXml) {
	}
}
