/*
 * The static constructor registers globalMethod under "TestGlobalMethod" with
 * ZENRIVAN.GlobalMethod.Manager<int> the first time the class is used. The method itself only logs
 * the data's Descript text.
 */
using UnityEngine;

public class TestGlobalMethod__PS0010 : MonoBehaviour {
  static TestGlobalMethod__PS0010() {
    ZENRIVAN.GlobalMethod.Manager<int>.Reg_Method("TestGlobalMethod", false, new ActionMethod__PS0010.Del_eventMethod(globalMethod));
  }
  
	/**************************/
	/** "TestGlobalMethod" **/
	/**************************/
  public static void globalMethod( ZENRIVAN.ActionMethod.Data _data ) {
    Debug.Log(_data.Descript);
  }
}
