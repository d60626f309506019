using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ties the animation, recorder, playback and physics components together and keeps the sheet of
/// recorded movement in a text file under the resource path.
/// </summary>
public class TrackMover__PS0007 : MonoBehaviour {
  
	/// Target이 되는 캐릭터 애니 클래스
  public CharacterAction__PS0004 player;
	/// 기록기.
  public TrackMoverRecorder__PS0007 _tmRecorder;
	/// 플레이기. 저장된 시트를 가지고 캐릭터 애니의 이동량을 계산
  public TrackMoverPlayer__PS0007 _tmPlayer;
	/// 캐릭터 물리 기능 부착. 기본 Unity 압력 사용 
  public CharacterPhysics__PS0007 _cPhy;
	
	/** 레퍼런스 **/
  public string resName = string.Empty;
  public string sysFile {
    get {
      // With no resource name the path is empty, so nothing is loaded at start.
      if( string.IsNullOrEmpty(resName) ) {  return string.Empty; }
      return string.Format("{0}/{1}.{2}", ZENRIVAN.Path.resourcePath, resName, suffix );
    }
  }
  public const string suffix = "txt";
  ZENRIVAN.TrackMover.Data_SheetGrade _dataSheet = new ZENRIVAN.TrackMover.Data_SheetGrade();

  
  
  public bool isDoublePlay;
	/** 체크필요 **/
  public bool isRec; /// 리코딩 중인가?
  
  /** 캐릭터 지면높이 보정값 리소스에 기록된 값을 실제 얻기 **/
  public float adjustHeight;
  /// 보정값 입력칸의 글자 (입력 중인 "-", "1." 도 그대로 둔다)
  string adjustHeightText;

  private _recAllAnim _recAll;
  
  void Awake() {
    loadSheet();
    // End_Recording is registered here, so each finished recording is appended to the sheet and
    // saved.
    _tmRecorder.Init(End_Recording, player);
  }
  
  void loadSheet() {
    string filePath = sysFile;
    if( string.IsNullOrEmpty(filePath) ) {  return;  }
    _dataSheet.Load(filePath);
  }
  
  
  /***********************/
  /** 체크 필요 Methods **/
  /***********************/
  void check_need_Comp() {
    if( player == null ) {
      Debug.LogError( string.Format("'{0}' obj no have '{1}' comp.\n'{2}' is need that", name, typeof(CharacterAction__PS0004).Name, typeof(TrackMover__PS0007).Name ));
    }
    
    if( _tmRecorder == null ) {
      Debug.LogError( string.Format("'{0}' obj no have '{1}' comp.\n'{2}' is need that", name, typeof(TrackMoverRecorder__PS0007).Name, typeof(TrackMover__PS0007).Name) );
    }
    
    if( _tmPlayer == null ) {
      Debug.LogError( string.Format("'{0}' obj no have '{1}' comp.\n'{2}' is need that", name, typeof(TrackMoverPlayer__PS0007).Name, typeof(TrackMover__PS0007).Name) );
    }

    if( _cPhy == null ) {
      Debug.LogError( string.Format("'{0}' obj no have '{1}' comp.\n'{2}' is need that", name, typeof(CharacterPhysics__PS0007).Name, typeof(TrackMover__PS0007).Name) );
    }
  }


  void OnGUI() {
    _characterPhysics.EntryPoint(this);
    _Interface.EntryPoint(this);
  }



  #region ----|> _Interface 사용한 컨트롤러 파트 <|----
	class _characterPhysics { 
    public const float baseHeight 	= 200;
    public const float baseLeft = 200;
		
		/** effect : Gravity_Toggler를 부른다 **/
		public static void EntryPoint(TrackMover__PS0007 _tm) {
			GravityToggle(_tm);
		}
		
		/** effect : 중력형 물리를 사용하고 GUI창을 확인하여 캐릭 이동 관련 변수 최종조정 **/
		public static void GravityToggle(TrackMover__PS0007 _tm) {
			_tm._cPhy.isGravity = GUI.Toggle(new Rect(baseLeft, baseHeight, 100, 40), _tm._cPhy.isGravity, "Use Gravity");
		}
	}
  /** _Interface : 캐릭터 기록, 플레이 UI 파트 **/
  class _Interface {
    public const float baseHeight 	= 240;
    public const float baseLeft = 200;
    
    // 인터페이스 기본 호출
    public static void EntryPoint(TrackMover__PS0007 _tm) {      
      recording(_tm);
      PlayList(_tm);
      
      isDoublePlay(_tm);
      animStop(_tm);
      recAllAnim(_tm);
      
      animStart_from_Set(_tm);
      AdjustHeight_Interface(_tm);
    }
    
    	/** effect : "여러개의 애니 파일에서 동시에 애니메이션을 플레이 한 것 같이 동작" **/
    public static void isDoublePlay(TrackMover__PS0007 _tm) {
      _tm.isDoublePlay = GUI.Toggle( new Rect(baseLeft, baseHeight, 100, 40), _tm.isDoublePlay, "is Double Play" );
    }

    	/** effect :  "Play_Index에 있는 클립을 리코딩" **/
    public static void recording( TrackMover__PS0007 _tm ) {
      if( GUI.Button(new Rect(baseLeft, baseHeight+50, 100, 40), "Recording") ) {
        string clipName = _tm.player.AnimName_ListUp[_tm.player.PlayIndex];

        // Rewinds first and starts the recording in the callback, so sampling begins from the
        // clip's start.
        _tm.player.rewind_from_name( clipName,  startRect, _tm );
      }
    }

