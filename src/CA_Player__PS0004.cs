/*
 * Draws a debug GUI on every OnGUI pass for browsing, tuning and playing the animations of a
 * CharacterAction__PS0004. OnGUI calls two nested static helper classes in turn, and each passes
 * along cAction and this component. The helpers read and write PlayIndex, Speed, StartCut, EndCut,
 * blendingTime, isLoop and isOriginLock directly on those two objects. Pre and Next cycle
 * PlayIndex through AnimName_ListUp, and Play sends the current settings to PlayAction. Because
 * Unity can call OnGUI several times per frame, each control is drawn and read again on every
 * pass.
 */
using UnityEngine;

public class CA_Player__PS0004 : MonoBehaviour {

  /// <summary>
  /// Holds the name of the clip last started with the Play button; it stays empty until Play is
  /// first pressed.
  /// </summary>
  public string LatelyAnim = string.Empty;

	/** 클래스 접근방식 **/
  public CharacterAction__PS0004 cAction;
  /// <summary>
  /// Set by the Loop Mode toggle; Play turns true into WrapMode.Loop and false into
  /// WrapMode.ClampForever.
  /// </summary>
  public bool isLoop;
  /// <summary>
  /// Set by the Origin Lock toggle and passed unchanged to PlayAction when Play is pressed.
  /// </summary>
  public bool isOriginLock;


	/***********************/
  /** OnGUI Method Part **/
  /***********************/
  /** effect : 노말 재생부와 옵션 함수를 호출한다 */
  void OnGUI() {
    // Both helpers dereference cAction at once, so it must be assigned before the first GUI pass.
    normalPlay_Inerface.EntryPoint( cAction, this );
    playOption_Interface.EntryPoint( cAction, this );
  }
  
		class normalPlay_Inerface {				// 기본 재생부
      /// <summary>
      /// Serves both as the top of the button row and as the 50-pixel width of each button.
      /// </summary>
      public const float baseHeight 	= 50;
      public const float baseLeft = 200;
			
			
      public static void EntryPoint (CharacterAction__PS0004 _ca, CA_Player__PS0004 _player) {
        preButton(_ca);
        nextButton(_ca);
        PlayInfor_Label(_ca);
        AnimPlay(_ca, _player);
        rewind(_ca);         
        Blending(_ca, _player);
        originLock(_ca, _player);
        
        show_Information(_ca);
      }
  
      public static void preButton(CharacterAction__PS0004 _ca) {
        if(GUI.Button(new Rect(baseLeft, baseHeight, baseHeight, 40), "Pre")) {
          // Wraps backwards: from index 0, Pre moves to the last clip at Count-1.
          _ca.PlayIndex--;
          if(_ca.PlayIndex < 0) {
            _ca.PlayIndex = _ca.AnimName_ListUp.Count-1;
          }
        }
      }
                
      public static void nextButton(CharacterAction__PS0004 _ca) {
        if(GUI.Button(new Rect(baseLeft+50, baseHeight, baseHeight, 40), "Next")) {
          // Wraps forwards: with 3 clips, Next from index 2 gives 3, which is reset to 0.
          _ca.PlayIndex++;
          if(_ca.PlayIndex >= _ca.AnimName_ListUp.Count) {
            _ca.PlayIndex = 0;
          }
        }
      }
  
      public static void PlayInfor_Label( CharacterAction__PS0004 _ca ) {
        // Shows the index, then the clip name; index 2 is shown as "2. " followed by that clip's
        // name.
        string str = string.Format("{0}. {1}",_ca.PlayIndex, _ca.AnimName_ListUp[_ca.PlayIndex]);
        GUI.Label( new Rect(baseLeft+110, 60, 300, 40), str);
      }

      public static void AnimPlay( CharacterAction__PS0004 _ca, CA_Player__PS0004 _player ) {
        if(GUI.Button(new Rect(baseLeft+410, baseHeight, baseHeight, 40), "Play")) {
          // Reads all settings at the moment of the click, so edits made to the fields later
          // affect only the next Play.
          _ca.PlayAction(_ca.AnimName_ListUp[_ca.PlayIndex], _ca.Speed, _ca.StartCut, _ca.EndCut, _player.isOriginLock, _player.isLoop ? WrapMode.Loop : WrapMode.ClampForever );
          _player.LatelyAnim = _ca.AnimName_ListUp[_ca.PlayIndex];
        }
      }
                      
