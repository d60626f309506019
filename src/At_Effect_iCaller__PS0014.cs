/*
 * Plays one named sound or effect through the linked effect caller when the intruder is enabled,
 * disabled or strikes something. Enable and disable play at this object's position, and an impact
 * plays at the contact point. EffectType picks which of the two caller methods runs.
 */
using UnityEngine;

/// <summary>
/// 동작 시점(Enabled, Disacbled)에 EffectCaller로 사운드나 이펙트를 출력시키는 iCaller 입니다.
/// </summary>
public class At_Effect_iCaller__PS0014 : IntruderCaller__PS0008
{
    /// <summary>
    /// Sound나 Effect를 출력시키려면 EffectCaller가 꼭 있어야 한다.
    /// </summary>
    public EffectCaller__PS0015 eCaller;

    public EffectTypeKind EffectType;
    public string EffectName = string.Empty;

    public override void at_Enable(Intruder__PS0008 _intruder)
    {
        Do_Effect(transform.position);
    }

    public override void at_Disable(Intruder__PS0008 _intruder)
    {
        Do_Effect(transform.position);
    }

    public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        // Only the first contact of the collision is used; any further contacts are ignored.
        Do_Effect(_col.contacts[0].point);
    }

    void Do_Effect(Vector3 _effectPostion)
    {
        switch (EffectType)
        {
            case EffectTypeKind.Sound:
                eCaller.PlaySound(EffectName, _effectPostion);
                break;

            case EffectTypeKind.Effect:
                eCaller.PlayEffect(EffectName, _effectPostion);
                break;
        }
    }


    public enum EffectTypeKind
    {
        Sound,
        Effect
    }
}
