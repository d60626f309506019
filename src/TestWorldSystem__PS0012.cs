/*
 * Awake asks wsfa to create the "TestStage" map, then finds a hero, instancing prefabHero when
 * HeroObj is unset. It then calls moveQueue with wsfa on the hero's HeroCamera_Holder__PS0012.
 */
using UnityEngine;

public class TestWorldSystem__PS0012 : MonoBehaviour {
  public WorldSystem_for_Action__PS0012 wsfa;
  
  public GameObject HeroObj;
  public GameObject prefabHero;
  void Awake() {
    
    wsfa.createMap("TestStage", string.Empty, string.Empty);
    SetHeroCamera();
  }
  
  void SetHeroCamera() {
    // 히어로 오브젝트 미설정 에러
    if( HeroObj == null && prefabHero == null ) {
      Debug.LogWarning( string.Format("테스트 월드에 HeroObj와 prefabHero 모두 값을 설정하지 않았습니다. 둘중 하나는 설정해야 영웅 카메라가 바르게 작동합니다.") );
      return;
    }
    
    // 프리팹 값이 필요해
    if( HeroObj == null ) {
      HeroObj = (GameObject)Instantiate(prefabHero);
    }
    
    // 히어로 오브젝트 설정
    HeroCamera_Holder__PS0012 hero = HeroObj.GetComponentInChildren<HeroCamera_Holder__PS0012>();

    // 맵에 따라 엄마가 다르니!
    hero.moveQueue(wsfa);
  }
}
