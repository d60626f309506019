using UnityEngine;

public class UI_Combo : MonoBehaviour {
	public UILabel ComboLabel;
	
	public float createEffectTime = 0.1f;
	
	public Vector3 StartScale = new Vector3(0.9f, 0.3f, 1);
	public Vector3 EffectEndScale = new Vector3(1, 1, 1);
	public float LifeTime = 1.5f;
	
	/// <summary>
	/// Starts far above LifeTime, so the label stays hidden until setCombo is called.
	/// </summary>
	[SerializeField] private float ref_runTime = 10000f;

	static UI_Combo onlyOne_Combo = null;

	/// <summary>
	/// Only the first instance is kept. A later one destroys its whole GameObject.
	/// </summary>
	void Awake() {
		if (onlyOne_Combo != null) {
			Destroy(this.gameObject);
			return;
		}
		onlyOne_Combo = this;
		ComboLabel.transform.localScale = Vector3.zero;
		// An action row naming the global method "Combo" shows its GlobalParameta as the combo count; the
		// registration is the scene's own, cleared at its end, so each scene's label registers its own.
		ZENRIVAN.GlobalMethod.Manager<int>.Reg_Method("Combo", true, new ActionMethod__PS0010.Del_eventMethod(_data => setCombo_Global(_data.GlobalParameta)));
	}
	void checkRequired() {
		if (ComboLabel == null) {
			Debug.LogError(string.Format("{0}값을 설정하지 않았습니다.\n" +
			                             "{1}게임오브젝트 속, {2} 컴포넌트",
			                             "ComboLabel" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "UI_Combo"));
			return;
		}
	}

	public void setCombo(string Combo) {
		ComboLabel.text = string.Format("{0} Combo", Combo);
		ref_runTime = 0f;
	}

	void LateUpdate () {
		Run_ComboEvent ();
	}

	void Run_ComboEvent () {
		if (ref_runTime < LifeTime) {
			// The scale grows over createEffectTime (0.1 s), then the lerp clamps at
			// EffectEndScale until 1.5 s have passed.
			ComboLabel.transform.localScale = Vector3.Lerp(StartScale , EffectEndScale , ref_runTime / createEffectTime);
		} else {
			ComboLabel.transform.localScale = Vector3.zero;
		}
		ref_runTime += Time.deltaTime;
	}

	/// <summary>
	/// Needs a live instance. Before any Awake, onlyOne_Combo is null.
	/// </summary>
	public static void setCombo_Global(string Combo) {
		onlyOne_Combo.setCombo(Combo);
	}
}
