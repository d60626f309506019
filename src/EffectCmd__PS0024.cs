/*
 * A global command that spawns or removes effects from a tilde-separated parameter list, where
 * index 1 names the function. Run tries MakerEffect, PositionEffect and RemoveEffect in turn. Each
 * handler returns false only when index 1 is not its own name, so at most one of them runs.
 * Spawned effects come from the EffectGroup whose object name matches and receive an EffectTag
 * holding the caller and tag names, which registers them in a named list that RemoveEffect
 * searches. Markers are found through a second named list that EffectMaker components fill in
 * Awake.
 */
using UnityEngine;

public class EffectCmd__PS0024 : GlobalCommand__PS0023
{
    [SerializeField]
    private EffectGroup__PS0024[] EffectGroups;
    
    /// <summary>
    /// Folder name under the shared resource path; SystemPath joins the two with a slash.
    /// </summary>
    public string EffectPath = "24. Effects";

    public string SystemPath
    {
        get { return string.Format("{0}/{1}", ZENRIVAN.Path.resourcePath, EffectPath); }
    }


    // 초기화 시 설정하도록 적었으나,적지않았다고 해도 상관없다.
    [SerializeField]
    private string MakerNList_Name = "EffectMakers";
    [SerializeField]
    private string EffectList_Name = "Effecs";
    [SerializeField]
    private string func_MakerEffect = "MakerEffect";
    [SerializeField]
    private string func_PositionEffect = "PositionEffect";
    [SerializeField]
    private string func_RemoveEffect = "RemoveEffect";
    [SerializeField]
    private string Typeis_Effect = "Effect";
    [SerializeField]
    private string Typeis_Audio = "Sound";
    /// <summary>
    /// Parameter 6 of MakerEffect must equal this text exactly for the effect to be parented to the
    /// marker.
    /// </summary>
    [SerializeField]
    private string isChild = "Child";

    
    void Awake()
    {
    }

    void checkRequired()
    {
        if (func_MakerEffect == null)
        {
            Debug.LogError(string.Format("'{0}’ 커멘드에 ‘{1}' 값을 지정하지 않았습니다.", "EffectCmd__PS0024", MakerNList_Name));
            return;
        }
    }

    /// <summary>
    /// Every handler reads Parameters[1] without a length check, so a command needs at least two
    /// parts.
    /// </summary>
    public override void Run(string[] Parameters)
    {
        if (MakerEffect(Parameters))
        {
            return;
        }

        if (PositionEffect(Parameters))
        {
            return;
        }

        if (RemoveEffect(Parameters))
        {
            return;
        }
    }

    private bool RemoveEffect(string[] Parameters)
    {
        if (Parameters[1] != func_RemoveEffect)
        {
            return false;
        }

        OneData__PS0016[] EffectList = NamedList__PS0016.AddList(EffectList_Name).get_Datas();

        foreach (OneData__PS0016 pp in EffectList)
        {
            EffectTag__PS0024 t_Effect = (EffectTag__PS0024)pp;

            // Tags whose objects are destroyed compare equal to null under Unity's overloaded
            // equality, so stale entries are skipped.
            if (t_Effect == null || t_Effect.gameObject == null)
            {
                continue;
            }

            // Both the caller name (index 2) and the tag (index 3) must match, and every matching
            // effect is destroyed, not only the first.
            if (t_Effect.CallerObjName == Parameters[2] && t_Effect.TagName == Parameters[3])
            {                
                Destroy(t_Effect.gameObject);
            }
        }


        // Returns true even when nothing matched, so Run tries no other handler.
        return true;
    }

