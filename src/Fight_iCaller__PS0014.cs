/*
 * On each impact, records on the struck region's key-value cluster who hit it and how: the
 * intruder's attack type, the struck part's name, the weapon type, the power string, and the
 * attacker's bearing as an angle and as Front/Back plus Left/Right labels. The casts assume the
 * intruder is an Intruder_Fight__PS0014 and the region a Region_Fight__PS0014. Enable and Disable
 * do nothing.
 */
using UnityEngine;

public class Fight_iCaller__PS0014 : IntruderCaller__PS0008 {
    public override void at_Impacted(IntruderPart__PS0008 _ip , RegionPart__PS0008 _rp , Collision _col) {
        Intruder_Fight__PS0014 intruder = (Intruder_Fight__PS0014)_ip.intruder;
        Region_Fight__PS0014 myRegion = intruder.fRegion;
        Region_Fight__PS0014 otherRegion = (Region_Fight__PS0014)_rp.region;

        otherRegion.kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedType, intruder.AttackType);
        otherRegion.kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedPart, _rp.rPartName);
        otherRegion.kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedWType, intruder.eWeapon.wType);
        writeAttackAngle(_ip, _rp);
        otherRegion.kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedPowerString, intruder.HitPowerString);
        
    }
    private void writeAttackAngle(IntruderPart__PS0008 _ip , RegionPart__PS0008 _rp) {
        Intruder_Fight__PS0014 intruder = (Intruder_Fight__PS0014)_ip.intruder;
        Region_Fight__PS0014 myRegion = intruder.fRegion;
        Region_Fight__PS0014 otherRegion = (Region_Fight__PS0014)_rp.region;

        // A temporary child at the struck region's origin is turned to face the attacker, so its
        // local y angle, from 0 to 360, is the attacker's bearing relative to the region's facing.
        GameObject marker = new GameObject("Maker_Hited");
        marker.transform.parent = otherRegion.transform;
        marker.transform.localPosition = Vector3.zero;

        marker.transform.LookAt(myRegion.transform);
        otherRegion.kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_AttackerAngle, marker.transform.localEulerAngles.y.ToString());
        ZENRIVAN.KeyValue.KeyValue kv = otherRegion.kvCluster.get_keyValue(Region_Fight__PS0014.Keys.FS_AttackerAngleString);
        // The value is cleared first and then set once from each pair of labels; 120 degrees, for
        // example, yields Back and then Right.
        kv.ClearData();
        if (marker.transform.localEulerAngles.y >= 90f && marker.transform.localEulerAngles.y <= 270) {
            kv.Set_data(Region_Fight__PS0014.Values.Back);
        }
        else {
            kv.Set_data(Region_Fight__PS0014.Values.Front);
        }

        if (marker.transform.localEulerAngles.y < 180f) {
            kv.Set_data(Region_Fight__PS0014.Values.Right);
        }
        else {
            kv.Set_data(Region_Fight__PS0014.Values.Left);
        }
        
        Destroy (marker);
    }
    public override void at_Enable(Intruder__PS0008 _intruder) { }
    public override void at_Disable(Intruder__PS0008 _intruder) { }
}
