/*
 * Lowers the struck region's HP on each impact by the attacker's Power times the intruder's damage
 * rate, never below zero, reading and writing both values as strings in the two regions'
 * CharacterCombo clusters.
 */
using UnityEngine;

public class hpDown_iCaller__PS0014 : IntruderCaller__PS0008 {
    public string Key_HP = "HP";
    public string Key_Power = "Power";

    public override void at_Impacted(IntruderPart__PS0008 _ip , RegionPart__PS0008 _rp , Collision _col) {
        IntruderOption__PS0008 iOption = this.GetComponent<IntruderOption__PS0008>();
        Intruder_Fight__PS0014 intruder = (Intruder_Fight__PS0014)_ip.intruder;
        Region_Fight__PS0014 myRegion = intruder.fRegion;
        Region_Fight__PS0014 otherRegion = (Region_Fight__PS0014)_rp.region;

        // Key names are resolved to numbers on every impact, so a change to Key_HP or Key_Power
        // takes effect on the next hit.
        int pKey_Hp = ZENRIVAN.KeyReg.Manager.keyReg(Key_HP);
        int pKey_Power = ZENRIVAN.KeyReg.Manager.keyReg(Key_Power);

        float otherHP = 0f;
        string HPString = otherRegion.cCombo.kvCluster.ref_data<string>(pKey_Hp)[0];
        // Any value that does not parse counts as 0, so a zero power or rate leaves HP unchanged.
        float.TryParse(HPString, out otherHP);

        float myPower = 0f;
        string PowerString = myRegion.cCombo.kvCluster.ref_data<string>(pKey_Power)[0];
        float.TryParse(PowerString, out myPower);

        float damegeRate = 0f;
        float.TryParse(intruder.DamegaRateString , out damegeRate);

        // HP 100, Power 20 and rate 1.5 give 70; starting from HP 10 the result would be -20 and
        // is clamped to 0.
        float resultHP = otherHP - myPower * damegeRate;

        if (resultHP < 0) { resultHP = 0; }
        otherRegion.cCombo.kvCluster.Set_data(pKey_Hp, resultHP.ToString());
    }
    public override void at_Disable(Intruder__PS0008 _intruder) { }
    public override void at_Enable(Intruder__PS0008 _intruder) { }
}
