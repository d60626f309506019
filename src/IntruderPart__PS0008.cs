/*
 * Prepares one collider of an intruder to hit region parts. Init links it to its Intruder__PS0008
 * and sets up a frozen, gravity-free rigidbody on the Region_Intruder layer, and the collider
 * stays off until Part_Enable.
 */
using UnityEngine;

public class IntruderPart__PS0008 : MonoBehaviour
{
    public string iPartName = string.Empty;

    public IgnoreObj__nL__PS0018 Ignore = null;
    public bool noWarnig = false;
    
    [HideInInspector] public Intruder__PS0008 intruder;
    public bool isContinousDynamic = true;

    public int ShadeNo = -1;

    public Vector3 prePosition = Vector3.zero;
    public Vector3 preEulerAngles = Vector3.zero;

    //********************************************************

    public void Init(Intruder__PS0008 _intruder)
    {
        intruder = _intruder;
        // Region parts react in OnCollisionEnter, so this collider must be solid, not a trigger.
        collider.isTrigger = false;

        if (rigidbody == null )
        {
            gameObject.AddComponent<Rigidbody>();
        }

        collider.enabled = false;

        if ( isContinousDynamic == true )
        {
            rigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
        }

        // Freezing every axis keeps collisions from moving or turning the part.
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;

        rigidbody.useGravity = false;

        gameObject.layer = LayerMask.NameToLayer(RI_Parts.Contants.LayerName);
    }

    void checkRequired()
    {
        if ( noWarnig == false )
        {
            if ( Ignore == null )
            {
                Debug.LogWarning(string.Format("{0}컴포넌트({1} 게임오브젝트 속)에 '{2}'값을 지정하지 않았습니다.", "IntruderPart__PS0008", name, "Ignore"));
            }
        }
    }

    public void Part_Enable()
    {
        collider.enabled = true;
    }

    public void Part_Disable()
    {
        collider.enabled = false;
    }
}