    private bool PositionEffect(string[] Parameters)
    {
        if (Parameters[1] != func_PositionEffect)
        {
            return false;
        }

        float X = 0;
        float Y = 0;
        float Z = 0;

        // TryParse writes 0 on failure, so an unparsable coordinate becomes 0.
        float.TryParse(Parameters[2], out X);
        float.TryParse(Parameters[3], out Y);
        float.TryParse(Parameters[4], out Z);

        Vector3 t_StartPos = new Vector3(X, Y, Z);

        // Index 5 is a spacer between the position and the angles and is never read.
        float.TryParse(Parameters[6], out X);
        float.TryParse(Parameters[7], out Y);
        float.TryParse(Parameters[8], out Z);

        Vector3 t_StartEulerAngle = new Vector3(X, Y, Z);

        GameObject t_Effect = get_Effect(Parameters[9], Parameters[10], t_StartPos, t_StartEulerAngle);

        if (t_Effect == null)
        {
            Debug.LogWarning(string.Format("‘{0}’ 이름을 가진 이펙트는 '{1}’ 그룹에 존재하지 않습니다.", Parameters[10], Parameters[9]));
            // Returns true because the function name matched, so Run tries no other handler.
            return true;
        }


        EffectTag__PS0024 t_EffectTag = t_Effect.AddComponent<EffectTag__PS0024>();
        t_EffectTag.CallerObjName = Parameters[12];
        t_EffectTag.TagName = Parameters[13];

        float t_DoDestroyTime = 0f;
        // A missing or invalid time parses to 0, which means no timed removal unless the effect
        // has an AudioSource.
        float.TryParse(Parameters[11], out t_DoDestroyTime);
        t_EffectTag.SelfDestroyTime = t_DoDestroyTime;

        

        // A sound effect with no positive time lives for its clip length. Example: a 1.5 s clip
        // with time "0" is destroyed after about 1.5 s.
        if (t_DoDestroyTime <= 0f && t_EffectTag.GetComponent<AudioSource>() != null)
        {
            t_EffectTag.SelfDestroyTime = t_EffectTag.audio.clip.length;
        }

        return true;
    }

    private bool MakerEffect(string[] Parameters)
    {
        if (Parameters[1] != func_MakerEffect)
        {
            return false;
        }

        GameObject t_result;

        // Index 2 is the marker object's name and index 3 the name of its owner object.
        EffectMaker__PS0024 t_Maker = get_Maker(Parameters[2], Parameters[3]);

        if (t_Maker == null)
        {
            Debug.LogWarning(string.Format("'{0}' 게임오브젝트 속에는 '{1}' 마커가 없거나,\n’{0}’ 오브젝트가 존재하지 않을 수 있습니다.", Parameters[3], Parameters[2]));
            return true;
        }

        // The effect starts at the marker's world position and rotation.
        t_result = get_Effect(Parameters[4], Parameters[5], t_Maker.transform.position, t_Maker.transform.eulerAngles);

        if (t_result == null)
        {
            Debug.LogWarning(string.Format("‘{0}’ 이름을 가진 이펙트는 '{1}’ 그룹에 존재하지 않습니다.", Parameters[5], Parameters[4]));
            return true;
        }

        if (isChild == Parameters[6])
        {
            // Once parented, the effect follows the marker as it moves.
            t_result.transform.parent = t_Maker.transform;
        }

        EffectTag__PS0024 t_EffectTag = t_result.AddComponent<EffectTag__PS0024>();
        t_EffectTag.CallerObjName = Parameters[8];
        t_EffectTag.TagName = Parameters[9];

        float t_DoDestroyTime = 0f;
        // Here index 7 plays the role that index 11 plays in PositionEffect.
        float.TryParse(Parameters[7], out t_DoDestroyTime);
        t_EffectTag.SelfDestroyTime = t_DoDestroyTime;

        if (t_DoDestroyTime <= 0f && t_EffectTag.GetComponent<AudioSource>() != null)
        {
            t_EffectTag.SelfDestroyTime = t_EffectTag.audio.clip.length;
        }

        return true;
    }

    GameObject get_Effect(string _effectGroupName, string _EffectName, Vector3 InitPosition, Vector3 InitEulerAngle)
    {
        // The first group whose object name matches is used, and that group then looks up the
        // effect key itself.
        foreach (EffectGroup__PS0024 t_grp in EffectGroups)
        {
            if (t_grp.name == _effectGroupName)
            {
                return t_grp.get_Effect(_EffectName, InitPosition, InitEulerAngle);
            }
        }

        return null;
    }