        /** effect : "모든(Animation에 기록된 애니를 말함) 애니를 리코딩" **/
    // 모든 애니에 대해 리코딩 명령을 내림
    public static void recAllAnim(TrackMover__PS0007 _tm) {
      if( GUI.Button( new Rect(baseLeft+105, baseHeight+50, 100, 40), "rec All Anim" ) ) {
        // Replacing the batch object restarts the record-all run from the first clip.
        _tm._recAll = new _recAllAnim(_tm);
      }
    }
    public static void startRect(string _clipName, object _param) {
      TrackMover__PS0007 _tm = (TrackMover__PS0007)_param;
      
      _tm.isRec = true;
      // Once is used so the clip ends and the recorder's loop can see playback stop.
      _tm.player.PlayAction(_clipName, _tm.player.Speed, _tm.player.StartCut, _tm.player.EndCut, WrapMode.Once);
      _tm._tmRecorder.Record(_clipName);
    }

    /** effect  : "start_from_Play_Index에 기록되어있는 값 사용" **/
	  public static void animStart_from_Set(TrackMover__PS0007 _tm) {
      // 해당 번호에 따라 플레이 원소 재생
      if( GUI.Button(new Rect(baseLeft, 340, 100, 40), "Play Anim") ) {

        string clipName = _tm.player.AnimName_ListUp[ _tm.player.PlayIndex ];
        _tm.player.PlayAction(clipName, _tm.player.Speed, _tm.player.StartCut, _tm.player.EndCut, true, WrapMode.Loop);
        _tm._tmPlayer.CharMovePlay(_tm.player, clipName, _tm.adjustHeight);
      }
    }

    public static void AdjustHeight_Interface(TrackMover__PS0007 _tm) {
      GUI.Label( new Rect(100, 340, 100, 40), "케릭터 높이보정값 : " );
      
      // The typed text is kept as it is; a failed parse, such as "-" or "", writes 0 into the height
      // adjustment.
      if( _tm.adjustHeightText == null ) {  _tm.adjustHeightText = _tm.adjustHeight.ToString();  }
      _tm.adjustHeightText = GUI.TextField(new Rect(150, 340, 50, 40), _tm.adjustHeightText);
      float.TryParse( _tm.adjustHeightText, out _tm.adjustHeight );
    }
    
		/** effect : 현재 플레이를 종료하고 원점으로 로직-데이터를 돌림 **/
    public static void animStop(TrackMover__PS0007 _tm) {
      if( GUI.Button(new Rect(baseLeft+105, 340, 100, 40), "Anim Stop") ) {
        _tm._tmPlayer.End_Anim();
      }
    }

		/** effect : 존재하는 애니 목록을 'player.AnimName_ListUp'에서 얻어오고 리스트버튼 출력 **/
    public static void PlayList(TrackMover__PS0007 _tm) {
      Rect baseRect = new Rect(baseLeft + 210, baseHeight, 300, 40);
      for(int i=0; i<_tm._dataSheet.Count; i++ ) {
        // Buttons stack downward one row height apart, for example item 2 sits 80 below the first.
        Rect rect = new Rect(baseRect.x, baseRect.y + baseRect.height * i, baseRect.width, baseRect.height);
        if( GUI.Button(rect, "Play : "+_tm._dataSheet[i].ClipName)) {
          if( _tm.isDoublePlay ) {
            _tm._tmPlayer.DoublePlay(_tm.player, _tm._dataSheet[i]);
          }
          else {
            _tm.player.PlayAction(_tm._dataSheet[i].ClipName, _tm.player.Speed, _tm.player.StartCut, _tm.player.EndCut, true, WrapMode.ClampForever);
            _tm._tmPlayer.CharMovePlay(_tm.player, _tm._dataSheet[i], _tm.adjustHeight);
          }
        }
      }
    }
  }
  #endregion
  
  
  public void End_Recording() {
    _dataSheet.Add_Data(_tmRecorder.recData);
    // The whole sheet is written back to the file after each recording.
    _dataSheet.Save(sysFile);
    // Clearing isRec lets the batch recorder move on to the next clip.
    isRec = false;
  }
  
  /// <summary>
  /// Records every clip in turn, one at a time, waiting while isRec is set.
  /// </summary>
  private class _recAllAnim {
    private TrackMover__PS0007 tMover;
    private List<string> animNames;
    private int NextIndex = 0;
    
    public _recAllAnim( TrackMover__PS0007 _tMover ) {
      tMover = _tMover;
      // Copies the names so the batch is unaffected if the list changes mid-run.
      animNames = new List<string>( tMover.player.AnimName_ListUp );
    }
    
    public void LateUpdate() {
      if( tMover.isRec ) {  return;  }
      if(NextIndex == animNames.Count) {
        Debug.Log("End rec All anim !!");
        tMover._recAll = null;
        return;
      }
      
      // isRec is set here and again in startRect, so the next clip cannot start before the rewind
      // callback runs.
      tMover.isRec = true;
      string clipName = animNames[NextIndex++];
      tMover.player.rewind_from_name(clipName, _Interface.startRect, tMover);

      Debug.Log(string.Format("{0}. Recording '{1}'", NextIndex, clipName));
    }
  }
  
  void Update() {
    if( _recAll != null ) {
      _recAll.LateUpdate();
    }
  }
}
