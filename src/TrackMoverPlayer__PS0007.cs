/*
 * Moves a character along recorded position tracks while its animation plays, and keeps a running
 * height that repositions its colliders every frame. Tracks come from a text asset parsed into a
 * Data_SheetGrade and are looked up by clip name. A char play moves the character itself by each
 * frame's change in the interpolated track position, then blends its height toward the clip's
 * recorded height. A double play moves a separate dummy along the track, while a heightBlending
 * shifts the character by the negated recorded height and shifts it back when the play ends. The
 * two play classes share the marker objects, all three helpers write adjustHeight, and LateUpdate
 * runs them before the colliders read that height.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.TrackMover;

public class TrackMoverPlayer__PS0007 : MonoBehaviour
{
  /// <summary>
  /// Receives adjustHeight minus TPoseTargetHeight every LateUpdate; double plays also read its
  /// colliderbaseHeight.
  /// </summary>
  public CP_MainColliderAdjuster__PS0007 MainAdjuster;
  /// <summary>
  /// Checked by char plays only: each zeroes that axis of the per-frame step before the step is
  /// applied in the character's local frame.
  /// </summary>
  public bool Lock_xMove;
  public bool Lock_zMove;
  private _DoublePlay _doublePlay;
  private _CharPlay _charPlay;
  /// <summary>
  /// Blends height changes onto the character over time; LateUpdate drops it once its time is used
  /// up, and End_Anim finishes it at once before starting another.
  /// </summary>
  private heightBlending hBlending;
  public TextAsset tmDataFile;
  /// <summary>
  /// Set by the first play so TPoseTargetHeight is read only once; later plays keep that value.
  /// </summary>
  public bool isDataInit;
  /// <summary>
  /// Filled from the children in Awake; each one gets Collider_set_Height every LateUpdate, after
  /// MainAdjuster is repositioned.
  /// </summary>
  public CP_ColliderAdjuster__PS0007[] cAdjuster;
  public float TPoseTargetHeight;
  /// <summary>
  /// Running height: it starts equal to TPoseTargetHeight and then changes by track y steps, height
  /// blends and double-play resets; the colliders get its difference from TPoseTargetHeight.
  /// </summary>
  public float adjustHeight;
  private Data_SheetGrade _tmDatas;
  private GameObject _maker;
  private GameObject preMaker;
  private GameObject nowMaker;
  private GameObject _roadMaker;
  private GameObject preRoadMaker;
  private GameObject _dummy;
  private float _j = 1f;

  /// <summary>
  /// Assigning a value ends the current double play first through End_Anim, which reads the old
  /// play to queue its height back; the new value is stored only after that.
  /// </summary>
  private _DoublePlay run_doublePlay
  {
    get
    {
      return this._doublePlay;
    }
    set
    {
      this.End_Anim();
      this._doublePlay = value;
    }
  }

  private _CharPlay run_charPlay
  {
    get
    {
      return this._charPlay;
    }
    set
    {
      this._charPlay = value;
    }
  }

  /// <summary>
  /// Parsed from the tmDataFile text on first read and cached after that.
  /// </summary>
  public Data_SheetGrade tmDatas
  {
    get
    {
      if (this._tmDatas == null)
        this._tmDatas = new Data_SheetGrade(this.tmDataFile.text);
      return this._tmDatas;
    }
  }

  /// <summary>
  /// Creates the origin marker under this object, with the previous and current markers under it,
  /// on first read or after it is destroyed; reading it is what creates preMaker and nowMaker.
  /// </summary>
  private GameObject maker
  {
    get
    {
      if (this._maker == null)
      {
        this._maker = new GameObject("Origin Maker");
        this.preMaker = new GameObject("pref Maker");
        this.nowMaker = new GameObject("now Maker");
        this._maker.transform.parent = this.transform;
        this.preMaker.transform.parent = this._maker.transform;
        this.nowMaker.transform.parent = this._maker.transform;
      }
      return this._maker;
    }
  }

  /// <summary>
  /// Created without a parent; each Move reparents it under the moving object and zeroes it, so its
  /// child preRoadMaker offsets in that object's local space.
  /// </summary>
  private GameObject roadMaker
  {
    get
    {
      if (this._roadMaker == null)
      {
        this._roadMaker = new GameObject("road Maker");
        this.preRoadMaker = new GameObject("pre Road Maker");
        this.preRoadMaker.transform.parent = this._roadMaker.transform;
      }
      return this._roadMaker;
    }
  }

  /// <summary>
  /// Instantiated once from the DummyResource prefab and reused by later double plays as the object
  /// the track moves.
  /// </summary>
  private GameObject dummy
  {
    get
    {
      if (this._dummy == null)
      {
        GameObject original = (GameObject) Resources.Load(_DoublePlay.DummyResource , typeof (GameObject));
        this._dummy = (GameObject) Object.Instantiate(original);
      }
      return this._dummy;
    }
  }

  public void DoublePlay(CharacterAction__PS0004 _ca, Data _data)
  {
    this.DoublePlay_Entry(_ca , _data);
  }

  /// <summary>
  /// If no clip with that name exists, get_Data returns null and the clip plays in place.
  /// </summary>
  public void CharMovePlay(CharacterAction__PS0004 _ca, string _animName, float _customHeight)
  {
    Data data = this.tmDatas.get_Data(_animName);
    this.CharMovePlay(_ca , data , _customHeight);
  }

  public void CharMovePlay( CharacterAction__PS0004 _ca , Data _data , float _customHeight)
  {
    // DataInit runs before the play is built, so on the first play adjustHeight already holds the
    // T-pose height that the new play's height blend is measured from.
    this.DataInit(_ca);
    // Without a recorded path there is nothing to follow, and an earlier play stops.
    this.run_charPlay = _data == null ? null : new _CharPlay(_data, _ca, this, this.gameObject, this.maker, this.preMaker, this.nowMaker, this.roadMaker, this.preRoadMaker, 0, _customHeight);
  }

  /// <summary>
  /// Only adjusters present in the hierarchy at Awake are collected.
  /// </summary>
  private void Awake()
  {
    this.cAdjuster = this.GetComponentsInChildren<CP_ColliderAdjuster__PS0007>();
  }

  /// <summary>
  /// Logs an error naming this object when no CharacterPhysics__PS0007 sits on the same GameObject.
  /// </summary>
  private void Check_needComp()
  {
    CharacterPhysics__PS0007 cPhy = this.GetComponent<CharacterPhysics__PS0007>();
    if (cPhy == null)
      Debug.LogError(string.Format("'{0}' Obj is no set 'CharacterPhysics__PS0007' comp to cPhy valiable.\n'{1}' required that" , this.name , "TrackMoverPlayer__PS0007"));
  }

  private void DataInit(CharacterAction__PS0004 _ca)
  {
    if (this.isDataInit)
      return;
    // The lockMaker's height in its parent's space at the first play becomes the reference that
    // the collider offset is measured from.
    this.TPoseTargetHeight = _ca.lockMaker.transform.localPosition.y;
    this.adjustHeight = this.TPoseTargetHeight;
    this.isDataInit = true;
  }

  /// <summary>
  /// Order matters here: both plays and the blend change adjustHeight first, so the colliders read
  /// this frame's final value. Example: TPoseTargetHeight 1.0 and adjustHeight 0.7 pass -0.3 to
  /// MainAdjuster.
  /// </summary>
  private void LateUpdate()
  {
    if (this.run_charPlay != null)
      this.run_charPlay.LateUpdate();
    if (this.run_doublePlay != null)
      this.run_doublePlay.LateUpdate();
    // The blend's LateUpdate returns true once its time is used up, and the finished blend is then
    // dropped.
    if (this.hBlending != null && this.hBlending.LateUpdate())
      this.hBlending = null;
    float _constructorHeight = this.adjustHeight - this.TPoseTargetHeight;
    this.MainAdjuster.repositioning_Collider(_constructorHeight);
    foreach (CP_ColliderAdjuster__PS0007 adjuster in this.cAdjuster)
      adjuster.Collider_set_Height();
  }

  /// <summary>
  /// The clip starts before the dummy is placed at the character, and the new play then replaces
  /// any earlier one. A char play stops, since both move the same markers.
  /// </summary>
  public void DoublePlay_Entry(CharacterAction__PS0004 _ca, Data _data)
  {
    this.run_charPlay = null;
    _ca.PlayAction(_data.ClipName, 1f, 0f, -1f, WrapMode.Once);
    // The dummy starts at the character's world position, so the track's steps are applied from
    // there.
    this.dummy.transform.position = new Vector3(_ca.transform.position.x, _ca.transform.position.y, _ca.transform.position.z);
    // Arguments are evaluated left to right, so maker and roadMaker are read first and, on first
    // use, create preMaker, nowMaker and preRoadMaker before those fields are passed. The char
    // play's construction relies on the same order.
    this.run_doublePlay = new _DoublePlay(this.End_DlublePlay, _data, this.dummy, _ca, this.maker, this.preMaker, this.nowMaker, this.roadMaker, this.preRoadMaker, this);
  }

  /// <summary>
  /// Passed to each double play, which calls it after every one of its LateUpdate steps; it does
  /// nothing.
  /// </summary>
  private void End_DlublePlay()
  {
  }

  /// <summary>
  /// Public, and also run by the run_doublePlay setter; it does nothing when there is no current
  /// double play.
  /// </summary>
  public void End_Anim()
  {
    if (this._doublePlay == null)
      return;
    if (this.hBlending != null)
      this.hBlending.adjust_Delta(60000f);
    // The new blend moves the character by the play's recorded height over that play's blending
    // time, reversing the negated height the play queued at its start.
    this.hBlending = new heightBlending(this._doublePlay.get_blendingTime(), this);
    this.hBlending.Heights.Add(this._doublePlay.restoure_Height());
    // Cleared directly rather than through run_doublePlay, so the setter does not call End_Anim
    // again.
    this._doublePlay = null;
  }

  /// <summary>
  /// Drives the character itself through one loop of a track: each LateUpdate samples the track at
  /// the action's play time, applies the step since the last frame, and blends the height toward
  /// the clip's target.
  /// </summary>
  private class _CharPlay
  {
    private Data data;
    private CharacterAction__PS0004 ca;
    private TrackMoverPlayer__PS0007 tm;
    private GameObject targetObject;
    private GameObject OriginMaker;
    private GameObject preMaker;
    private GameObject nowMaker;
    private GameObject RoadMaker;
    private GameObject preRoadMaker;
    /// <summary>
    /// Loop count of the action this play was created for; a higher count makes LoopCounting start
    /// a fresh play.
    /// </summary>
    private int LoopIndex;
    /// <summary>
    /// Key index where the last search stopped; later searches start from there.
    /// </summary>
    private int findedIndex;
    /// <summary>
    /// Total height to add over the blend; totalTime_to_adjust is the blend's duration and
    /// runTime_to_adjust the time spent so far.
    /// </summary>
    private float height_to_adjust;
    private float Applied_height_to_adjust;
    private float runTime_to_adjust;
    private float totalTime_to_adjust;
    private float customHeight;

    public _CharPlay(Data _data, CharacterAction__PS0004 _ca, TrackMoverPlayer__PS0007 _tm, GameObject _targetObject, GameObject _OriginMaker, GameObject _preMaker, GameObject _nowMaker, GameObject _RoadMaker, GameObject _preRoadMaker, int _LoopIndex, float _customHeight)
    {
      this.data = _data;
      this.ca = _ca;
      this.tm = _tm;
      this.targetObject = _targetObject;
      this.OriginMaker = _OriginMaker;
      this.preMaker = _preMaker;
      this.nowMaker = _nowMaker;
      this.RoadMaker = _RoadMaker;
      this.preRoadMaker = _preRoadMaker;
      this.LoopIndex = _LoopIndex;
      this.customHeight = _customHeight;
      this.MakerInit();
      this.InitAdjustData();
    }

    /// <summary>
    /// Zeroing the markers makes the first step equal the first sampled track position, since
    /// preMaker starts at the origin.
    /// </summary>
    private void MakerInit()
    {
      this.OriginMaker.transform.localPosition = Vector3.zero;
      this.preMaker.transform.localPosition = Vector3.zero;
      this.nowMaker.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// LoopCounting runs first, so on a loop rollover the frame goes to the fresh play instead of
    /// searching from the old play's key index.
    /// </summary>
    public void LateUpdate()
    {
      if (this.LoopCounting())
        return;
      this.move_LateUpdate();
      this.adjust_LateUpdate();
    }

    /// <summary>
    /// When the action's LoopCount passes LoopIndex, the play replaces itself with a new one for
    /// that count, with markers zeroed, the key search back at the start and the height blend
    /// recomputed, and runs the new play's LateUpdate in this same frame. Example: LoopIndex 0 and
    /// LoopCount 1 give a new play with LoopIndex 1, which the same check then leaves running.
    /// </summary>
    public bool LoopCounting()
    {
      if (this.ca.playInfor.LoopCount <= this.LoopIndex)
        return false;
      this.tm.run_charPlay = new _CharPlay(this.data, this.ca, this.tm, this.targetObject, this.OriginMaker, this.preMaker, this.nowMaker, this.RoadMaker, this.preRoadMaker, this.ca.playInfor.LoopCount, this.customHeight);
      this.tm.run_charPlay.LateUpdate();
      return true;
    }

    private void move_LateUpdate()
    {
      int _small_Index = -1;
      int _large_Index = -1;
      this.get_Index(ref _small_Index, ref _large_Index);
      Vector3 _deltaDistance = this.Move(_small_Index, _large_Index);
      // Vertical track motion also counts toward the collider height.
      tm.adjustHeight += _deltaDistance.y;
    }

    /// <summary>
    /// Finds the first key whose time is at or after PlayTime and pairs it with the key before it.
    /// Before the first key both indexes are 0, and past the last key both are the last index.
    /// Example: key times 0, 0.5 and 1.0 with PlayTime 0.7 give 1 and 2. The scan resumes from
    /// findedIndex, so keys before it are not found again if PlayTime goes back.
    /// </summary>
    private bool get_Index(ref int _small_Index, ref int _large_Index)
    {
      for (int i = this.findedIndex; i < this.data.Positions.Count; ++i)
      {
        DeltaPosition position = this.data.Positions[i];
        if (position.time >= this.ca.PlayTime)
        {
          this.findedIndex = i;
          if (i == 0)
          {
            _small_Index = 0;
            _large_Index = 0;
            break;
          }
          _large_Index = i;
          _small_Index = i - 1;
          break;
        }
      }
      if (_large_Index == -1)
      {
        _large_Index = this.data.Positions.Count - 1;
        _small_Index = _large_Index;
        return true;
      }
      return false;
    }

    /// <summary>
    /// t is the fraction of the way between the two key times: keys at 0.5 and 1.0 with PlayTime
    /// 0.7 give 0.4. Equal key times leave t at 0, so the single key's position is used.
    /// </summary>
    private Vector3 Move(int _small_Index, int _large_Index)
    {
      DeltaPosition position1 = this.data.Positions[_small_Index];
      DeltaPosition position2 = this.data.Positions[_large_Index];
      float keySpan = position2.time - position1.time;
      float elapsed = this.ca.PlayTime - position1.time;
      float t = 0.0f;
      if (keySpan != 0.0f)
        t = elapsed / keySpan;
      this.nowMaker.transform.localPosition = Vector3.Lerp(position1.Position, position2.Position, t);
      // The step is the change in track position since the last frame, with preMaker holding the
      // previous sample.
      Vector3 delta = new Vector3(this.nowMaker.transform.localPosition.x - this.preMaker.transform.localPosition.x, this.nowMaker.transform.localPosition.y - this.preMaker.transform.localPosition.y, this.nowMaker.transform.localPosition.z - this.preMaker.transform.localPosition.z);
      if (this.tm.Lock_xMove)
        delta = new Vector3(0.0f, delta.y, delta.z);
      if (this.tm.Lock_zMove)
        delta = new Vector3(delta.x, delta.y, 0.0f);
      // RoadMaker is reparented under the object and zeroed in position and rotation, so
      // offsetting preRoadMaker by the step moves it along the object's own axes; the object then
      // takes preRoadMaker's world position.
      this.RoadMaker.transform.parent = this.targetObject.transform;
      this.RoadMaker.transform.localPosition = Vector3.zero;
      this.RoadMaker.transform.localEulerAngles = Vector3.zero;
      this.preRoadMaker.transform.localPosition = Vector3.zero;
      this.preRoadMaker.transform.localEulerAngles = Vector3.zero;
      this.preRoadMaker.transform.localPosition = new Vector3(this.preRoadMaker.transform.localPosition.x + delta.x, this.preRoadMaker.transform.localPosition.y + delta.y, this.preRoadMaker.transform.localPosition.z + delta.z);
      this.targetObject.transform.position = new Vector3(this.preRoadMaker.transform.position.x, this.preRoadMaker.transform.position.y, this.preRoadMaker.transform.position.z);
      // Saving the current sample makes the next frame's step relative to this one.
      this.preMaker.transform.localPosition = new Vector3(this.nowMaker.transform.localPosition.x, this.nowMaker.transform.localPosition.y, this.nowMaker.transform.localPosition.z);
      return delta;
    }

    private void InitAdjustData()
    {
      this.Applied_height_to_adjust = 0.0f;
      this.runTime_to_adjust = 0.0f;
      // Target minus current, plus the custom offset. Example: clip height 0.5, current height 1.2
      // and custom height 0 give -0.7 to blend in.
      this.height_to_adjust = this.data.adjustHeight - tm.adjustHeight + this.customHeight;
      this.totalTime_to_adjust = this.ca.blendingTime;
    }

    /// <summary>
    /// Adds height_to_adjust times each frame's share of the blend time, trimming the last frame so
    /// the total is exact. Example: -0.6 over 0.3 s with 0.2 s frames adds -0.4, then -0.2 once the
    /// 0.1 s overshoot is removed. With a blend time of 0 the first check returns, so nothing is
    /// added.
    /// </summary>
    private void adjust_LateUpdate()
    {
      if (this.runTime_to_adjust >= this.totalTime_to_adjust)
        return;
      float deltaTime = Time.deltaTime;
      this.runTime_to_adjust += deltaTime;
      if (this.runTime_to_adjust > this.totalTime_to_adjust)
      {
        float overshoot = this.runTime_to_adjust - this.totalTime_to_adjust;
        deltaTime -= overshoot;
      }
      float ratio = deltaTime / this.totalTime_to_adjust;
      float _height = this.height_to_adjust * ratio;
      // The height goes straight onto the object's world y and into adjustHeight, so position and
      // collider offset move together.
      this.targetObject.transform.position = new Vector3(this.targetObject.transform.position.x, this.targetObject.transform.position.y + _height, this.targetObject.transform.position.z);
      tm.adjustHeight += _height;
    }
  }

  /// <summary>
  /// Moves the dummy along a track while the player's heightBlending shifts the character's height.
  /// It stays current until it is replaced through run_doublePlay or End_Anim runs.
  /// </summary>
  private class _DoublePlay
  {
    public const string DummyResource = "0007.TrackMover/Dummy";
    private Del_endMethod endMethod;
    private Data data;
    private int findedIndex;
    private GameObject TargetObject;
    private GameObject OriginMaker;
    private GameObject preMaker;
    private GameObject nowMaker;
    private GameObject RoadMaker;
    private GameObject preRoadMaker;
    private CharacterAction__PS0004 ca;
    /// <summary>
    /// False until the first LateUpdate has queued this play's height into the blend.
    /// </summary>
    private bool isAdjust_from_Lock;
    private TrackMoverPlayer__PS0007 tm;

    public _DoublePlay(Del_endMethod _endMethod, Data _data, GameObject _targetObject, CharacterAction__PS0004 _ca, GameObject _OriginMaker, GameObject _preMaker, GameObject _nowMaker, GameObject _RoadMaker, GameObject _preRoadMaker, TrackMoverPlayer__PS0007 _tm)
    {
      this.endMethod = _endMethod;
      this.data = _data;
      this.TargetObject = _targetObject;
      this.ca = _ca;
      this.OriginMaker = _OriginMaker;
      this.preMaker = _preMaker;
      this.nowMaker = _nowMaker;
      this.RoadMaker = _RoadMaker;
      this.preRoadMaker = _preRoadMaker;
      this.tm = _tm;
      this.MakerInit();
    }

    private void MakerInit()
    {
      this.OriginMaker.transform.localPosition = Vector3.zero;
      this.preMaker.transform.localPosition = Vector3.zero;
      this.nowMaker.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Uses the same sampling and step as a char play, but has no axis locks and no loop handling,
    /// and it runs the end callback after every frame.
    /// </summary>
    public void LateUpdate()
    {
      int _small_Index = -1;
      int _large_Index = -1;
      this.get_Index(ref _small_Index, ref _large_Index);
      Vector3 _deltaDistance = this.Move(_small_Index, _large_Index);
      this.adjust_Height(_deltaDistance);
      this.endMethod();
    }

    /// <summary>
    /// On the first frame only, it either starts a blend over the action's blending time or, if one
    /// is running, resets adjustHeight to MainAdjuster's colliderbaseHeight less that blend's first
    /// height. Either way it then queues the negated clip height. On every frame it adds the step's
    /// y.
    /// </summary>
    private void adjust_Height(Vector3 _deltaDistance)
    {
      if (!this.isAdjust_from_Lock)
      {
        if (this.tm.hBlending == null)
        {
          this.tm.hBlending = new heightBlending(this.ca.blendingTime, this.tm);
        }
        else
        {
          tm.adjustHeight = this.tm.MainAdjuster.colliderbaseHeight;
          tm.adjustHeight -= this.tm.hBlending.Heights[0];
          Debug.Log(this.tm.adjustHeight);
        }
        // Negated here and added back as a positive value by End_Anim, so the offset is reversed
        // when the play ends.
        this.tm.hBlending.Heights.Add(this.data.adjustHeight * -1f);
        this.isAdjust_from_Lock = true;
      }
      this.tm.adjustHeight += _deltaDistance.y;
    }

    /// <summary>
    /// Same search as the char play's: the first key at or after PlayTime is paired with the one
    /// before it, clamped to the first or last key.
    /// </summary>
    private bool get_Index(ref int _small_Index, ref int _large_Index)
    {
      for (int i = this.findedIndex; i < this.data.Positions.Count; ++i)
      {
        DeltaPosition position = this.data.Positions[i];
        if (position.time >= this.ca.PlayTime)
        {
          this.findedIndex = i;
          if (i == 0)
          {
            _small_Index = 0;
            _large_Index = 0;
            break;
          }
          _large_Index = i;
          _small_Index = i - 1;
          break;
        }
      }
      if (_large_Index == -1)
      {
        _large_Index = this.data.Positions.Count - 1;
        _small_Index = _large_Index;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Same interpolation and local-space step as the char play, applied to the dummy and without
    /// axis locks.
    /// </summary>
    private Vector3 Move(int _small_Index, int _large_Index)
    {
      DeltaPosition position1 = this.data.Positions[_small_Index];
      DeltaPosition position2 = this.data.Positions[_large_Index];
      float keySpan = position2.time - position1.time;
      float elapsed = this.ca.PlayTime - position1.time;
      float t = 0.0f;
      if (keySpan != 0.0f)
        t = elapsed / keySpan;
      this.nowMaker.transform.localPosition = Vector3.Lerp(position1.Position, position2.Position, t);
      Vector3 delta = new Vector3(this.nowMaker.transform.localPosition.x - this.preMaker.transform.localPosition.x, this.nowMaker.transform.localPosition.y - this.preMaker.transform.localPosition.y, this.nowMaker.transform.localPosition.z - this.preMaker.transform.localPosition.z);
      this.RoadMaker.transform.parent = this.TargetObject.transform;
      this.RoadMaker.transform.localPosition = Vector3.zero;
      this.RoadMaker.transform.localEulerAngles = Vector3.zero;
      this.preRoadMaker.transform.localPosition = Vector3.zero;
      this.preRoadMaker.transform.localEulerAngles = Vector3.zero;
      this.preRoadMaker.transform.localPosition = new Vector3(this.preRoadMaker.transform.localPosition.x + delta.x, this.preRoadMaker.transform.localPosition.y + delta.y, this.preRoadMaker.transform.localPosition.z + delta.z);
      this.TargetObject.transform.position = new Vector3(this.preRoadMaker.transform.position.x, this.preRoadMaker.transform.position.y, this.preRoadMaker.transform.position.z);
      this.preMaker.transform.localPosition = new Vector3(this.nowMaker.transform.localPosition.x, this.nowMaker.transform.localPosition.y, this.nowMaker.transform.localPosition.z);
      return delta;
    }

    /// <summary>
    /// The clip's recorded height, which End_Anim blends back onto the character.
    /// </summary>
    public float restoure_Height()
    {
      return this.data.adjustHeight;
    }

    /// <summary>
    /// The action's blend time, reused as the length of the end blend.
    /// </summary>
    public float get_blendingTime()
    {
      return this.ca.blendingTime;
    }

    public delegate void Del_endMethod();
  }

  /// <summary>
  /// Applies a list of height changes to the player over one blend time, moving the player's world
  /// y and adjustHeight by the same amounts.
  /// </summary>
  private class heightBlending
  {
    private float BlendingTime;
    private float Runtime;
    private TrackMoverPlayer__PS0007 tmPlayer;
    public List<float> Heights = new List<float>();

    public heightBlending(float _BlendingTime, TrackMoverPlayer__PS0007 _tmPlayer)
    {
      this.BlendingTime = _BlendingTime;
      this.tmPlayer = _tmPlayer;
    }

    /// <summary>
    /// Returns true on the frame the blend time runs out.
    /// </summary>
    public bool LateUpdate()
    {
      return this.adjust_Delta(Time.deltaTime);
    }

    /// <summary>
    /// The step is capped at the remaining time, so the total moved equals each height; a blending
    /// time of 0 moves it all at once. It returns true once the time is used up.
    /// </summary>
    public bool adjust_Delta(float _moveTime)
    {
      bool isTimeUsedUp = false;
      float step = _moveTime;
      float remainingTime = this.BlendingTime - this.Runtime;
      if (step >= remainingTime)
      {
        step = remainingTime;
        isTimeUsedUp = true;
      }
      this.Runtime += step;
      foreach (float height in this.Heights)
      {
        // Example: BlendingTime 0.5, a step of 0.1 and a height of -1 move -0.2 on this call.
        float heightStep = this.BlendingTime == 0f ? height : step * height / this.BlendingTime;
        tmPlayer.transform.position = new Vector3(tmPlayer.transform.position.x, tmPlayer.transform.position.y + heightStep, tmPlayer.transform.position.z);
        this.tmPlayer.adjustHeight += heightStep;
      }
      return isTimeUsedUp;
    }
  }
}
