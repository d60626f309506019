using UnityEngine;

/* !!! 'MapCaller's name must be Map Prefab's name.
 */

public abstract class MapCaller_wefa__PS0012 : MonoBehaviour
{
    public string MapName = string.Empty;

    /// <summary>
    /// Will be get a map that made by this factory.
    /// </summary>
    public abstract Map_wsfa__PS0012 createMap();

    public void Awake() { }
    /// <summary>
    /// Logs an error when MapName is empty, since the world system finds callers by MapName and an
    /// empty name matches no request.
    /// </summary>
    private void Check_required__MapCaller_wefa__PS0012()
    {
        if (string.IsNullOrEmpty(MapName))
        {
            Debug.LogError
                (string.Format(
                "{0} 프리팹 속 MapCaller 명을 설정하지 않았습니다.", name));
        }
    }
}