    EffectMaker__PS0024 get_Maker(string _MakerName, string _OwnerName)
    {
        NamedList__PS0016 t_makerList = NamedList__PS0016.AddList(MakerNList_Name);
        OneData__PS0016[] t_makers = t_makerList.get_Datas();

        foreach (OneData__PS0016 _data in t_makers)
        {
            // Each entry of the marker list is cast to EffectMaker, and the owner is compared by
            // its OwnObject's name.
            EffectMaker__PS0024 t_Maker = (EffectMaker__PS0024)_data;

            if (t_Maker.gameObject.name == _MakerName && t_Maker.OwnObject.name == _OwnerName)
            {
                return t_Maker;
            }
        }

        return null;
    }



    #region Explanations
    /// <summary>
    /// Prints the parameter layouts of all three functions to the console in one log entry.
    /// </summary>
    public override void Explanation()
    {
        string MyLog = string.Format("{0}\n\n\n{1}\n\n\n{2}", MakerEffect_Explanation(), PositionEffect_Explanation(), removeEffect_Explanation());
        Debug.Log(MyLog);
    }

    private string removeEffect_Explanation()
    {
        string MyLog = string.Format("'{0}' 이펙트 실행 파라메터.\n\n", func_RemoveEffect);

        MyLog += "0 : 커맨드 명입니다.\n";
        MyLog += "1 : 기능명 입니다.\n";
        MyLog += "2 : 호출했던 콜러의 이름입니다.\n";
        MyLog += "3 : 태그명입니다.\n";

        return MyLog;
    }

    private string MakerEffect_Explanation()
    {
        string MyLog = string.Format("'{0}' 이펙트 실행 파라메터.\n\n", func_MakerEffect);

        MyLog += "0 : 커맨드 명입니다.\n";
        MyLog += "1 : 기능명 입니다.\n";
        MyLog += "2 : 마커의 이름입니다.\n";
        MyLog += "3 : 해당 마커가 포함된 케릭터 게임오브젝트 명입니다. (케릭터의 최상위 게임오브젝트 입니다.)\n";
        MyLog += "4 : 이펙트 그룹입니다.\n";
        MyLog += "5 : 이펙트 명입니다.\n";
        MyLog += "6 : 마커에 자식으로 등록되는지 여부 입니다. (Child : 등록, 그 외에는 미등록)\n";
        MyLog += "7 : 스스로 제거되는 시간을 설정합니다.\n";
        MyLog += "8 : 본 메소드를 호출한 게임오브젝트 명입니다.\n";
        MyLog += "9 : 실행중인 이펙트들 제어를 위한 그룹명 입니다.\n";
        
        return MyLog;
    }

    private string PositionEffect_Explanation()
    {
        string MyLog = string.Format("'{0}' 이펙트 실행 파라메터.\n\n", func_PositionEffect);

        MyLog += "0 : 커맨드 명입니다.\n";
        MyLog += "1 : 기능명 입니다.\n";
        MyLog += "2 : 이펙트를 발생시킬 x 좌표 입니다.\n";
        MyLog += "3 : 이펙트를 발생시킬 y 좌표 입니다.\n";
        MyLog += "4 : 이펙트를 발생시킬 z 좌표 입니다.\n";
        MyLog += "5 : 좌표가 연속 2개 있으면, 구분이 힘들기 때문에 공란을 둠. 어떤 값으로 채워도 상관이 없다.\n";
        MyLog += "6 : 이펙트를 발생시킬 x 각도 입니다.\n";
        MyLog += "7 : 이펙트를 발생시킬 y 각도 입니다.\n";
        MyLog += "8 : 이펙트를 발생시킬 z 각도 입니다.\n";
        MyLog += "9 : 이펙트 그룹입니다.\n";
        MyLog += "10 : 이펙트 명입니다.\n";
        MyLog += "11 : 스스로 제거되는 시간을 설정합니다.\n";
        MyLog += "12 : 본 메소드를 호출한 게임오브젝트 명입니다.\n";
        MyLog += "13 : 실행중인 이펙트들 제어를 위한 그룹명 입니다.\n";

        return MyLog;
    }
    #endregion
}
