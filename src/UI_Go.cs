/*
 * Blinks a localized label blinkCount times, blinkTime on and blinkTime off each time, then hides
 * it for sleepTime and repeats. At the start of every visible phase it runs each EffectCmds
 * command once, with the camera position and this object's name filled in.
 */
using UnityEngine;

public class UI_Go : MonoBehaviour {
	[SerializeField]
	UILabel targetLabel;
	[SerializeField]
	string[] EffectCmds;

	[SerializeField]
	float ref_runTime;
	[SerializeField]
	float ref_oneCycleTime;
	[SerializeField]
	float ref_controllTime;
	[SerializeField]
	int ref_TimeSection;

	[SerializeField]
	string key_Sheet = "Play";
	[SerializeField]
	string key_row = "go";

	[SerializeField]
	float blinkTime = 0.5f;
	[SerializeField]
	int blinkCount = 3;
	[SerializeField]
	float sleepTime = 10f;
	[SerializeField]
	string SpotPostion_ChangeWord = "SpotPosition";


	[SerializeField]
	string ref_showString = string.Empty;
	[SerializeField]
	string ref_soundString = string.Empty;

	void Start () {
		// Length of one cycle; with the defaults, 0.5 × 3 × 2 + 10 = 13 seconds.
		ref_oneCycleTime = blinkTime * blinkCount * 2 + sleepTime;

		ref_showString = Localization__PS0027.getData(key_Sheet, key_row);
	}

	void LateUpdate () {
		ref_controllTime = ref_runTime % ref_oneCycleTime;
		// Splits the cycle into blinkTime-long sections. Even sections below blinkCount*2 are
		// visible, so with the defaults sections 0, 2 and 4 show, while 1, 3, 5 and all the sleep
		// sections hide.
		ref_TimeSection = (int)(ref_controllTime / blinkTime);
		if (ref_TimeSection % 2 == 0 && blinkCount * 2 > ref_TimeSection) {
			targetLabel.text = ref_showString;
			// ref_soundString acts as a once-per-visible-section guard: it is set after the
			// commands run and cleared when the label hides.
			if (string.IsNullOrEmpty(ref_soundString)) {
				string mySpotPosition = string.Format("{0}~{1}~{2}", Camera.main.transform.position.x , Camera.main.transform.position.y , Camera.main.transform.position.z);
				foreach (string tempCmd in EffectCmds) {
					string recontroll_Pos_Cmd = Change_Position(tempCmd , mySpotPosition);
					recontroll_Pos_Cmd = Change_MainObjectName(recontroll_Pos_Cmd);
					GlobalCommand__PS0023.executeCommand(recontroll_Pos_Cmd);
					ref_soundString = recontroll_Pos_Cmd;
				}
			}
		} else {
			targetLabel.text = string.Empty;
			ref_soundString = string.Empty;
		}
		ref_runTime += Time.deltaTime;
	}

	string Change_Position(string _source , string SpotPosition) {
		return _source.Replace(string.Format("~{0}~" , SpotPostion_ChangeWord) , string.Format("~{0}~" , SpotPosition));
	}

	string Change_MainObjectName(string _source) {
		return _source.Replace("~~" , string.Format("~{0}~" , this.name));
	}
}
