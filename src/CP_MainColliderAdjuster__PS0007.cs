/*
 * Moves a capsule collider's center down by a given height from its original center.y, caching
 * that original on first read so repeated calls don't pile up.
 */
using UnityEngine;

public class CP_MainColliderAdjuster__PS0007 : MonoBehaviour
{
    private float _colliderbaseHeight;
    private bool _noSearchCBH = true;

    public float colliderbaseHeight
    {
        get
        {
            if (_noSearchCBH == true)
            {
                CapsuleCollider cCollider = collider as CapsuleCollider;
                _colliderbaseHeight = cCollider.center.y;

                _noSearchCBH = false;
            }

            return _colliderbaseHeight;
        }
    }

    public void repositioning_Collider(float _height)
    {
        CapsuleCollider cCollider = collider as CapsuleCollider;
        // The getter runs before the assignment, so the first call caches the untouched y; base
        // 0.9 with _height 0.3 gives 0.6.
        cCollider.center = new Vector3(cCollider.center.x, colliderbaseHeight - _height, cCollider.center.z);
    }

}
