using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registers the clips listed by its ListSets on the Animation component. It plays each clip as a
/// fresh renamed copy with its own trim, speed and wrap settings, and calls EndCall once playback
/// ends.
/// </summary>
public class CharacterAction__PS0004 : MonoBehaviour
{
	//Character에 대한 Action은 reflection유도, Inspector작업 편리를 위해 ActionSet으로 보는 것을 권장한다.
	
	[SerializeField]
	private CA_ListSet__PS0004[] ListSets;
	
	public bool is_InitMark = false;		//Init을 초기화 하였다면 true가 됩니다.
	public bool AutoSet_LocalPositionZero = true;		//오브젝트에 부모 Tr이 있을 경우, _LocalPositionZero를 true로 활성화
	public bool LocalPositionZero;		//true일 경우 LocalPosition을 0으로 유지시킨다.
	public List<string> Resource_ListUp = new List<string>();		//Source의 Action 참조 리스트.
	public List<string> AnimName_ListUp = new List<string>();		//Animation의 이름 참조 리스트.
	
	
	
	public float Speed = 1;		//Animation의 실행 Speed를 조절한다.
	public float StartCut = 0.0f;		//Animation이 시작되는 부분을 컷한다.
	public float EndCut = -1.0f;		//Animation이 끝나는 부분을 컷한다. (-1은 원래 끝의 부분 초과임을 의미)
	public WrapMode warpMode;
	public Vector3 _originPosition = Vector3.zero;		//isOriginLock True일 때 위치 고정을 위한, 기준 위치. public X
	
	[HideInInspector]
	public int PlayIndex = 0;		//Play할 대상의 인덱스.
	public string playingClipName = string.Empty;		//실행중인 Clip_Name.
	public float blendingTime = 0.3f;		//다음 애니메이션이 실행될 시간 변환. (default 0.3f).
	
	
	public bool isOriginLock = false;		//객체를 이동시키지 않고, 움직임이 유지되도록 애니메이션을 실행시킨다.
	public GameObject lockObj;		//repositioning 대상을 찾음.
	[HideInInspector]
	public GameObject lockMaker;			//repositioning 기준점을 잡음.
	public System.Collections.Generic.List<string> Played_animNames = new List<string>();		//플레이중인 애니메이션의 이름.
	public int GLateUpdate_Priority = 100;		//Update보다 이후에 동작하도록 LateUpdate에서 애니메이션을 체크/실행 시킨다.
	
	public delegate void Del_EndCall(string _clipName, object _param);
	public Del_EndCall EndCall;		//애니메이션이 끝났을 때, 이벤트로 넘겨주는 함수 포인터
	public object EndCall_Param;		//EndEvent 실행시 마지막 인자로 넘겨주는 파라미터.
	private int _animNumber = 0;
	
	public _playInfor playInfor;
	
	public string animName
	{ get
		{ 
			// Each read advances the counter, so every read yields a new name ("Anim : 0", "Anim :
			// 1", ...). Reading it only to inspect it uses up a number.
			return string.Format("Anim : {0}", _animNumber++);
		}
	}
	///<summary> 실행되고난 최근의 AnimName을 반환 합니다. </summary>
	public string Played_animName
	{ get { 
			if(this.Played_animNames == null || this.Played_animNames.Count == 0)
			{	return null;	}
			return Played_animNames[Played_animNames.Count-1];
		} }
	public float PlayTime
	{
		get{
			if(Played_animNames.Count == 0)
				return 0f;
			
			float aniTime = animation[Played_animNames[Played_animNames.Count-1]].time;
			
			// Outside PingPong, the reported time is clamped to fullTime. For PingPong, the time
			// is folded into the current pass and LoopCount counts the finished passes. Example:
			// fullTime 2, time 5 gives LoopCount 2 and returns 1.
			if(aniTime > playInfor.fullTime && playInfor.wrapmode != WrapMode.PingPong)
			{
				aniTime = playInfor.fullTime;
			}
			if(playInfor.wrapmode == WrapMode.PingPong)
			{
				playInfor.LoopCount = (int)(aniTime / playInfor.fullTime);
				aniTime %= playInfor.fullTime;
			}
			
			return aniTime;
		}
	}
	
	///<summary> Awake를 대체하는 함수 입니다. </summary>
	void Awake()	{	Init();		}
	
