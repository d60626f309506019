/*
 * Pushes a struck Region_Fight__PS0014 away from its attacker over time. Init fixes an offset of
 * length Distance pointing from myRegion to hitRegion, limited by ProcessKind to the x axis, the z
 * axis or the xz plane. LateUpdate then adds each frame's share of that offset to the target's
 * position. Because only the per-frame difference is added, any other movement of the target still
 * applies during the push, and this object destroys itself once the push completes or the target
 * is gone.
 */
using UnityEngine;

public class HiterMover__PS0014 : MonoBehaviour {

    public enum ProcessKind { Front_Back, Left_Right , FreeAngle};

    private Region_Fight__PS0014 targetObject;
    private float preRate = 0f;
    private float runTime = 0f;

    [SerializeField]
    private ProcessKind Process = ProcessKind.FreeAngle;

    private Vector3 startPostion = Vector3.zero;
    private Vector3 EndPosition = Vector3.zero;
    private float Distance = -1f;
    private float TotalTime = 1f;

    public void Init(ProcessKind _Process , float _Distance , float _TotalTime , Region_Fight__PS0014 myRegion , Region_Fight__PS0014 hitRegion) {
        Process = _Process;
        Distance = _Distance; targetObject = hitRegion;
        TotalTime = _TotalTime;

        switch (Process) {
            case ProcessKind.FreeAngle: EndPosition = FreeAngle_Destination(myRegion, hitRegion); break;
            case ProcessKind.Front_Back: EndPosition = FrontBack_Destination(myRegion, hitRegion); break;
            case ProcessKind.Left_Right: EndPosition = LeftRight_Destination(myRegion, hitRegion); break;
        }
    }

    void LateUpdate() {
        DeltaMove();
    }
    private void DeltaMove() {
        // Before Init no target is set and runTime is 0, so the mover waits; a target lost after
        // the push has begun ends the mover instead.
        if (this.targetObject == null && this.runTime == 0) { return; }
        else if (this.targetObject == null) {
            Destroy(base.gameObject);
            return;
        }
        this.runTime += Time.deltaTime;
        // A TotalTime of 0 gives an infinite rate, which Lerp clamps to 1, so the whole push lands
        // in one frame and the mover ends.
        float nowRate = this.runTime / this.TotalTime;

        // startPostion stays zero, so each Lerp gives the share of EndPosition covered so far and
        // their difference is this frame's step; clamping keeps the steps from going past
        // EndPosition.
        Vector3 preMove = Vector3.Lerp(this.startPostion , this.EndPosition , this.preRate);
        Vector3 nowMove = Vector3.Lerp(this.startPostion, this.EndPosition , nowRate);
        Vector3 deltaMove = new Vector3(nowMove.x - preMove.x, nowMove.y - preMove.y, nowMove.z - preMove.z);

        targetObject.transform.position = new Vector3(targetObject.transform.position.x + deltaMove.x ,
                                                      targetObject.transform.position.y + deltaMove.y,
                                                      targetObject.transform.position.z + deltaMove.z);
        this.preRate = nowRate;
        if (this.preRate >= 1) {
            Destroy ( base.gameObject );
        }
    }
    /// <summary>
    /// Front_Back pushes along x only, Left_Right along z only and FreeAngle along both; y is
    /// always dropped, so the push stays horizontal.
    /// </summary>
    private Vector3 FrontBack_Destination(Region_Fight__PS0014 myRegion , Region_Fight__PS0014 hitRegion) {
        Vector3 MyPosition = new Vector3(myRegion.transform.position.x, 0 , 0);
        Vector3 HitPosition = new Vector3(hitRegion.transform.position.x, 0, 0);
        return get_Destination( MyPosition , HitPosition );
    }
    private Vector3 LeftRight_Destination(Region_Fight__PS0014 myRegion, Region_Fight__PS0014 hitRegion) {
        Vector3 MyPosition = new Vector3(0 , 0 , myRegion.transform.position.z);
        Vector3 HitPosition = new Vector3(0, 0 , hitRegion.transform.position.z);
        return get_Destination(MyPosition, HitPosition);
    }
    private Vector3 FreeAngle_Destination(Region_Fight__PS0014 myRegion, Region_Fight__PS0014 hitRegion) {
        Vector3 MyPosition = new Vector3( myRegion.transform.position.x, 0 , myRegion.transform.position.z);
        Vector3 HitPosition = new Vector3( hitRegion.transform.position.x, 0, hitRegion.transform.position.z);
        return get_Destination(MyPosition, HitPosition);
    }
    private Vector3 get_Destination(Vector3 _myRegion , Vector3 _hitRegion) {
        Vector3 fromPosition = _hitRegion - _myRegion;

        float tt_Distance =  Vector3.Distance(fromPosition , Vector3.zero);
        // Equal positions give no direction to push in, so the offset is zero.
        if (tt_Distance == 0) { return Vector3.zero; }
        // The vector is scaled to twice Distance and MoveTowards then clips it to Distance, giving
        // the direction times Distance: my (0,0,0), hit (3,0,4) and Distance 1 give RatePosition
        // (1.2,0,1.6) and a result of (0.6,0,0.8).
        float rate = this.Distance / tt_Distance;
        Vector3 RatePosition = Vector3.Scale(fromPosition, new Vector3(rate * 2, rate * 2, rate * 2));

        fromPosition = Vector3.MoveTowards (Vector3.zero, RatePosition, this.Distance);
        return fromPosition;
    }
}
