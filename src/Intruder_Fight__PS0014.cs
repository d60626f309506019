/*
 * A fight intruder that carries the current attack's settings as strings for the impact callers to
 * read, such as AttackType, HitPowerString and DamegaRateString. Awake sets RegionType before the
 * base Awake runs. Enable_Intruder takes the six attack options by position, starts or disables
 * the disable timer from DisableTime, and only then runs the base enable.
 */
using UnityEngine;

public class Intruder_Fight__PS0014 : Intruder__PS0008 {
    public Region_Fight__PS0014 fRegion;
    public EquipWeapon__PS0009 eWeapon;
    public string[] HitEffect_Kies;
    public string[] DisableEffect_Kies;
    public string AttackType = string.Empty;
    public string HitMove_Distance = string.Empty;
    public string HitMove_Time = string.Empty;
    public string HitPowerString = string.Empty;
    public string DamegaRateString = string.Empty;
    public string DisableTime = string.Empty;

    void Awake() {
        RegionType = "Region_Fight__PS0014";
        base.Awake();
    }

    /// <summary>
    /// Only logs an error when eWeapon is unset and changes nothing.
    /// </summary>
    private void checkRequired() {
        if (this.eWeapon == null) {
            Debug.LogError (
                string.Format("{0}컴포넌트 ({1}게임오브젝트 속)에 {2}값을 설정하지 않았습니다."
                , "Intruder_Fight__PS0014" , this.name , "eWeapon"));
        }
    }
    public void find_FightRegion() {
        // Keeps the first Region_Fight__PS0014 in me; if none is found, fRegion is left as it was.
        foreach (Region__PS0008 i in me) {
            Region_Fight__PS0014 result = i as Region_Fight__PS0014;
            if (result != null) {
                this.fRegion = result;
                break;
            }
        }
    }

    public void Enable_Intruder(IntruderOption__PS0008 iOption , string[] AttackOptions) {
        // AttackOptions needs at least six entries in this order: type, hit-move distance,
        // hit-move time, power string, damage rate, disable time; fewer throw
        // IndexOutOfRangeException.
        this.AttackType = AttackOptions[0];
        this.HitMove_Distance = AttackOptions[1];
        this.HitMove_Time = AttackOptions[2];
        this.HitPowerString = AttackOptions[3];
        this.DamegaRateString = AttackOptions[4];
        this.DisableTime = AttackOptions[5];
        float DT = 0;
        // An unparsable or zero disable time starts no timer, and stops one still counting down.
        float.TryParse(this.DisableTime, out DT);
        if (DT != 0) {
            base.OnDisable_Timer(DT);
        } else {
            enabled = false;
        }
        base.Enable_Intruder(iOption);
    }
}
