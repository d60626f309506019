/*
 * Groups the IntruderCaller__PS0008 components on this object and its children by callType. Each
 * group runs in ascending Index order when an intruder is enabled, hits a region or is disabled.
 * The groups are built once in Awake, so callers added later are not run. Intruder__PS0008 reads
 * TouchCount as the number of distinct regions an intruder may hit before it is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class IntruderOption__PS0008 : MonoBehaviour
{
    public string OptionName = string.Empty;
    public string Description = string.Empty;

    public int TouchCount = 1;

    private IntruderCaller__PS0008[] EnableCallers = null;
    private IntruderCaller__PS0008[] ImpactedCallers = null;
    private IntruderCaller__PS0008[] DisableCallers = null;

    void Awake()
    {
        reSearch_Caller();
    }

    void reSearch_Caller()
    {
        List<IntruderCaller__PS0008> enableTemp = new List<IntruderCaller__PS0008>();
        List<IntruderCaller__PS0008> impactTemp = new List<IntruderCaller__PS0008>();
        List<IntruderCaller__PS0008> disableTemp = new List<IntruderCaller__PS0008>();

        // GetComponentsInChildren includes this object's own callers as well as those on active
        // children.
        IntruderCaller__PS0008[] cp = GetComponentsInChildren<IntruderCaller__PS0008>();
        foreach ( IntruderCaller__PS0008 ipSelect in cp )
        {
            switch ( ipSelect.callType )
            {
                case IntruderCaller__PS0008.callTypeKind.Enable:
                    enableTemp.Add(ipSelect);
                    break;

                case IntruderCaller__PS0008.callTypeKind.Impacted:
                    impactTemp.Add(ipSelect);
                    break;

                case IntruderCaller__PS0008.callTypeKind.Disable:
                    disableTemp.Add(ipSelect);
                    break;
            }
        }

        EnableCallers = CallerSort(enableTemp.ToArray());
        ImpactedCallers = CallerSort(impactTemp.ToArray());
        DisableCallers = CallerSort(disableTemp.ToArray());
    }

    /// <summary>
    /// Selection sort: each pass takes the first caller with the smallest Index and removes it, so
    /// equal Index values keep their found order. Index 100, 50, 100 gives 50, then the first 100,
    /// then the second 100.
    /// </summary>
    IntruderCaller__PS0008[] CallerSort(IntruderCaller__PS0008[] _Sources)
    {
        // The do-while needs at least one element, so an empty input returns an empty array early.
        if ( _Sources.Length == 0 )
        { return new IntruderCaller__PS0008[0]; }

        List<IntruderCaller__PS0008> source = new List<IntruderCaller__PS0008>(_Sources);

        List<IntruderCaller__PS0008> result = new List<IntruderCaller__PS0008>();

        do
        {
            IntruderCaller__PS0008 ipTemp = null;

            foreach ( IntruderCaller__PS0008 ip in source )
            {
                if ( ipTemp == null )
                {
                    ipTemp = ip;
                }
                else if (ipTemp.Index > ip.Index)
                {
                    ipTemp = ip;
                }
            }

            result.Add(ipTemp);

            source.Remove(ipTemp);
        }
        while ( source.Count > 0 );

        return result.ToArray();
    }

    void check_Required()
    {
        if ( string.IsNullOrEmpty(OptionName) ) 
        {
            Debug.LogError(string.Format("{0} 게임 오브젝트 속 'IntruderOption__PS0008' 컴포넌트에 'OptionName' 값을 설정하지 않았습니다.", name));
        }
    }

    #region Caller Group Operate

    /// <summary>
    /// Callers run in their sorted order; the arrays are only filled in Awake, which must have run
    /// first.
    /// </summary>
    public void Run_EnableCaller(Intruder__PS0008 _intruder)
    {
        foreach ( IntruderCaller__PS0008 ip in EnableCallers )
        {
            ip.at_Enable(_intruder);
        }
    }

    public void Run_ImpactCaller(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col)
    {
        foreach ( IntruderCaller__PS0008 ip in ImpactedCallers )
        {
            ip.at_Impacted(_ip, _rp, _col);
        }
    }

    public void Run_DisableCaller(Intruder__PS0008 _intruder)
    {
        foreach ( IntruderCaller__PS0008 ip in DisableCallers )
        {
            ip.at_Disable(_intruder);
        }
    }

    #endregion
}
