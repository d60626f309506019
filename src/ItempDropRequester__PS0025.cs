using UnityEngine;
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;

/// <summary>
/// Asks the shared dropper for a drop at this object's position when it is destroyed.
/// </summary>
public class ItempDropRequester__PS0025 : MonoBehaviour {

	// Unique 프리팹을 설정해주세요. 
	public GameObject unique_Prefab;
	// 해당 Unique 프리팹에 포함된 옵션을 설정해주세요.
	public string unique_Option = string.Empty;
	
	// 해당 메소드는 Unique 프리팹을 설정해주셔야합니다.
	public void Init(GameObject _unique_Prefab, string _unique_Option){
		unique_Prefab = _unique_Prefab;
		unique_Option = _unique_Option;
	}
	
	void OnDestroy () {
		// OnDestroy also runs when a scene unloads, so drops may be requested then too.
		ItemDropper__PS0025.Drop(unique_Prefab,unique_Option,new Vector3(transform.position.x,transform.position.y,transform.position.z));
	}
}
