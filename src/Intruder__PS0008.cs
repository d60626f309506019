/*
 * Controls one intruder, a set of IntruderPart__PS0008 colliders that report region hits through
 * Contacted while enabled with an IntruderOption__PS0008. Enable_Intruder stamps a new sequence
 * number, creates fresh control data and switches the parts on. Contacted accepts each region at
 * most once, counts hits, runs the option's impact callers and disables the intruder once the
 * option's TouchCount is reached. A timer driven by LateUpdate can disable it after a delay.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Intruder__PS0008 : MonoBehaviour
{
    /// <summary>
    /// Defaults to the plain Region__PS0008 name; Contacted compares exact types, so subclasses are
    /// rejected unless this names them.
    /// </summary>
    public string RegionType = typeof(Region__PS0008).Name;
    public IntruderPart__PS0008[] Parts = null;
    public string IntruderName = string.Empty;

    /// <summary>
    /// Regions belonging to this intruder itself; hits on them are ignored.
    /// </summary>
    public Region__PS0008[] me = null;
    public uint LatelyNum = 0;

    private List<Region__PS0008> Contacted_RegionList = new List<Region__PS0008>();

    private static uint _LatelyNumbering = 0;
    /// <summary>
    /// Pre-increments a shared counter, so the first read returns 1 and each later read a higher
    /// value.
    /// </summary>
    public static uint LatelyNumbering
    { get { return ++_LatelyNumbering; } }

    public int EnableCount = 0;
    private _Intruder_ControlData Intruder_ControlData = null;
    private class _Intruder_ControlData
    {
        public Intruder__PS0008 intruder = null;
        public IntruderOption__PS0008 iOption = null;
        public int TouchCount = 0;

        public _Intruder_ControlData(Intruder__PS0008 _intruder, IntruderOption__PS0008 _iOption)
        {
            intruder = _intruder;
            iOption = _iOption;
            ++intruder.EnableCount;
            // A fresh list on each enable, so regions hit in an earlier run can be hit again.
            intruder.Contacted_RegionList = new List<Region__PS0008>();
        }
    }

    private Type regType;

    public void Awake()
    {
        Parts = GetComponentsInChildren<IntruderPart__PS0008>();
        allPart_Init();

        if ( RegionType != string.Empty && RegionType != null )
        {
            Assembly asmb = Assembly.Load("Assembly-CSharp");
            // Assembly.GetType returns null for an unknown name, which leaves the region-type
            // filter off.
            regType = asmb.GetType(RegionType);
        }

        // Starts disabled so the LateUpdate timer stays idle until OnDisable_Timer turns it on.
        enabled = false;
    }

    void Check_set_needComp()
    {
        if ( Parts == null || Parts.Length == 0 )
        {
            Debug.LogError(string.Format("no set 'IntruderPart__PS0008' at '{0}' gameObjects.\nIntruder__PS0008 is required that", name));
        }
    }

    void allPart_Init()
    {
        foreach ( IntruderPart__PS0008 ip in Parts )
        {
            ip.Init(this);

            if ( ip.Ignore != null )
            {
                ip.Ignore.Awake();
                ip.Ignore.Ignore_All();
            }
        }
    }

    public void Enable_Intruder(IntruderOption__PS0008 _iOption)
    {
        LatelyNum = LatelyNumbering;
        Intruder_ControlData = new _Intruder_ControlData(this, _iOption);
        foreach ( IntruderPart__PS0008 ip in Parts )
        {
            ip.Part_Enable();

            if ( ip.Ignore != null )
            {
                ip.Ignore.Ignore_All();
            }
        }

        Intruder_ControlData.iOption.Run_EnableCaller(this);
    }

    public void Disable_Intruder()
    {
        if ( Intruder_ControlData == null ) { return; }
        foreach ( IntruderPart__PS0008 ip in Parts )
        {
            ip.Part_Disable();
        }

        Intruder_ControlData.iOption.Run_DisableCaller(this);
        Intruder_ControlData = null;
    }

    public bool Contacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        if ( Intruder_ControlData == null ) { return false; }

        if ( regType != null && regType != _rp.region.GetType() ) { return false; }    //Region 종류가 설정되어 있으면, 그것이 아니면 끈난다.

        Region__PS0008 regTemp = _rp.region;

        foreach ( Region__PS0008 reg in me )
        {
            if ( reg == regTemp ) { return false; }
        }

        // With an option TouchCount of 2, the first hit on region A counts 1 and A again is
        // rejected below. Region B then counts 2, runs the callers and disables the intruder. A
        // TouchCount of 0 equals the starting count, so every contact is rejected.
        if ( Intruder_ControlData.TouchCount == Intruder_ControlData.iOption.TouchCount ) { return false; }

        if ( Search_Contacted_Region(regTemp) ) { return false; }

        Marking_Contacted_Region(regTemp);

        ++Intruder_ControlData.TouchCount;
        Intruder_ControlData.iOption.Run_ImpactCaller(_ip, _rp, _col);

        if ( Intruder_ControlData.TouchCount == Intruder_ControlData.iOption.TouchCount )
        {
            Disable_Intruder();
        }

        return true;
    }

    public void Marking_Contacted_Region(Region__PS0008 _reg)
    {
        Contacted_RegionList.Add(_reg);
    }

    public bool Search_Contacted_Region(Region__PS0008 _reg)
    {
        foreach (Region__PS0008 reg in Contacted_RegionList)
        {
            if (reg == _reg) { return true; }
        }

        return false;
    }

    /********************************************************************/
    //Intruder__PS0008 Disable Timer

    float leftTime = 0;

    void LateUpdate()
    {
        check_LeftTime();
    }

    public void OnDisable_Timer(float _time)
    {
        leftTime = _time;
        enabled = true;
    }

    void check_LeftTime()
    {
        leftTime -= Time.deltaTime;

        if (leftTime <= 0 )
        {
            Disable_Intruder();
            leftTime = 0;
            enabled = false;
        }
    }
}