	/// <summary> [[ 초기화 중심 주된 Mark-Up 함수 ]] </summary>
	public void Init()
	{
		// Runs once. Later calls return at once, so the looper is never registered twice.
		if(is_InitMark) return;
		
		if(lockObj != null)
		{
			//원점을 잡음.
			lockMaker = new GameObject("lockMaker");
			// Records lockObj's world position at Init. As a child of this transform, lockMaker
			// then marks that spot relative to the character.
			lockMaker.transform.position = new Vector3(lockObj.transform.position.x, lockObj.transform.position.y, lockObj.transform.position.z);
			lockMaker.transform.parent = this.transform;
		}
		//애니메이션 경로들을 기존 위치로 표시.
		reg_Anims();
		
		//GlobalMessageLoopper 초기화 - 후에 Void GloblaLateUpdate() 메서드가 Priority 우선도에 입각해 동작 됩니다.
		GlobalMessageLoopper__PS0000.reg_Looper(GLateUpdate_Priority, GMLoop.LooperKinds.LateUpdate, this,  GloblaLateUpdate);
		
		if(AutoSet_LocalPositionZero && transform.parent != null)
		{
			LocalPositionZero = true;
		}
		
		is_InitMark = true;
	}

	void GloblaLateUpdate()
	{
		originLock_messageLoop();
		
		//Animation 종료 체크 및 마무리.
		Check_EndAnim();
	}
	private void originLock_messageLoop()
	{
		if(this.isOriginLock == true)
		{
			// Each late update snaps lockObj back to lockMaker so the clip plays in place. This
			// needs lockMaker, which exists only if lockObj was set before Init.
			this.lockObj.transform.position = new Vector3(this.lockMaker.transform.position.x, this.lockMaker.transform.position.y, this.lockMaker.transform.position.z);
			if(LocalPositionZero == true)
			{
				this.transform.localPosition = Vector3.zero;
			}
		}
	}
	private void Check_EndAnim()
	{
		// EndCall is cleared before it fires, so each callback runs once, and one that the callback
		// sets (a chained rewind) waits for the next end.
		if(this.EndCall != null && isStop())
		{
			Del_EndCall endCall = this.EndCall;
			this.EndCall = null;
			endCall(this.playingClipName, this.EndCall_Param);
		}
	}
	
	/// <summary> [[ZENRIVAN Prefs.txt presetting with the AnimListUp Method 실행 이후 사용할 수 있다.]]
	/// ListSets[] 을 인식하여, ListSet별 지정 경로들을 불러들인다.
	/// </summary>
	public void ListUp()
	{
		_ListUp.EntryPoint(this);
	}
	private class _ListUp
	{
		public static void EntryPoint(CharacterAction__PS0004 _ca)
		{
			//초기화.
			_ca.Resource_ListUp = new List<string>();
			// Both lists are rebuilt together so index i in each describes the same clip.
			// reg_Anims and Check_sameName rely on that pairing.
			_ca.AnimName_ListUp = new List<string>();
			
			//Resource Path 리스트업.
			foreach(CA_ListSet__PS0004 listset   in   _ca.ListSets){
				if(listset.isListUp == true)
					_ca.Resource_ListUp.AddRange( listset.get_resourcePaths() );
			}
			
			//Action Name 짐작하여 찾기.
			ActionNaming(_ca);
			
			//Action Name 짐작 값 중 동명이인 역추적.
			Check_sameName(_ca);
		}
		
