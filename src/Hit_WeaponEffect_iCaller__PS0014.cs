/*
 * On impact, queues each hit effect key listed on the fighting intruder into that intruder's
 * Object_Effects__PS0024 component. The first contact point is passed as "x~y~z" text. Enable and
 * disable do nothing.
 */
using UnityEngine;

/// <summary>
/// 충돌 지점에 인트루더의 히트 이펙트들을 출력하는 아이 캐스터.
/// </summary>
public class Hit_WeaponEffect_iCaller__PS0014 : IntruderCaller__PS0008
{

    public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        Intruder_Fight__PS0014 _intruder = (Intruder_Fight__PS0014)_ip.intruder;
        var ofx_Component = _intruder.GetComponent<Object_Effects__PS0024>();

        var hitPoint = _col.contacts[0].point;

        var fPos = hitPoint.x + "~" + hitPoint.y + "~" + hitPoint.z;


        foreach (var key in _intruder.HitEffect_Kies)
        {
            ofx_Component.Effect_Que(key, fPos);
        }
        
    }

    public override void at_Enable(Intruder__PS0008 _intruder)
    {

    }

    public override void at_Disable(Intruder__PS0008 _intruder)
    {

    }

}
