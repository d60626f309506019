/*
 * Turns keyboard keys and an on-screen touch joystick into movement, dash, punch and draw states,
 * written each frame as strings into the key-value cluster shared through cCombo. Update polls
 * WASD and the direction button into four direction flags. From those flags it picks one of eight
 * directions or its dash form, and it writes None when no flag is set. A dash comes from pressing
 * a direction again within DashTime seconds of releasing it. Press_ScreenDirection and
 * Release_ScreenDirection drive the touch button and share the flags and dash timers with the key
 * path.
 */
using UnityEngine;
using ZENRIVAN.KeyValue;

public class CharacterController : MonoBehaviour {
	#region 전역 KEY 설정
	public class Keys {
		[ZENRIVAN.KeyReg.Marker]
		public static readonly int Direction;
		[ZENRIVAN.KeyReg.Marker]
		public static readonly int Punch;
		[ZENRIVAN.KeyReg.Marker]
		public static readonly int Draw;
		
		/// <summary>
		/// Runs once before any Keys member is first read and passes this type to the key registry,
		/// so registration happens before the Direction, Punch and Draw numbers are used.
		/// </summary>
		static Keys() {
			ZENRIVAN.KeyReg.Manager.keyReg(typeof(CharacterController.Keys));
		}
	}
	
	public class conValues {
		#region 방향
		public const string None = "None";
		public const string Dash = "Dash";

		public const string Left = "Left";
		public const string LeftUp = "LeftUp";
		public const string LeftDown = "LeftDown";
		
		public const string Right = "Right";
		public const string RightUp = "RightUp";
		public const string RightDown = "RightDown";
		
		public const string Up = "Up";
		public const string Down = "Down";
		#endregion

		#region Dash 방향
		public const string Dash_Left = "Dash_Left";
		public const string Dash_LeftUp = "Dash_LeftUp";
		public const string Dash_LeftDown = "Dash_LeftDown";

		public const string Dash_Right = "Dash_Right";
		public const string Dash_RightUp = "Dash_RightUp";
		public const string Dash_RightDown = "Dash_RightDown";

		public const string Dash_Up = "Dash_Up";
		public const string Dash_Down = "Dash_Down";
		#endregion
		
		//그리기	
		public const string Drawing = "Drawing";

		//평타
		public const string Punch = "Punch";
	}
	#endregion
	#region 전역 상수
	/// <summary>
	/// Seconds after releasing a direction during which pressing it again counts as a dash. For
	/// example, release W, press W again 0.08 s later, and the dash flag is set.
	/// </summary>
	public const float DashTime = 0.1f;
	#endregion
	#region 컴포넌트 멤버
	public CharacterCombo__PS0006 cCombo;
	#endregion
	#region 인스펙터 멤버
	public bool noUse;
	
	public Camera interfaceCamera;
	public GameObject DirectButton;
	#endregion
	#region 보조 멤버
	
	Vector2 InRangePosition = Vector2.zero;
	
	float InRangePositionAngle;
	bool isPressingDirButton;
	
	/// <summary>
	/// Per-direction dash windows in seconds, where a positive value means the window is open. They
	/// start at -1, are set to DashTime on release, and fall by deltaTime each frame, so only their
	/// sign matters.
	/// </summary>
	float DashUp = -1;
	float DashLeft = -1;
	float DashDown = -1;
	float DashRight = -1;
	#endregion
	#region 사용자 변환
	Vector2 dButtonPosition {
		get {
			return interfaceCamera.WorldToScreenPoint(DirectButton.transform.position);
		}
	}
	#endregion
	/// <summary>
	/// Half-size of the touch box around the direction button in screen pixels, 105 on each side,
	/// so the box is 210 by 210. Top is the lower y bound and Bottom the upper one.
	/// </summary>
	class ButtonRange {
		public const float Left = -105;
		public const float Right = 105;
		public const float Top = -105;
		public const float Bottom = 105;
	}
	
	ZENRIVAN.KeyValue.Cluster kvCluster;

	bool isUp;

	bool isLeft;

	bool isDown;

	bool isRight;

	bool isDash;	
	
	#region 시작
	void Awake() {
		if (noUse) {
			Destroy(this);
			return;
		}
		
		cCombo.Awake();
		
		kvCluster = cCombo.kvCluster;
	}
	
	void checkRequired() {
		if (cCombo == null) {
			Debug.LogError(string.Format("{0}속 H1_TheGirl__Controller에 cCombo 변수를 설정하지 않았습니다.", this.name));
		}
	}
		
