using UnityEngine;

/* !!! 'Caller's name must be concatenate 'Caller' with 'Finder's name.
 * sample) 'Finder_0001' -> 'Finder_0001Caller'
 */

public abstract class FinderCaller__PS0013 : MonoBehaviour
{
    public string callerName = string.Empty;

    public string Descroption = string.Empty;

    /// <summary>
    /// Receives a copy of the Finder's in-range list, nearest first, every LateUpdate.
    /// </summary>
    public abstract void update_AvaliableOwnership(Runner__PS0013[] Runners);
}
