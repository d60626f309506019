/*
 * Makes one collider of a Region__PS0008 detect intruder parts. Init moves the part under the
 * shared RI_PartObjs root and leaves a marker in its old place, and Positionning copies the
 * marker's world pose back. On collision enter, the hit goes to the intruder's Contacted, and the
 * region's entry method runs only when the hit is accepted. On collision exit, the exit method
 * runs for any intruder part.
 */
using UnityEngine;

public class RegionPart__PS0008 : MonoBehaviour
{
    public string rPartName = string.Empty;

    public IgnoreObj__nL__PS0018 Ignore = null;
    public bool noWarnig = false;
    public bool isContinousDynamic = true;

    [HideInInspector] public Region__PS0008 region;
    private GameObject myMaker = null;

    public void Init(Region__PS0008 _region)
    {
        CreateMaker();
        region = _region;
        collider.isTrigger = false;

        if (isContinousDynamic == true)
        {
            Rigidbody rb = gameObject.AddComponent<Rigidbody>();
            // Kinematic, so the body follows Positionning without being pushed around by hits.
            rb.isKinematic = true;
            rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
        }

        gameObject.layer = LayerMask.NameToLayer(RI_Parts.Contants.LayerName);
    }

    void checkRequired()
    {
        if (noWarnig == false)
        {
            if (Ignore == null)
            {
                Debug.LogWarning(string.Format("{0}컴포넌트({1} 게임오브젝트 속)에 '{2}'값을 지정하지 않았습니다.", "RegionPart__PS0008", name, "Ignore"));
            }
        }
    }

    void CreateMaker()
    {
        myMaker = new GameObject(name + "_Maker");
        myMaker.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        myMaker.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
        // The pose is set before parenting, and the parent setter keeps world pose, so the marker
        // stays where the part was before it moved.
        myMaker.transform.parent = transform.parent;
        transform.parent = RI_Parts.RI_PartObjs.transform;
    }

    public void Positionning()
    {
        // Called each frame by the region's late-update callback so the detached part follows its
        // marker.
        transform.position = new Vector3(myMaker.transform.position.x, myMaker.transform.position.y, myMaker.transform.position.z);
        transform.eulerAngles = new Vector3(myMaker.transform.eulerAngles.x, myMaker.transform.eulerAngles.y, myMaker.transform.eulerAngles.z);
    }

    void OnCollisionEnter(Collision _col)
    {
        IntruderPart__PS0008 ip = _col.gameObject.GetComponent<IntruderPart__PS0008>();
        if (ip == null) { return; }

        // A false result means the hit was filtered out or not counted, so the entry method is
        // skipped.
        if (ip.intruder.Contacted(ip, this, _col) == false) { return; }

        if (region.EntryMethod != null)
        {
            region.EntryMethod.Method(this, ip);
        }
    }

    /// <summary>
    /// Init sets isTrigger false on this part, so its contacts end through OnCollisionExit.
    /// </summary>
    void OnCollisionExit(Collision _col)
    {
        OnTriggerExit(_col.collider);
    }

    void OnTriggerExit(Collider _cor)
    {
        if (region.ExitMethod != null)
        {
            IntruderPart__PS0008 ip = _cor.GetComponent<IntruderPart__PS0008>();
            if (ip != null)
            {
                region.ExitMethod.Method(this, ip);
            }
        }
    }
}