	#endregion
	#region 작업
	/// <summary>
	/// Order matters: inputs set the flags, the dash windows shrink, and then a direction is
	/// chosen. The final check writes None and ends a dash once all four flags are off.
	/// </summary>
	void Update() {
		checkDirInput();
		checkScreenDirInput();
		
		decreaseDashTimes();

		choice_Dir();
		choice_DashDir();

		checkDraw();
		Check_Punch();

		if (!isLeft && !isUp && !isDown && !isRight)  {
			kvCluster.Set_data(Keys.Direction, conValues.None);
			isDash = false;
		}
	}

	void Check_Punch() {
		if (Input.GetKeyDown(",")) {
			Press_ScreenPunch();
		}
		if (Input.GetKeyUp(",")) {
			Release_ScreenPunch();
		}
	}

	void checkDraw() {
		if (Input.GetKeyDown(".")) {
			Press_ScreenDraw();
		}
		if (Input.GetKeyUp(".")) {
			Release_ScreenDraw();
		}
	}

	void checkScreenDirInput() {
		if (!isPressingDirButton) {
			InRangePosition = Vector2.zero;
			return;
		}
		InRangePosition = get_InRangeTouch();
		// No touch in the button's range (the finger slid out of it) gives no new direction.
		if (InRangePosition == Vector2.zero) {
			return;
		}
		
		Vector2 AngleVector = new Vector2(dButtonPosition.x - InRangePosition.x, dButtonPosition.y - InRangePosition.y);

		// The vector runs from the touch to the button centre. Its angle from straight down is
		// between 0 and 180 degrees: near 0 for a touch above the centre and near 180 for a touch
		// below it.
		InRangePositionAngle = Vector2.Angle(Vector2.up * (-1), AngleVector);
		// Check Up
		if (InRangePositionAngle < 55) {
			isUp = true;
		} else {
			isUp = false;
		}
		// Check Down
		if (InRangePositionAngle > 125) {
			isDown = true;
		} else {
			isDown = false;
		}
		
		isLeft = false;
		isRight = false;
		// Between 35 and 145 degrees the touch also counts as sideways, and these bands overlap
		// the up (under 55) and down (over 125) checks to give diagonals. Example: a touch up and
		// to the left at 45 degrees sets isUp, and because AngleVector.x > 0 it also sets isLeft.
		if (InRangePositionAngle > 35 && InRangePositionAngle < 145 ) {
			// Check Left
			if (AngleVector.x > 0 ) {
				isLeft = true;
			} else {
				// Check Right
				isRight = true;
			}
		}
	}

	/// <summary>
	/// Press checks run before release checks, so a key pressed and released in the same frame ends
	/// with its flag off and its dash window open.
	/// </summary>
	void checkDirInput() {
		// Check Up
		if (Input.GetKeyDown("w")) {
			// A press inside this direction's open window starts a dash and closes all four
			// windows.
			if (DashUp > 0) {
				isDash = true;
				resetDashTime();
			}
			isUp = true;
		}

		// Check Left
		if (Input.GetKeyDown("a")) {
			if (DashLeft > 0) {
				isDash = true;
				resetDashTime();
			}
			isLeft = true;
		}

		// Check Down
		if (Input.GetKeyDown("s")) {
			if (DashDown > 0) {
				isDash = true;
				resetDashTime();
			}
			isDown = true;
		}
		
		// Check Right
		if (Input.GetKeyDown("d")) {
			if (DashRight > 0) {
				isDash = true;
				resetDashTime();
			}
			isRight = true;
		}
		
		// Check Up
		if (Input.GetKeyUp("w")) {
			isUp = false;
			// Releasing one direction opens only its own window and closes the others, so only the
			// same key pressed again can start a dash.
			DashUp = DashTime;
			
			DashLeft = -1;
			DashDown = -1;
			DashRight = -1;
		}

		// Check Left
		if (Input.GetKeyUp("a")) {
			isLeft = false;
			DashLeft = DashTime;
			
			DashUp = -1;
			DashDown = -1;
			DashRight = -1;
		}

		// Check Down
		if (Input.GetKeyUp("s")) {
			isDown = false;
			DashDown = DashTime;
			
			DashUp = -1;
			DashLeft = -1;
			DashRight = -1;
		}
		
		// Check Right
		if (Input.GetKeyUp("d")) {
			isRight = false;
			DashRight = DashTime;
			
			DashUp = -1;
			DashLeft = -1;
			DashDown = -1;
		}
	}

	void decreaseDashTimes() {
		DashUp -= Time.deltaTime;
		DashLeft -= Time.deltaTime;
		DashDown -= Time.deltaTime;
		DashRight -= Time.deltaTime;
	}

