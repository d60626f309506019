/*
 * Spawns named sounds and effect prefabs, either at positions taken from marker objects or at
 * positions given directly. Clips and prefabs are looked up by name in effectList, and markers by
 * name in MakerList. The string overloads resolve marker names to positions and forward to the
 * Vector3 overloads, which can also reparent the spawned object.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectCaller__PS0015 : MonoBehaviour{
	
	//------------------------------------------------------------
	
	[SerializeField]
	EffectList__PS0015 effectList;
	
	public List<GameObject> MakerList = new List<GameObject>();
	
	//------------------------------------------------------------
	
	void Awake () 
	{
		
	}
	
	void checkRequired()
	{
		if(effectList == null)
		{	string massege = "{0} 컴포넌트({1}게임오브젝트 속)에 {2}값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"EffectCaller__PS0015", this.name, "effectList"));
		}	
	}

	//-------------------------------------
	// Public
	
	public void PlaySound(string _soundName, string _MakerName, string _parentMakerName)
	{
		// The marker name must match an entry in MakerList, because its transform is read
		// directly. An unknown parent name only yields null, and the sound then stays unparented.
		PlaySound(_soundName, get_Maker(_MakerName).transform.position, get_Maker(_parentMakerName));
	}
	public void PlaySound(string _soundName, string _MakerName, GameObject _parent = null)
	{
		PlaySound(_soundName, get_Maker(_MakerName).transform.position, _parent);
	}
	public void PlaySound(string _soundName, Vector3 _position, GameObject _parent = null)
	{
		// get_Sound returns null when no clip has this name, so the name must exist in
		// effectList.AudioClips before the parent can be set.
		GameObject go = get_Sound(_soundName,_position,Vector3.zero);
		
		if(_parent != null)
			go.transform.parent = _parent.transform;
	}
	
	//
	
	public void PlayEffect(string _effectName, string _MakerName, string _parentMakerName)
	{
		PlayEffect(_effectName, get_Maker(_MakerName).transform.position, get_Maker(_parentMakerName));
	}
	public void PlayEffect(string _effectName, string _MakerName, GameObject _parent = null)
	{
		PlayEffect(_effectName, get_Maker(_MakerName).transform.position, _parent);
	}
	public void PlayEffect(string _effectName, Vector3 _position, GameObject _parent = null)
	{
		// The prefab found by name in effectList.Effects is cloned with zero rotation.
		GameObject go = (GameObject)Instantiate(get_Effect(_effectName),_position,
			Quaternion.Euler(Vector3.zero));
		
		if(_parent != null)
			go.transform.parent = _parent.transform;
		
	}
	
	//------------------------------------
	// Getter
	
	//--Sound Instantiate
	private GameObject get_Sound(string _name,Vector3 _initPosition,Vector3 _initEulerAngle)
	{
		// Returns the object for the first clip whose name matches. selfCreate has already started
		// playback by the time it returns.
		foreach(AudioClip ac in effectList.AudioClips)
		{
			if(ac.name == _name)
				return AudioPlayer__PS0015.selfCreate(ac,_name,_initPosition,_initEulerAngle);
		}
		
		return null;
	}
	
	//--Effect get only
	private GameObject get_Effect(string _name)
	{
		foreach(GameObject go in effectList.Effects)
		{
			if(go.name == _name)
				return go;
		}
		
		return null;	
	}
	
	public GameObject get_Maker(string _name)
	{
		foreach(GameObject go in MakerList)
		{
			if(go.name == _name)
				return go;
		}
		
		return null;	
	}
}