		///<summary> Animation 이름 결정.  기존 action 이름이 있다면, 그 이름으로. </summary>
		public static void ActionNaming(CharacterAction__PS0004 _ca)
		{
			foreach(string resourcePath   in   _ca.Resource_ListUp){
				
				if(resourcePath.Contains(CA_ListSet__PS0004.AlreadyPrefix) == true)
				{
					_ca.AnimName_ListUp.Add( resourcePath.Replace(CA_ListSet__PS0004.AlreadyPrefix, string.Empty) );
				}
				else		//FBX-Animation들.
				{
					string[] split1 = resourcePath.Split(new string[]{"/"}, System.StringSplitOptions.None);
					string file_name = split1[split1.Length-1];
					string[] split2 = file_name.Split(new string[]{"@"}, System.StringSplitOptions.None);
					// "Char/Hero@Run" gives "Run". A name without "@", such as an .anim path, is
					// kept whole.
					string actionName = split2[split2.Length-1];
					
					_ca.AnimName_ListUp.Add( actionName );
				}
			}
		}
		///<summary> ".anim" 파일 처럼 FBX - Animation들 중에서 Action 이름을 가지고 있지 않은 Asset(.anim) 을 추출해냅니다. </summary>
		public static void remove_Already_underRes(CharacterAction__PS0004 _ca)
		{
			for(int i = _ca.Resource_ListUp.Count-1 ; i >-1; --i)
			{
				if( _ca.Resource_ListUp[i].Contains(CA_ListSet__PS0004.AlreadyPrefix) )
				{
					_ca.Resource_ListUp.RemoveAt(i);
				}
			}
		}
		///<summary> name들 중 동명이인들을 검사할 때 쓰입니다. 실행 시, 동명이인이 있을 경우 그 이름을 에러 로그로 띄워줍니다. </summary>
		public static void Check_sameName(CharacterAction__PS0004 _ca)
		{
			string sameLog = string.Empty;
			bool err = false;
			
			// Each pair is compared once. Duplicates are only logged and stay in both lists.
			for(int mine = 0; mine < _ca.AnimName_ListUp.Count; mine++)
			{
				string myName = _ca.AnimName_ListUp[mine];
				for(int your = mine+1; your < _ca.AnimName_ListUp.Count; your++)
				{
					string yourName = _ca.AnimName_ListUp[your];
					
					if(yourName == myName)
					{
						err = true;
						sameLog += string.Format("\n\nsame : \n{0}. {1} - {2}\n{3}. {4} - {5}",
						                        mine, myName, _ca.Resource_ListUp[mine],
						                        your, yourName, _ca.Resource_ListUp[your]);
					}
				}
			}
			
			if(err)
			{
				sameLog = string.Format("Finded same Action Name --\n{0}", sameLog);
				Debug.LogError( sameLog );
			}
		}
	}
	
	
	///<summary> 캐릭터 오브젝트의 Animation에 추가시킵니다. </summary>
	private void reg_Anims()
	{
		// Init calls this from Awake, so both ListUp lists must already be filled. ListUp itself
		// adds no clips to the Animation.
		if(this.Resource_ListUp == null || this.Resource_ListUp.Count == 0)
		{	return;	}
		
		for(int i = 0; i < this.Resource_ListUp.Count ; i++)
		{
			if(Resource_ListUp[i].Contains(CA_ListSet__PS0004.AlreadyPrefix))
			{
				// These clips are already on the Animation under their own names.
				continue;
			}
			AnimationClip addClip = Resources.Load(Resource_ListUp[i], typeof(AnimationClip)) as AnimationClip;
			this.animation.AddClip(addClip, AnimName_ListUp[i]);
		}
	}
	
	/// <summary> [ Action을 실행합니다. ]
	/// 설정해둔 Speed, StartCut, EndCut, wrapMode의 정보로 해당 AnimationClip을 Blending(0.3초 default)하며 실행시킵니다.
	/// </summary>
	/// <param name="_index">
	/// 실행시킬 Action 번호.
	/// </param>
	public void PlayAction(int _index)
	{
		// Uses this component's Speed, StartCut, EndCut and warpMode. _index points into
		// AnimName_ListUp.
		PlayAction( this.AnimName_ListUp[_index] , Speed, StartCut, EndCut, warpMode);
	}
	
	public void PlayAction(string _sourceClipName, float _speed, float _startCut, float _endCut, WrapMode _wrapmode)
	{
		// This overload always switches origin lock off.
		string newClipName = setAnim(_sourceClipName, _speed, _startCut, _endCut, false, _wrapmode, out playInfor);
		
		playAnim(newClipName);
	}
	
	public void PlayAction(string _sourceClipName, float _speed, float _startCut, float _endCut, bool _isOriginLock, WrapMode _wrapmode)
	{
		string newClipName = setAnim(_sourceClipName, _speed, _startCut, _endCut, _isOriginLock, _wrapmode, out playInfor);
		
		playAnim(newClipName);
	}
	
