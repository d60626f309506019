/*
 * When use is true, Awake hands the prefabs to StageCordinator__PS0025 through a static field and
 * loads the scene named Cordi_StageName. When use is false it does nothing.
 */
using UnityEngine;

public class NextStage__PS0025 : MonoBehaviour {
  public bool use = true;
  public GameObject[] prefabs;
  public string Cordi_StageName = string.Empty;
  
  
  void Awake () {    
    if(!use) { return; }    // Cordinator 사용X : 리턴
    
    // The prefabs are stored in a static field before the load, so they are still there after this
    // object is unloaded with its scene.
    StageCordinator__PS0025.create_Prefabs = prefabs;
    Application.LoadLevel(Cordi_StageName);
  }
  
  void checkRequired() {
    if( string.IsNullOrEmpty(Cordi_StageName) ) {
      Debug.LogError(string.Format
        ("'{0}’값을 지정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’ 컴포넌트.", 
        "Cordi_StageName", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), typeof(NextStage__PS0025).Name));
    }
  }
}
