/*
 * When an Intruder_Fight__PS0014 is disabled, queues each of its DisableEffect_Kies, in array
 * order, on the Object_Effects__PS0024 of the same object; impact and enable do nothing.
 */
using UnityEngine;

public class remover_WeaponEffect_iCaller__PS0014 : IntruderCaller__PS0008 {

    public override void at_Disable(Intruder__PS0008 _intruder) {
        Intruder_Fight__PS0014 me = (Intruder_Fight__PS0014)_intruder;

        Object_Effects__PS0024 myOe = me.GetComponent<Object_Effects__PS0024>(); 
        foreach (string key in me.DisableEffect_Kies) {
            myOe.Effect_Que(key);
        }
    }
    public override void at_Enable(Intruder__PS0008 _intruder) { }
    public override void at_Impacted(IntruderPart__PS0008 _ip , RegionPart__PS0008 _rp , Collision _col) { }
}
