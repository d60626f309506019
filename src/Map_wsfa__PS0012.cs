/*
 * Builds the collision shell for a map. On Awake it adds a ground box sized by noimageRegion and
 * four box walls around realRegion, all as children of the map. It also returns the world position
 * of a named connection point among its children, which the world system uses to join maps.
 */
using UnityEngine;

/// <summary>
/// 맵 프리팹에 붙는 컴포넌트입니다. 생성될 때 벽과 땅을 만듭니다.
/// </summary>
public class Map_wsfa__PS0012 : MonoBehaviour
{
    /// <summary>
    /// Filled on the first read of cPoints and then kept, so connection points added later are not
    /// found.
    /// </summary>
    MapConnectPoint_wsfa__PS0012[] h_cPoints;

    public Vector3 realRegion = Vector3.zero;
    public Vector3 imageRegion = Vector3.zero;
    public Vector3 noimageRegion = Vector3.zero;
    public float wallHeight = 3f;
    public float wallWeight = 2f;

    /// <summary>
    /// 자식 객체들 속의 연결 지점들입니다.
    /// </summary>
    public MapConnectPoint_wsfa__PS0012[] cPoints
    {
        get
        {
            if (h_cPoints == null)
            {
                h_cPoints = GetComponentsInChildren<MapConnectPoint_wsfa__PS0012>();
            }

            return h_cPoints;
        }
    }

    void Awake()
    {
        create_realRegionWall();
        create_earth();
    }

    /// <summary>
    /// 맵 바닥의 땅 충돌체를 만듭니다.
    /// </summary>
    void create_earth()
    {
        GameObject earth = new GameObject("Earth");
        earth.transform.parent = transform;
        // Moves the ground down by half its thickness so its top face lies at local y = 0. For
        // example, wallWeight 2 puts the center at -1, and the slab spans -2 to 0.
        earth.transform.localPosition = new Vector3(0, wallWeight / -2f, 0);

        BoxCollider earthCollider = earth.AddComponent<BoxCollider>();
        earthCollider.size = new Vector3(noimageRegion.x, wallWeight, noimageRegion.z);

        earth.layer = LayerMask.NameToLayer("Earth");
    }

    /// <summary>
    /// realRegion 둘레에 네 개의 벽 충돌체를 만듭니다.
    /// </summary>
    void create_realRegionWall()
    {
        GameObject walls = new GameObject("Walls");
        walls.transform.parent = transform;
        walls.transform.localPosition = Vector3.zero;
        walls.layer = LayerMask.NameToLayer("StageWall");

        float halfHeight = wallHeight / 2f;
        // Each wall center sits half the region plus half the wall thickness out, so its inner
        // face touches the region edge. For example, realRegion.z 10 and wallWeight 2 give 5 + 1 =
        // 6.
        float zOffset = realRegion.z / 2f + wallWeight / 2f;
        float xOffset = realRegion.x / 2f + wallWeight / 2f;

        // The long side spans the region plus one thickness at each end, which closes the corners.
        // For realRegion.x 10 and wallWeight 2 that is 14.
        Vector3 zWallSize = new Vector3(wallWeight * 2f + realRegion.x, wallHeight, wallWeight);
        Vector3 xWallSize = new Vector3(wallWeight, wallHeight, wallWeight * 2f + realRegion.z);

        create_wall(walls.transform, "Left Wall (-z)", new Vector3(0, halfHeight, -zOffset), zWallSize);
        create_wall(walls.transform, "Right Wall (z)", new Vector3(0, halfHeight, zOffset), zWallSize);
        create_wall(walls.transform, "Top Wall (-x)", new Vector3(-xOffset, halfHeight, 0), xWallSize);
        create_wall(walls.transform, "Bottom Wall (x)", new Vector3(xOffset, halfHeight, 0), xWallSize);
    }

    void create_wall(Transform _parent, string _wallName, Vector3 _localPosition, Vector3 _size)
    {
        GameObject wall = new GameObject(_wallName);
        wall.transform.parent = _parent;
        wall.transform.localPosition = _localPosition;
        wall.layer = _parent.gameObject.layer;

        BoxCollider wallCollider = wall.AddComponent<BoxCollider>();
        wallCollider.size = _size;
    }

    /// <summary>
    /// 이름이 같은 연결 지점의 위치를 넘겨줍니다. 없으면 Vector3.zero 입니다.
    /// </summary>
    public Vector3 get_cPoint(string _cpName)
    {
        foreach (MapConnectPoint_wsfa__PS0012 point in cPoints)
        {
            if (point.PointName == _cpName)
            {
                return new Vector3(
                    point.transform.position.x,
                    point.transform.position.y,
                    point.transform.position.z);
            }
        }

        Debug.Log("adf");
        return Vector3.zero;
    }
}
