/*
 * Reads command strings from a key-value cluster shared with a CharacterCombo and plays sounds or
 * effects through an EffectCaller. Awake registers keyName to get the key, runs cCombo.Awake so
 * that its cluster exists, and keeps a reference to that cluster. Each LateUpdate fetches the
 * string array under the key and runs every entry in it. An entry has four fields split on "%":
 * the kind ("Sound" or "Effect"), a name, a marker name, and an optional parent marker name.
 */
using UnityEngine;
using ZENRIVAN.KeyValue;
using ZENRIVAN.KeyReg;

public class EffectCallerWrapper : MonoBehaviour {

	public CharacterCombo__PS0006 cCombo;
	public EffectCaller__PS0015 eCaller;
	Cluster kvCluster;

	int myKey;
	public string keyName = "EffectCaller";

	class Values{ // Values
		public const string Sound = "Sound";
		public const string Effect = "Effect";

		public const string SeparatorString = "%";
	}
	
	void Awake () {
		myKey = Manager.keyReg(keyName);
		// Unity does not fix the Awake order between components, so cCombo.Awake is called here
		// before its kvCluster is read.
		cCombo.Awake();
		kvCluster = cCombo.kvCluster;
	}

	/// <summary>
	/// Only logs when the key is absent or when its value is not a Perm_KeyValue.
	/// </summary>
	void checkKeyValue(){
		KeyValue comp = kvCluster.get_keyValue(myKey);
		if(comp == null){
			Debug.LogError(string.Format("{0}컴포넌트 ({1}게임 오브젝트 속) 키 클러스터에 {2}의 값을 가진 키밸류가 없습니다." , "EffectCallerWrapper" , this.name , keyName ));
			return;
		}

		Perm_KeyValue compPerm = comp as Perm_KeyValue;
		if(compPerm == null){
			Debug.LogError(string.Format("{0}컴포넌트 ({1}게임 오브젝트 속) 키 클러스터에 '{2}' 키 밸류가 Perm 타입이 아닙니다." , "EffectCallerWrapper" , this.name , keyName ));
			return;
		}


	}



	void checkRequired(){
		if(cCombo == null){
			Debug.LogError(string.Format("{0} 컴포넌트 ({1}게임오브젝트 속)에 {2} 값을 설정하지 않았습니다." , "EffectCallerWrapper" , this.name , "cCombo" ));
			return;
		}


		if(eCaller == null){
			Debug.LogError(string.Format("{0} 컴포넌트 ({1}게임오브젝트 속)에 {2} 값을 설정하지 않았습니다." , "EffectCallerWrapper" , this.name , "eCaller" ));
			return;
		}
	}

	void LateUpdate () {
		SoundEffect_MessegeChecker();
	}
	
	void SoundEffect_MessegeChecker(){
		string[] soundEffects = kvCluster.get_data<string>( myKey );
		// A null or empty array means no commands this frame.
		if(soundEffects == null || soundEffects.Length == 0){ return; }
		foreach(string comSTR in soundEffects){
			JustSwitch( comSTR );
		}
	}

	void JustSwitch(string _sourceString){
		string[] comSTRs = _sourceString.Split( new string[]{Values.SeparatorString} , System.StringSplitOptions.None);
		// The fourth field must be present even when it is empty. "Sound%Hit%Hand%" splits into 4
		// pieces and plays; "Sound%Hit%Hand" gives 3 pieces and is rejected.
		if(comSTRs.Length != 4){
			Debug.LogError(string.Format("'{0}' 문자열은 사운드나 이펙트 실행에 맞지 않습니다." , _sourceString));
			return;
		}
		if( Values.Sound == comSTRs[0] ){
			Play_Sound( comSTRs );
			return;
		}
		if( Values.Effect == comSTRs[0] ){
			Play_Effect( comSTRs);
			return;
		}
		Debug.LogError(string.Format("'{0}' 문자열에 오타가 있는 것 같습니다." , _sourceString));
	}


	void Play_Sound(string[] comSTRs){
		// An empty fourth field selects the overload without a parent marker.
		if( string.IsNullOrEmpty( comSTRs[3] ) ){
			eCaller.PlaySound( comSTRs[1] , comSTRs[2]);
		}else{
			eCaller.PlaySound( comSTRs[1] , comSTRs[2] , comSTRs[3]);			
		}
	}	
	
	void Play_Effect(string[] comSTRs){
		if( string.IsNullOrEmpty( comSTRs[3] )){
			eCaller.PlayEffect( comSTRs[1] , comSTRs[2]);
		}else{
			eCaller.PlayEffect( comSTRs[1] , comSTRs[2] , comSTRs[3]);			
		}
	}

	public void Explanation_ToConsole(){
		string ex = "사운드 or Effect";
		ex += "\n%사운드나 이펙트 명";
		ex += "\n%좌표를 찾기 위한 마커명";
		ex += "\n%부모 마커명 (설정한다면)";
		ex += "\n\n'%'는 구분자";
		Debug.Log(ex);
	}

}
