/*
 * Plays a named sound or effect through the linked effect caller whenever the action system calls
 * it. call_Method ignores its Option argument and branches on EffectType. Both branches place the
 * output at the marker named by EffectPositionMaker. When EffectParentMaker is not empty, they
 * also pass a parent object that the caller looks up by that marker name. LatelyNum always reports
 * zero.
 */
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.KeyValue;

/// <summary>
/// 이펙트와 사운드를 출력하고 그 중 이펙트 정지를 담당하는 아이캐스터.
/// </summary>
public class EffectSetter_AM__PS0014 : AM_Caller__PS0010
{
    public EffectTypeKind EffectType;

    public EffectCaller__PS0015 eCaller;

    public string EffectName = string.Empty;
    /// <summary>
    /// Marker name passed to the effect caller as the position; checkRequired logs an error when it
    /// is empty.
    /// </summary>
    public string EffectPositionMaker = string.Empty;
    /// <summary>
    /// Optional; when empty, no parent lookup is done and null is passed as the parent.
    /// </summary>
    public string EffectParentMaker = string.Empty;

    void Awake()
    {
    }

    void checkRequired()
    {
        if (string.IsNullOrEmpty(EffectName))
        {
            Debug.LogError
                (string.Format
                ("{0}컴포넌트 ({1}게임오브젝트 속)에 {2}값을 지정하지 않았습니다.",  typeof(EffectSetter_AM__PS0014).Name, name, "EffectName"));
        }
        if (string.IsNullOrEmpty(EffectPositionMaker))
        {
            Debug.LogError
                (string.Format
                ("{0}컴포넌트 ({1}게임오브젝트 속)에 {2}값을 지정하지 않았습니다.",  typeof(EffectSetter_AM__PS0014).Name, name, "EffectPositionMaker"));
        }
    }


    public override void call_Method(string Option)
    {
        switch (EffectType)
        {
            case EffectTypeKind.Sound:
                QueueSound();
                break;

            case EffectTypeKind.Effect:
                QueueEffect();
                break;

        }
    }

    void QueueEffect()
    {
        GameObject ParentObj = null;

        if (!string.IsNullOrEmpty(EffectParentMaker))
        {
            ParentObj = eCaller.get_Maker(EffectParentMaker);
        }

        eCaller.PlayEffect(EffectName, EffectPositionMaker, ParentObj);
    }

    void QueueSound()
    {
        GameObject ParentObj = null;

        if (!string.IsNullOrEmpty(EffectParentMaker))
        {
            ParentObj = eCaller.get_Maker(EffectParentMaker);
        }

        eCaller.PlaySound(EffectName, EffectPositionMaker, ParentObj);
    }

    public override uint LatelyNum()
    {
        return 0;
    }


    public enum EffectTypeKind
    {
        Sound,
        Effect,
    }

    public class Constants
    {
        public const string Sound = "Sound";
        public const string Effect = "Effect";
    }
}
