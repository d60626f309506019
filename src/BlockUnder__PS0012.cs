/*
 * On Awake, puts this object on the myLayer layer and turns off physics collisions between that
 * layer and every layer named in IgnoreLayerNames.
 */
using UnityEngine;

public class BlockUnder__PS0012 : MonoBehaviour
{
    public string myLayer = "Earth";
    public string[] IgnoreLayerNames = new string[] { "Region_Intruder" };
	
	void Awake ()
    {
        this.gameObject.layer = LayerMask.NameToLayer(myLayer);

        foreach (string vv in IgnoreLayerNames)
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer(myLayer), LayerMask.NameToLayer(vv), true);
    }
}
