/*
 * Sets the object's layer to the layer named by targetLayer in Awake.
 */
using UnityEngine;

public class SetLayer__PS0018 : MonoBehaviour
{
    public string targetLayer = string.Empty;
    
    void Awake()
    {
        gameObject.layer = LayerMask.NameToLayer(targetLayer);
    }
}
