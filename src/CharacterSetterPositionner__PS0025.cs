using UnityEngine;

/// <summary>
/// Editor helper that shows the target character as a child at this spawn point.
/// </summary>
public class CharacterSetterPositionner__PS0025 : MonoBehaviour {

	// 표시할 대상 캐릭터를 지정해주세요.
	public GameObject TargetCharacter;

	// 옵션 키값을 설정해주세요.
	public string OptionKey = string.Empty;

	// 해당 오브젝트를 지정해주세요.
	[SerializeField]
	GameObject gizmoObj_refOnly;

	// Gizmo 시각화 기능, 해당 오브젝트 위치에 대상 캐릭터를 생성하며 자식화 합니다.
	void OnDrawGizmos () {

		// 자식 오브젝트가 1개 이상이면 삭제.
		while(transform.childCount > 1)
		{
			DestroyImmediate(transform.GetChild(0).gameObject);
		}	

		SetGizmoCharacter();
	}

	void SetGizmoCharacter () {
		
		if(TargetCharacter == null)
		{
			return;
		}
			
		
		// 해당 오브젝트 제작 안함 일 경우에만.
		if(gizmoObj_refOnly == null)
		{	// 생성.
			// A null reference, including one left by the deletion above, creates a new preview.
			gizmoObj_refOnly = Instantiate(TargetCharacter) as GameObject;
			
			// 해당 오브젝트를 부모화.
			gizmoObj_refOnly.transform.parent = transform;
			
			// 로컬 원점 설정.
			gizmoObj_refOnly.transform.localPosition = Vector3.zero;
			gizmoObj_refOnly.transform.localEulerAngles = Vector3.zero;
		}
	}
}
