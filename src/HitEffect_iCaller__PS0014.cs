using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.KeyValue;
using System;

/// <summary>
/// 충돌 지점에 키밸류에 저장된 사운드나 이펙트를 출력하는 아이 캐스터.
/// </summary>
public class HitEffect_iCaller__PS0014 : IntruderCaller__PS0008
{
    /// <summary>
    /// !!! Never delete it. 
    /// key-value cluster 의 존재를 위해서 필요하다.
    /// 만약 어떠한 key-value도 이 아이캐스터 가 생성한 것이 없다면 삭제되어도 상관없다. 
    /// </summary>
    public CharacterCombo__PS0006 cCombo;

    /// <summary>
    /// Sound나 Effect를 출력시키려면 EffectCaller가 꼭 있어야 한다.
    /// </summary>
    public EffectCaller__PS0015 eCaller;

    /// <summary>
    /// Key-value cluster save 
    /// </summary>
    ZENRIVAN.KeyValue.Cluster kvCluster;
    int myKey;
    public string myKeyName = "Hit_Effect";

    class Values
    {
        public const string Separator = "%";
        public const string ArraySeparator = "@";

        public const string Sound = "Sound";
        public const string Effect = "Effect";
        public const string None = "None";
    }

    void Awake()
    {
        myKey = ZENRIVAN.KeyReg.Manager.keyReg(myKeyName);

        // cCombo must be awake before its kvCluster is read, and this component's Awake may run
        // first.
        cCombo.Awake();
        kvCluster = cCombo.kvCluster;
    }

    /// <summary>
    /// 이 IntruderCaller 이 Awake 되기 전까지의 시간 동안에 발생한 오류 체크.
    /// The function that check error happenned before Awake time.
    /// </summary>
    void checkRequired()
    {
        if (cCombo == null)
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)에 {2}값을 설정하지 않았습니다.",
                GetType().Name, name, "cCombo"));
            return;
        }
        if (string.IsNullOrEmpty(myKeyName))
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)에 {2}값을 설정하지 않았습니다.",
                GetType().Name, name, "myKeyName"));
            return;
        }
        if (eCaller == null)
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1}게임오브젝트 속)에 {2} 값을 설정하지 않았습니다.",
                GetType().Name, name, "eCaller"));
            return;
        }
    }

    /// <summary>
    /// 이 IntruderCaller 이 Awake 된 이후에 발생하는 오류 체크.
    /// The function that check error happenned after Awake time.
    /// </summary>
    void checkAvailable_keyValue()
    {
        ZENRIVAN.KeyValue.KeyValue data = kvCluster.get_keyValue(myKey);

        if (data == null)
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)의 키 밸류에 '{2}'의 키를 가진 키밸류가 없습니다.",
                GetType().Name, name, myKeyName));
            return;
        }

        Late_KeyValue result = data as Late_KeyValue;

        if (result == null)
        {
            Debug.LogError
                (string.Format
                ("{0} 컴포넌트 ({1} 게임 오브젝트 속)의 키 밸류에 '{2}'의 키밸류는 Late 형식 아닙니다.",
                GetType().Name, name, myKeyName));
            return;
        }
    }

    /// <summary>
    /// 인트루더가 다른 객체에게 충돌하면 호출되는 메소드에서 실행하는 기능.
    /// </summary>
    public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        // Only the first stored string is read. Several commands within it are joined with '@'.
        string keySource = kvCluster.ref_data<string>(myKey)[0];

        if (string.IsNullOrEmpty(keySource) || keySource == Values.None)
        {
            return;
        }
        
        var comSTRs = keySource.Split(new string[] { Values.ArraySeparator }, StringSplitOptions.RemoveEmptyEntries);

        foreach (var comSTR in comSTRs)
        {
            Vector3 iPosition = _col.contacts[0].point;
            string sCommand = comSTR;

            // A leading '_' plays at the struck Region part's position instead of the contact
            // point. The '_' is removed first. Empty entries, as from "@@", were dropped above.
            if (comSTR[0] == '_')
            {
                sCommand = sCommand.Substring(1, sCommand.Length - 1);
                iPosition = _rp.transform.position;
            }

            JustSwitch(sCommand, iPosition);

        }
    }

    void JustSwitch(string _source, Vector3 _iPoint)
    {
        // Each entry needs exactly three '%' fields: kind, name, parent marker. The third may be
        // empty, as in "Sound%Hit%".
        string[] plusedEffect = _source.Split(new string[] { Values.Separator }, StringSplitOptions.None);

        if (plusedEffect.Length != 3)
        {
            Debug.LogError(string.Format("'{0}' 문자열은 사운드나 이펙트 실행에 맞지 않습니다.", _source));
            
            return;
        }

        if (Values.Sound == plusedEffect[0])
        {
            Play_Sound(plusedEffect, _iPoint);
            return;
        }
        if (Values.Effect == plusedEffect[0])
        {
            Play_Effect(plusedEffect, _iPoint);
            return;
        }

        Debug.LogError(string.Format("'{0}' 문자열에 오타가 있는 것 같습니다.", _source));
    }

    void Play_Sound(string[] comSTRs, Vector3 _iPoint)
    {
        GameObject parent = null;

        if (!string.IsNullOrEmpty(comSTRs[2]))
        {
            parent = eCaller.get_Maker(comSTRs[2]);
        }

        eCaller.PlaySound(comSTRs[1], _iPoint, parent);
    }

    void Play_Effect(string[] comSTRs, Vector3 _iPoint)
    {
        GameObject parent = null;

        if (!string.IsNullOrEmpty(comSTRs[2]))
        {
            parent = eCaller.get_Maker(comSTRs[2]);
        }

        eCaller.PlayEffect(comSTRs[1], _iPoint, parent);
    }

    public void Explanation()
    {
        string ment = "히트 지점에 이펙트를 출력하는 메소드 입니다.";
        ment += "\n명령 키워드 작성 방법은 아래와 같습니다.\n\n";
        ment += "사운드 or Effect";
        ment += "\n%사운드나 이펙트 명";
        ment += "\n%부모 마커명 (설정한다면)";
        ment += "\n\n'%'는 구분자";
        ment += "\n\n" + string.Format("배열 구분자는 '{0}'", Values.ArraySeparator);


        Debug.Log(ment);
    }

    public override void at_Enable(Intruder__PS0008 _intruder)
    {

    }

    public override void at_Disable(Intruder__PS0008 _intruder)
    {

    }

}
