/*
 * On each GUI pass, prints the names in _loader.Loaded_Maps as one comma-separated label at y =
 * showHeight, or a fixed notice when there are none.
 */
using UnityEngine;

public class ShowLoadedMap_toScreen__PS0021 : MonoBehaviour {
  public MapLoader__PS0021 _loader;

  public float showHeight = 70;
  void Awake() {
    
  }
  
	/**************************/
	/** 공용 매서드 | 유틸성 **/
	/**************************/	
  void checkRequired() {
    if(_loader == null) {
      Debug.LogError(string.Format("'{0}' 컴포넌트('{1}' 게임오브젝트 속)에 '{2}' 값을 지정하지 않았습니다.", 
                                  typeof(ShowLoadedMap_toScreen__PS0021).Name, name, "_loader") );
      return;
    }
  }

  void OnGUI() {
    Show_Infor();
  }
  
  void Show_Infor() {
    string str = string.Empty;
    foreach(GameObject obj in _loader.Loaded_Maps) {
      // Puts a separator before every name except the first, giving "A, B" for two maps.
      if( str.Length > 0) {
        str += ", ";
      }
      str += obj.name;
    }
    
    // Tests the built text, not the list, so maps whose names are all empty also produce the
    // notice.
    if( str.Length == 0 ) {
      str = "로드된 맵이 없습니다.";
    }
    else {
      str = "LoadedMaps : "+ str;
    }
    
    GUI.Label( new Rect(0, showHeight, Screen.width, Screen.height), str);
  }
}
