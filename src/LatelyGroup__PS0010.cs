using UnityEngine;

/// <summary>
/// LataryGroup(최근옵션 묶음) Class
/// </summary>
public class LatelyGroup__PS0010 : MonoBehaviour
{
    /// <summary>
    /// Name of the most recently called method in this group, set by ActionMethod__PS0010.
    /// </summary>
    [HideInInspector]
    public string LatelyCaller = string.Empty;
}