      public static void rewind( CharacterAction__PS0004 _ca ) {
        if(GUI.Button(new Rect(baseLeft+465, baseHeight, baseHeight, 40), "Rewind")) {
          _ca.rewind_LastAnim();
        }
      }
              
      public static void Blending( CharacterAction__PS0004 _ca, CA_Player__PS0004 _player ) {
        GUI.Label(new Rect(baseLeft, 100, 150, 40), "AnimBlending Time : ");
              
        string str = _ca.blendingTime.ToString();
        // Adds a dot when the number prints without one (1 becomes "1."); TryParse still reads
        // "1." as 1.
        if( !str.Contains(".") ) {
          str += ".";
        }
        str = GUI.TextField(new Rect(baseLeft + 130, 100, baseHeight, 40), str);
        // A failed parse, such as an emptied field, writes 0 into blendingTime, because TryParse
        // sets its out value to 0 on failure.
        float.TryParse(str, out _ca.blendingTime);
      }

      public static void originLock(CharacterAction__PS0004 _ca, CA_Player__PS0004 _player) {
        _player.isOriginLock = GUI.Toggle(new Rect(baseLeft + 255, 100, 100, 40), _player.isOriginLock, "Origin Lock");
      }
  
      public static void show_Information(CharacterAction__PS0004 _ca) {
        // Full frame is length times frame rate; a 2-second clip at 30 fps shows 60.
        AnimationClip aniClip = _ca.animation.GetClip(_ca.AnimName_ListUp[_ca.PlayIndex]);
        string str = string.Format( "full Tiem : {0},    full Frame : {1},    {2} frame rate", 
                                  aniClip.length, aniClip.length*aniClip.frameRate, aniClip.frameRate );
        str += string.Format("\nIsStop : {0}", _ca.isStop());
        GUI.Label( new Rect(baseLeft, 150, 400, baseHeight), str);
      }
		}
    
	class playOption_Interface {							// 재생 옵션부
      /// <summary>
      /// A value of 0 puts the option row at the top of the screen, above the playback row at y 50.
      /// </summary>
      public const float baseHeight 	= 0;
      public const float baseLeft 	= 200;
      public static void EntryPoint(CharacterAction__PS0004 _cAction, CA_Player__PS0004 _player) {
        Speed_Interface(_cAction);
        StartEnd_Interface(_cAction);
        isLoop_Inteface(_cAction, _player);
      }
      
  		public static void Speed_Interface(CharacterAction__PS0004 _cAction) {
  			GUI.Label(new Rect(baseLeft, baseHeight, 50, 40), "Speed : ");
        string str = _cAction.Speed.ToString();
        if( !str.Contains(".") ) {
          str += ".";
        }
  			str = GUI.TextField(new Rect(baseLeft+50, baseHeight, 50, 40), str);
        // As with blending time, text that does not parse sets Speed to 0.
        float.TryParse(str, out _cAction.Speed);
  		}
      
      public static void StartEnd_Interface(CharacterAction__PS0004 _cAction) {
        GUI.Label(new Rect(baseLeft + 150, baseHeight, 100, 40), "PlayCut : ");

        string str1 = _cAction.StartCut.ToString();
        if( !str1.Contains(".") ) {
          str1 += ".";
        }
        str1 = GUI.TextField(new Rect(baseLeft + 230, baseHeight, 50, 40), str1);
        // A failed parse here sets StartCut to 0.
        float.TryParse(str1, out _cAction.StartCut);
        
        string str2 = _cAction.EndCut.ToString();
        if( !str2.Contains(".") ) {
          str2 += ".";
        }
        str2 = GUI.TextField(new Rect(baseLeft+280, baseHeight, 50, 40), str2);
        // A failed parse here sets EndCut to 0.
        float.TryParse(str2, out _cAction.EndCut);
      }
      
      public static void isLoop_Inteface(CharacterAction__PS0004 _cAction, CA_Player__PS0004 _player) {
        _player.isLoop = GUI.Toggle(new Rect(baseLeft + 400, baseHeight, 100, 40), _player.isLoop, "Loop Mode");
      }
  }
}
