using UnityEngine;

/// <summary>
/// 인트루더가 충돌한 Region 객체에 인트루더 주인 객체로부터 멀어지는 방향으로 힘(HitPower)을 가하는 아이 캐스터.
/// 힘의 방향은 ApplyDirection 설정에 맞춰 필터링된다.
/// </summary>
public class HiterForceMove_iCaller__PS0014 : IntruderCaller__PS0008
{
    public ApplyDirection_Kind ApplyDirection = ApplyDirection_Kind.FreeAngle;
    public enum ApplyDirection_Kind
    {
        FrontBack,
        LeftRight,
        FreeAngle
    }

    /// <summary>
    /// 인트루더가 다른 객체에게 충돌하면 호출되는 메소드에서 실행하는 기능.
    /// </summary>
    public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        Intruder_Fight__PS0014 _inder = (Intruder_Fight__PS0014)_ip.intruder;
        Region_Fight__PS0014 _inder_fr = _inder.fRegion;
        Region_Fight__PS0014 _rion_fr = (Region_Fight__PS0014)_rp.region;
        //vectors have to make a new vector for zero adjustment of y.
        Vector3 inderPosition = get_reVector(_inder_fr.transform.position);
        Vector3 rionPosition = get_reVector(_rion_fr.transform.position);

        Vector3 powerDirection = rionPosition - inderPosition;

        float HitPower = 0;
        // If the stored HitPower does not parse, the power is 0 and no force is applied.
        float.TryParse(_inder_fr.kvCluster.ref_data<string>(Region_Fight__PS0014.Keys.FS_HitPower)[0], out HitPower);

        _rion_fr.rigidbody.AddForce(get_PowerVector(powerDirection, HitPower));
    }


    /// <summary>
    /// HitPower * PowerDirection 방향의 편향을 받는 Vector3
    /// </summary>
    Vector3 get_PowerVector(Vector3 PowerDirection, float _Power)
    {
        // Equal filtered positions give no direction, so no force.
        float HeadLength = Vector3.Distance(PowerDirection, Vector3.zero);
        if (HeadLength == 0)
            return Vector3.zero;
        float gradioan = _Power / HeadLength;

        // Scales the direction to twice the power. MoveTowards then caps its length at _Power, so
        // with power 5 the force has length 5.
        var presPower = Vector3.Scale(PowerDirection, new Vector3(gradioan * 2, gradioan * 2, gradioan * 2));
        var resultPower = Vector3.MoveTowards(Vector3.zero, presPower, _Power);

        return resultPower;
    }

    /// <summary>
    /// 두 캐릭터의 포지션 값을 설정된 이동방향으로 필터링 합니다.
    /// </summary>
    Vector3 get_reVector(Vector3 _source)
    {
        switch (ApplyDirection)
        {
            case ApplyDirection_Kind.LeftRight:
                // LeftRight keeps only z and FrontBack keeps only x.
                return new Vector3(0, 0, _source.z);
            case ApplyDirection_Kind.FrontBack:
                return new Vector3(_source.x, 0, 0);
            default:
                return new Vector3(_source.x, 0, _source.z);
        }
    }

    public override void at_Enable(Intruder__PS0008 _intruder)
    {

    }

    public override void at_Disable(Intruder__PS0008 _intruder)
    {

    }

}