	void resetDashTime() {
		DashUp = -1;
		DashLeft = -1;
		DashDown = -1;
		DashRight = -1;
	}

	void choice_Dir() {
		// Each combination without opposing flags matches exactly one branch. Combinations with
		// both Left and Right, or both Up and Down, match none, so the last written direction
		// stays.
		if (isLeft && !isUp && !isDown && !isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Left);
		}

		//Up, Left, Down, Right 의 정합에 따른 처리
		if (isLeft && isUp && !isDown && !isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.LeftUp);
		}
		if (isLeft && !isUp && isDown && !isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.LeftDown);
		}
		if (!isLeft && !isUp && !isDown && isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Right);
		}
		if (!isLeft && isUp && !isDown && isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.RightUp);
		}
		if (!isLeft && !isUp && isDown && isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.RightDown);
		}
		if (!isLeft && isUp && !isDown && !isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Up);
		}
		if (!isLeft && !isUp && isDown && !isRight && !isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Down);
		}
	}

	void choice_DashDir() {
		if (isLeft && !isUp && !isDown && !isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_Left);
		}
		
		//Up, Left, Down, Right 의 정합에 따른 처리
		if (isLeft && isUp && !isDown && !isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_LeftUp);
		}

		if (isLeft && !isUp && isDown && !isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_LeftDown);
		}

		if (!isLeft && !isUp && !isDown && isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_Right);
		}

		if (!isLeft && isUp && !isDown && isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_RightUp);
		}

		if (!isLeft && !isUp && isDown && isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_RightDown);
		}

		if (!isLeft && isUp && !isDown && !isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_Up);
		}
		if (!isLeft && !isUp && isDown && !isRight && isDash) {
			kvCluster.Set_data(Keys.Direction, conValues.Dash_Down);
		}
	}

	void Press_ScreenPunch() {
		resetDashTime();	// 방향키에 의한 대시 연계 공격을 초기화.
		isDash = false;
		kvCluster.Set_data(Keys.Punch, conValues.Punch);
	}

	void Release_ScreenPunch() {
		kvCluster.Set_data(Keys.Punch, conValues.None);
	}

	void Press_ScreenDraw() {
		resetDashTime();	// 방향키에 의한 대시 연계 공격을 초기화.
		isDash = false;
		kvCluster.Set_data(Keys.Draw, conValues.Drawing);
	}

	void Release_ScreenDraw() {
		kvCluster.Set_data(Keys.Draw, conValues.None);
	}
	
	void Press_ScreenDirection() {
		isPressingDirButton = true;
		// Reads the touch first so the flags reflect it before the dash windows are checked. A
		// touch outside the box leaves the flags as they were.
		checkScreenDirInput();
		
		// Check Up
		if (isUp && DashUp > 0) {
			isDash = true;
			resetDashTime();
		}
		
		// Check Down
		if (isDown && DashDown > 0) {
			isDash = true;
			resetDashTime();
		}

		// Check Left
		if (isLeft && DashLeft > 0) {
			isDash = true;
			resetDashTime();
		}
		
		// Check Right
		if (isRight && DashRight > 0) {
			isDash = true;
			resetDashTime();
		}
	}
	
	void Release_ScreenDirection() {
		// Check Up
		if (isUp) {DashUp = DashTime;}
		
		// Check Down
		if (isDown) {DashDown = DashTime;}
		
		// Check Left
		if (isLeft) {DashLeft = DashTime;}
		
		// Check Right
		if (isRight) {DashRight = DashTime;}
		
		// The flags are read above to open the windows of the directions held at release, and only
		// then are they cleared.
		isUp = false;
		isDown = false;
		isLeft = false;
		isRight = false;
		
		isPressingDirButton = false;
	}
	
	Vector2 get_InRangeTouch() {
		Vector2 dButton = this.dButtonPosition;
		// Returns the first touch inside the box, in touch order, and ignores later ones. If no
		// touch is in range it returns Vector2.zero, which callers treat as no touch.
		for (int i = 0; i < Input.touchCount; i++) {
			Touch TouchObj = Input.touches[i];
			if (ButtonRange.Left + dButton.x > TouchObj.position.x ||	// 조이스틱 좌우
				ButtonRange.Right + dButton.x < TouchObj.position.x) {
				continue;
			}
			
			if (ButtonRange.Top + dButton.y > TouchObj.position.y ||
				ButtonRange.Bottom + dButton.y < TouchObj.position.y) {
				continue;
			}
			
			InRangePosition = TouchObj.position;
			return TouchObj.position;
		}
		InRangePosition = Vector2.zero;
		return Vector2.zero;
	}

	#endregion
}
