/*
 * A named bank of effects that either instantiates a prefab or plays an audio clip by key at a
 * given position and rotation. Parallel lists pair each key with the prefab or clip at the same
 * index, and EffectType selects which pair is searched. The static isSound switch turns off every
 * Sound group at once by making get_Effect return null for them.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectGroup__PS0024 : MonoBehaviour
{
    public EffectTypeKind EffectType = EffectTypeKind.Effect;

    [HideInInspector]
    public List<GameObject> EffectList = new List<GameObject>();

    [HideInInspector]
    public List<string> EffectKeyList = new List<string>(); // Hide. EffectList 에 의존하는 것임. ..

    [HideInInspector]
    public List<AudioClip> SoundList = new List<AudioClip>();
    [HideInInspector]
    public List<string> SoundKeyList = new List<string>(); // Hide. EffectList 에 의존하는 것임. ..

    public GameObject get_Effect(string _EffectKeyName, Vector3 InitPosition, Vector3 InitEulerAngle)
    {
        // With sound switched off globally, a Sound group yields nothing, and EffectCmd logs the
        // effect as missing.
        if (!isSound && EffectType == EffectTypeKind.Sound)
        {
            return null;
        }

        int t_index = -1;
        List<string> t_keyList = null;

        switch (EffectType)
        {
            case EffectTypeKind.Effect:
                t_keyList = EffectKeyList;
                break;
            case EffectTypeKind.Sound:
                t_keyList = SoundKeyList;
                break;
        }

        // The loop has no break, so when a key appears twice the last index wins.
        for (int i = 0; i < t_keyList.Count; i++)
        {
            if (t_keyList[i] == _EffectKeyName)
            {
                t_index = i;
            }
        }

        if (t_index == -1)
        {
            Debug.LogError(string.Format("'{0}’ 이펙트 그룹속에 ‘{1}’ 이펙트는 존재하지 않습니다.", name, _EffectKeyName));
            return null;
        }

        switch (EffectType)
        {
            case EffectTypeKind.Effect:
                return Instantiate(EffectList[t_index], new Vector3(InitPosition.x, InitPosition.y, InitPosition.z), Quaternion.Euler(new Vector3(InitEulerAngle.x, InitEulerAngle.y, InitEulerAngle.z)))as GameObject;

            case EffectTypeKind.Sound:
                // For sound, an empty object is created at the given pose to carry an AudioSource
                // that plays the clip once.
                GameObject t_Sound = new GameObject(_EffectKeyName);
                t_Sound.transform.position = new Vector3(InitPosition.x, InitPosition.y, InitPosition.z);
                t_Sound.transform.eulerAngles = new Vector3(InitEulerAngle.x, InitEulerAngle.y, InitEulerAngle.z);

                AudioSource t_aSource = t_Sound.AddComponent<AudioSource>();
                // Setting clip as well lets EffectCmd read clip.length for the self-destroy time.
                t_aSource.clip = SoundList[t_index];
                t_aSource.PlayOneShot(SoundList[t_index]);

                return t_Sound;
            default:
                return null;
        }
    }

    public enum EffectTypeKind { Sound, Effect }

    /// <summary>
    /// Static, so the value is shared by every group.
    /// </summary>
    public static bool isSound = true;
}
