/*
 * Base for actions an IntruderOption__PS0008 runs on an intruder. callType picks which of the
 * three hooks groups it in, and lower Index values run first within a group.
 */
using UnityEngine;

public abstract class IntruderCaller__PS0008 : MonoBehaviour
{
    public enum callTypeKind { Enable, Disable, Impacted }

    public int Index = 100;
    public callTypeKind callType = callTypeKind.Impacted;
    public string iCallerName = string.Empty;

    public abstract void at_Enable(Intruder__PS0008 _intruder);

    public abstract void at_Impacted(IntruderPart__PS0008 _ip, RegionPart__PS0008 _rp, Collision _col);

    public abstract void at_Disable(Intruder__PS0008 _intruder);
}
