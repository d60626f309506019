using UnityEngine;
/// <summary>
/// 인트루더가 충돌한 Region 객체를 HiterMover로 이동시키는 아이 캐스터.
/// 이동 거리와 시간은 인트루더의 HitMove_Distance, HitMove_Time 값을 쓴다.
/// </summary>
public class HiterMove_iCaller__PS0014 : IntruderCaller__PS0008
{
    public HiterMover__PS0014.ProcessKind Process = HiterMover__PS0014.ProcessKind.FreeAngle;

    /// <summary>
    /// 인트루더가 다른 객체에게 충돌하면 호출되는 메소드에서 실행하는 기능.
    /// </summary>
    public override void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        Intruder_Fight__PS0014 _inder = (Intruder_Fight__PS0014)_ip.intruder;
        Region_Fight__PS0014 _inder_fr = _inder.fRegion;
        Region_Fight__PS0014 _rion_fr = (Region_Fight__PS0014)_rp.region;

        float hitDistance = 0;
        // Values that do not parse give 0 distance or 0 time.
        float.TryParse(_inder.HitMove_Distance, out hitDistance);
        float hitTime = 0;
        float.TryParse(_inder.HitMove_Time, out hitTime);

        // A new object is made for each hit, so every hit runs its own HiterMover.
        GameObject go = new GameObject("HiterMover");
        HiterMover__PS0014 hm = go.AddComponent<HiterMover__PS0014>();
        hm.Init(Process, hitDistance, hitTime, _inder_fr, _rion_fr);
    }

    public override void at_Enable(Intruder__PS0008 _intruder)
    {

    }

    public override void at_Disable(Intruder__PS0008 _intruder)
    {

    }

}
