/*
 * Records how a target object moves while a clip plays, as time-stamped positions measured from
 * where the target stood at the start. Record creates the guide objects and installs MessageLoop
 * as the LateUpdate callback. Each LateUpdate then stores one sample until the animation of the
 * CharacterAction__PS0004 stops; at that point the loop is cleared and the callback passed to Init
 * is invoked. Init must supply both ca and that callback before the first LateUpdate after Record.
 */
using UnityEngine;

public class TrackMoverRecorder__PS0007 : MonoBehaviour {
  public delegate void Del_EndRecord();
  private Del_EndRecord endRocord;
  public Del_MessageLoop _messageLoop;
  
  public delegate bool Del_MessageLoop( TrackMoverRecorder__PS0007 _recorder );
  
  public GameObject targetObject;
  public int RecCount = -1;
  [HideInInspector] public GameObject OriginGuide;
  [HideInInspector] public GameObject DeltaGuide;
  public float RecTime;
  public ZENRIVAN.TrackMover.Data recData;
  public bool isWrite_AdjustHeight;
  [HideInInspector] public CharacterAction__PS0004 ca;

  public void Init( Del_EndRecord _endRocord, CharacterAction__PS0004 _ca ) {
    endRocord = _endRocord;
    ca = _ca;
  }




  /** 메시지 루프 **/
  void LateUpdate() {
    // The callback runs on each frame until it returns true; it is then cleared, and nothing runs
    // until the next Record.
    if( _messageLoop != null && _messageLoop(this) ) {
      _messageLoop = null;
    }
  }
  public void Record( string _ClipName ) {
    _recorderMethods.EntryPoint(this, _ClipName);
  }

  class _recorderMethods {
    public static void EntryPoint( TrackMoverRecorder__PS0007 _recorder, string _ClipName ) {
      Init( _recorder, _ClipName );
    }

    public static void Init(TrackMoverRecorder__PS0007 _recorder, string _ClipName) {
      // Overwrites any loop already installed, so a new Record takes over from one that has not
      // finished.
      _recorder._messageLoop = MessageLoop;
      _recorder.RecTime = 0;
      _recorder.isWrite_AdjustHeight = false;
      
      // A recording still running gives way: its guides go first.
      if( _recorder.OriginGuide != null ) {  Destroy(_recorder.OriginGuide);  }
      if( _recorder.DeltaGuide != null ) {  Destroy(_recorder.DeltaGuide);  }
      // OriginGuide is placed at the target and then unparented, so it stays fixed at the start
      // pose as the reference frame.
      _recorder.OriginGuide = new GameObject("OriginGuide");
      _recorder.OriginGuide.transform.parent = _recorder.targetObject.transform;
      _recorder.OriginGuide.transform.localPosition = Vector3.zero;
      _recorder.OriginGuide.transform.parent = null;
      
      // DeltaGuide stays a child of the target between samples.
      _recorder.DeltaGuide = new GameObject("Guide");
      _recorder.DeltaGuide.transform.parent = _recorder.targetObject.transform;
      _recorder.DeltaGuide.transform.localPosition = Vector3.zero;
      
      _recorder.recData = new ZENRIVAN.TrackMover.Data();
      _recorder.recData.ClipName = _ClipName;
    }
    
    
    public static bool MessageLoop( TrackMoverRecorder__PS0007 _recorder ) {
      if( !_recorder.ca.animation.isPlaying ) {
        // Only OriginGuide is removed here; DeltaGuide lives on until the next Record destroys it.
        Destroy(_recorder.OriginGuide);
        _recorder.endRocord();
        return true;
      }
      
      deltaSave(_recorder);
      return false;
    }
    
    public static void deltaSave(TrackMoverRecorder__PS0007 _recorder) {
      // Snapping the guide to the target and reparenting it under OriginGuide keeps its world
      // position, so its local position becomes the offset from the start. A target that has moved
      // 2 units along OriginGuide's forward axis gives (0, 0, 2).
      _recorder.DeltaGuide.transform.parent = _recorder.targetObject.transform;
      _recorder.DeltaGuide.transform.localPosition = Vector3.zero;
      _recorder.DeltaGuide.transform.parent = _recorder.OriginGuide.transform;
      
      // Each sample is stamped with the action's PlayTime at the moment it is taken.
      _recorder.RecTime = _recorder.ca.PlayTime;
      ZENRIVAN.TrackMover.DeltaPosition deltaPos = new ZENRIVAN.TrackMover.DeltaPosition(_recorder.RecTime, _recorder.DeltaGuide.transform.localPosition);
      _recorder.recData.Positions.Add(deltaPos);
      
      // 최초 한번만 실행
      // 캐릭터 높이 보정값 기록
      if( !_recorder.isWrite_AdjustHeight ) {
        // 구한 값이 캐릭터의 높이 보정값이다.
        float originAdjust_att = _recorder.ca.lockMaker.transform.localPosition.y;
        // A temporary object at the target's position, reparented under ca's transform, gives the
        // target's height in ca's local frame. That y value is stored once, on the first sample.
        GameObject tempMaker = new GameObject("tempMaker");
        tempMaker.transform.parent = _recorder.targetObject.transform;
        tempMaker.transform.localPosition = Vector3.zero;
        
        tempMaker.transform.parent = _recorder.ca.transform;
        
        float adjustHeight = tempMaker.transform.localPosition.y;
        Destroy(tempMaker);
        _recorder.recData.adjustHeight = adjustHeight;
        
        _recorder.isWrite_AdjustHeight = true;
      }
    }
  }
}
