/*
 * Holds the sound clips and effect prefabs that EffectCaller looks up by object name.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectList__PS0015 : MonoBehaviour{
	
	public List<AudioClip> AudioClips = new List<AudioClip>();
	public List<GameObject> Effects = new List<GameObject>();
}
