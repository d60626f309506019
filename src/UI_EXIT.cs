using UnityEngine;

public class UI_EXIT : MonoBehaviour {
	public BoxCollider BackCollider;
	public UIImageButton TitleIButton;

	public bool Cont_isCall;
	public string CordinatorView_Name = "GameCordinatorView";
	
	void Awake() {
		// The menu is placed under the first UIRoot and sized so its collider covers the whole
		// screen and blocks input behind it.
		this.gameObject.transform.parent = UIRoot.list[0].gameObject.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = new Vector3(1, 1, 1);
		
		BackCollider.size = new Vector3(Screen.width , Screen.height , 0);
		
		if (Application.loadedLevelName == "GameCordinatorView") {
			TitleIButton.normalSprite = "MainButtons_pr";
			TitleIButton.hoverSprite = "MainButtons_pr";
		}
	}

	public void Click_Yes() {
		Application.Quit();
	}
	public void Click_No() {
		Cont_isCall = false;
	}
	/// <summary>
	/// Does nothing when the title scene is already loaded.
	/// </summary>
	public void Click_Title() {
		if (CordinatorView_Name == Application.loadedLevelName) {
			return;
		}
		Application.LoadLevel(CordinatorView_Name);
	}
	
	/// <summary>
	/// timeScale is written every frame while the menu is shown, so the game stays paused even if
	/// other code sets timeScale again. Hidden, it sets timeScale back to 1 only as it closes, so a
	/// pause made elsewhere stands.
	/// </summary>
	void LateUpdate () {
		check_Input();
		UserEvent();
	}

	void check_Input() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (Cont_isCall) {
				Cont_isCall = false;
			} else {
				Cont_isCall = true;
			}
		}
	}

	void UserEvent() {
		if (Cont_isCall) {
			Time.timeScale = 0;
			this.transform.localScale = new Vector3(1,1,1);
		} else {
			if (this.transform.localScale.x != 0) {
				Time.timeScale = 1;
			}
			this.transform.localScale = Vector3.zero;
		}
	}
}
