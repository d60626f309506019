/*
 * createMap clones this component's whole GameObject and returns the clone's Map_wsfa__PS0012
 * component.
 */
using UnityEngine;

public class TestMapCaller__PS0012 : MapCaller_wefa__PS0012 {
  public override Map_wsfa__PS0012 createMap() {
    GameObject obj = (GameObject)Instantiate( gameObject );
    return obj.GetComponent<Map_wsfa__PS0012>();
  }
}
