/*
 * Plays a clip on its own GameObject and destroys that object once the AudioSource stops.
 * selfCreate builds the object, attaches the clip and calls Init immediately. LateUpdate does
 * nothing until Init has run, so the object is never checked before playback starts.
 */
using UnityEngine;

public class AudioPlayer__PS0015 : MonoBehaviour{
	
	bool isInit = false;
	
	public void Init()
	{
		audio.Play();
		
		isInit = true;
	}
	
	void LateUpdate(){
		if(!isInit)
			return;
		
		if(!audio.isPlaying)
		{
			Destroy(gameObject);	
		}
	}
	
	public static GameObject selfCreate(AudioClip _aClip,string _name,Vector3 _initPosition,Vector3 _initEulerAngle)
	{
		GameObject go;
		AudioPlayer__PS0015 ap;
		
		go = new GameObject(_name);
		
		go.transform.position = new Vector3(_initPosition.x,_initPosition.y,_initPosition.z);
		go.transform.eulerAngles = new Vector3(_initEulerAngle.x,_initEulerAngle.y,_initEulerAngle.z);
		
		//add audioSource
		go.AddComponent<AudioSource>().clip = _aClip;
		//added comp
		ap = go.AddComponent<AudioPlayer__PS0015>();
		//manual init (Do not delete Later. 늦으면 안되므로 Awake나, Start에서 실행하지 않음
		ap.Init();
		
		return go;
		
	}
}
