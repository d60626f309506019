/*
 * Holds the layer names for region and intruder parts and lazily creates one shared root object
 * for reparented region parts. The first creation also turns off collisions between the Default
 * and Region_Intruder layers.
 */
using UnityEngine;

public class RI_Parts : MonoBehaviour
{
    public class Contants
    {
        public const string LayerName = "Region_Intruder";
        public const string DefaultLayerName = "Default";
    }

    static GameObject _RI_PartObjs = null;
    public static GameObject RI_PartObjs
    {
        get
        {
            if (_RI_PartObjs == null)
            {
                _RI_PartObjs = new GameObject("RI_PartObjs");
                Physics.IgnoreLayerCollision(LayerMask.NameToLayer(Contants.DefaultLayerName), LayerMask.NameToLayer(Contants.LayerName));
                Debug.LogWarning("Region_Intruder 레이어 외 모든 레이어와 충돌을 끕니다.");
            }

            return _RI_PartObjs;
        }
    }
}
