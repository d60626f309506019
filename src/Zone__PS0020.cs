/*
 * Awake makes the collider a trigger, marks the object static and registers the zone with the
 * manager, creating the manager if needed. OnDestroy unregisters only from an existing manager.
 * Both calls clear the manager's cached routes.
 */
using UnityEngine;

public class Zone__PS0020 : MonoBehaviour
{
	public Section__PS0020 mySection;
	
	void Awake()
	{
		SetCollider();
		ZSE_Manager__PS0020.ZSE_Manager.add_Zone(this);
	}
	
	void Start()
	{
	}
	
	void SetCollider()
	{
		collider.isTrigger = true;
		gameObject.isStatic = true;
	}
	
	void check_Required_Awake()
	{
		if(collider == null)
		{
			Debug.LogError(string.Format("'{0}' 게임오브젝트에 컬라이더가 설정되지 않았습니다. '{1}'컴포넌트 실행에 필요합니다.", name, typeof(Zone__PS0020)));
			return;
		}
	}
	void check_Required_Start()
	{
		if(mySection == null)
		{
			Debug.LogError(string.Format("'{0}'게임오브젝트 속 '{1}'컴포넌트는 어떤 섹션에도 포함되지 않았습니다.", name, typeof(Zone__PS0020)));
			return;
		}
	}
	
	void OnDestroy()
	{
		if(ZSE_Manager__PS0020.isCreatedManager == false)
		{
			return;
		}
		ZSE_Manager__PS0020.ZSE_Manager.remove_Zone(this);
	}
}