	public string setAnim(string _sourceClipName, float _speed, float _startCut, float _endCut, bool _isOriginLock, WrapMode _wrapmode, out _playInfor playinfo_out)
	{
		// Every call adds a new, uniquely named copy of the source clip, so speed and wrap changes
		// never touch the source state. playAnim later removes old copies.
		string newClipName = this.animName;
		AnimationClip sourceClip = this.animation.GetClip(_sourceClipName);
		
		this.isOriginLock = _isOriginLock;
		
		//Animation 잘라서 추가.
		if(_startCut == 0f && _endCut == -1f)
		{
			this.animation.AddClip(sourceClip, newClipName);
		}
		else
		{
			this.animation.AddClip(sourceClip, newClipName, get_Animframe(_startCut, sourceClip) , get_Animframe(_endCut, sourceClip) );
		}
		this.animation[newClipName].speed = _speed;
		this.animation[newClipName].wrapMode = _wrapmode;
		
		// fullTime is the end frame divided by the frame rate, measured from clip start rather
		// than from the start cut. Example: at 30 fps, endCut 2 and startCut 1 give 60/30 = 2 s.
		playinfo_out = new CharacterAction__PS0004._playInfor(
			get_Animframe(_endCut,sourceClip) / sourceClip.frameRate 
		,	get_Animframe(_startCut,sourceClip) , get_Animframe(_endCut,sourceClip) 
		,	_sourceClipName , newClipName, _wrapmode );
		
		return newClipName;
	}
	
	public class _playInfor
	{
		public float fullTime = 0;
		public int startFrame = 0;
		public int endFrame = 0;
		public string animName = string.Empty;
		public string tempAnimName = string.Empty;
		
		public WrapMode wrapmode;
		public int LoopCount;
		
		public _playInfor(float _fullTime, int _startFrame, int _endFrame, string _animName, string _tempAnimName, WrapMode _wrapmode)
		{
			this.fullTime = _fullTime;
			this.startFrame = _startFrame;
			this.endFrame = _endFrame;
			this.animName = _animName;
			this.tempAnimName = _tempAnimName;
			this.wrapmode = _wrapmode;
		}
	}
	
	///<summary> 현재 실행하지 않고 있는 상태인지 확인합니다. </summary>
	public bool isStop()
	{
		// Not playing counts as stopped. A ClampForever state keeps playing past its end, so
		// reaching normalizedTime 1 also counts as stopped.
		if( this.animation.isPlaying == false )
		{	return true;	}
		
		if(animation[Played_animNames[Played_animNames.Count-1]].wrapMode == WrapMode.ClampForever
		   && animation[Played_animNames[Played_animNames.Count-1]].normalizedTime >= 1f )
		{	return true;	}
		
		return false;
	}
	
	/// <summary> 해당 애니메이션으로 바뀌도록 합니다. </summary>
	/// <param name="_newClipName">변환할 animation 이름.</param>
	public void playAnim(string _newClipName)
	{
		this.animation.CrossFade(_newClipName, blendingTime);
		this.Played_animNames.Add(_newClipName);
		
		// Keeps the last three played copies. The oldest one is removed from the Animation so the
		// generated clips don't pile up.
		if(Played_animNames.Count > 3)
		{
			this.animation.RemoveClip(Played_animNames[0]);
			Played_animNames.RemoveAt(0);
		}
	}
	
	
	/// <summary> _clip의 framerate 정보로, 1초의 _time에 해당되는 frame을 계산한 값을 int로 반환한다. </summary>
	public int get_Animframe(float _time, AnimationClip _clip)
	{
		// Negative or too-large times map to the last frame, which is how EndCut -1 means "to the
		// end". At 30 fps and a 2 s clip: 0.52 gives 15 (truncated), and -1 gives 60.
		if(_time < 0f || _time > _clip.length)
		{   	return (int)(_clip.length * _clip.frameRate);	}
		return (int)(_clip.frameRate * _time);
	}
	
	
	/// <summary> 마지막 실행된 애니메이션을 거꾸로 실행. Player전용 ESCAPE) </summary>
	public void rewind_LastAnim()
	{
		if(this.Played_animNames.Count == 0) return;
		
		animation.Play(Played_animNames[Played_animNames.Count-1]);
		animation[Played_animNames[Played_animNames.Count-1]].time = 0.1f;
		animation.Rewind();
		// A negative speed runs the state backwards, here at three times normal rate.
		animation[Played_animNames[Played_animNames.Count-1]].speed = -3f;
	}
	public void rewind_from_name(string _clipName, Del_EndCall _endCall, object _param)
	{
		this.EndCall = _endCall;
		this.playingClipName = _clipName;
		this.EndCall_Param = _param;
		
		this.PlayAction(_clipName, -10f, 0f, -1f, WrapMode.Once);
		// Speed -10 runs the copy backwards at ten times normal rate. Setting normalizedTime to 1
		// starts it from its end.
		animation[Played_animNames[Played_animNames.Count-1]].normalizedTime = 1f;
	}
}
