using UnityEngine;

/// <summary>
/// 맵끼리 이어 붙일 때 쓰는 연결 지점입니다.
/// </summary>
public class MapConnectPoint_wsfa__PS0012 : MonoBehaviour
{
    /// <summary>
    /// Matched against the name passed to get_cPoint.
    /// </summary>
    public string PointName = string.Empty;
}
