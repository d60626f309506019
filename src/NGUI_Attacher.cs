/*
 * On Start, moves this object under the UIRoot whose name equals uiRootName and resets its local
 * scale to 1 and its local position to zero. get_uiRoot returns the first matching root in
 * UIRoot.list, or null if none matches.
 */
using UnityEngine;

public class NGUI_Attacher : MonoBehaviour {
  public string uiRootName = "MainUI";
  void Start() {
    UIRoot rootObj = get_uiRoot();
    
    transform.parent = rootObj.transform;
    // Assigning a parent keeps the world transform, so the local scale and position are reset
    // afterwards.
    transform.localScale = new Vector3(1,1,1);
    transform.localPosition = Vector3.zero;
  }
  
  UIRoot get_uiRoot() {
    foreach( UIRoot obj in UIRoot.list ) {
      if( obj.name == uiRootName ) {
        return obj;
      }
    }
    return null;
  }
  
  void checkRequired() {
    if(string.IsNullOrEmpty(uiRootName)) {
      Debug.LogError(
        string.Format("{0}컴포넌트 ({1} 게임오브젝트 속)에 값을 지정하지 안았습니다.", 
        typeof(NGUI_Attacher).Name,
        name,
        "uiRootName")
      );
      return;
    }

  }
}
