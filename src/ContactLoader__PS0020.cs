/*
 * Spawns one copy of prefab when the assigned mover is inside a zone named ZoneName_Load, and
 * destroys that copy and this loader's own object once the mover is inside a zone named
 * ZoneName_unLoad. LateUpdate runs the load check before the unload check, so if the mover
 * overlaps both zones the copy is created and removed in the same frame. With no mover assigned
 * the component disables itself in Awake; reStart supplies a mover and re-enables it.
 */
using UnityEngine;

public class ContactLoader__PS0020 : MonoBehaviour
{
	public string ZoneName_Load = string.Empty;
	
	public string ZoneName_unLoad  = string.Empty;
	
	public GameObject prefab;
	
	public Mover_ZSE__PS0020 mover;
	
	/// <summary>
	/// Null until the copy exists; it gates both listeners, so no second copy is spawned while this
	/// one lives.
	/// </summary>
	GameObject Loaded_Obj;
	
	void Awake()
	{
		checkMover();
	}
	
	void checkMover()
	{
		if(mover != null)
		{
			return;
		}
		Debug.LogWarning(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 지정하지 않아 본 컴포넌트를 비활성화 합니다.",typeof(ContactLoader__PS0020), name, "mover"));
		enabled = false;
	}
	
	void checkRequired()
	{
		if(string.IsNullOrEmpty(ZoneName_Load) == true)
		{
			Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.",typeof(ContactLoader__PS0020), name, "ZoneName_Load"));
			return;
		}
		if(string.IsNullOrEmpty(ZoneName_unLoad) == true)
		{
			Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.",typeof(ContactLoader__PS0020), name, "ZoneName_unLoad"));
			return;
		}
		if(prefab == null)
		{
			Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.",typeof(ContactLoader__PS0020), name, "prefab"));
			return;
		}
	}
	
	public void reStart(Mover_ZSE__PS0020 _mover)
	{
		mover = _mover;
		enabled = true;
	}
	
	void LateUpdate()
	{
		Listen_Load();
		Listen_unLoad();
	}
	
	void Listen_Load()
	{
		if(Loaded_Obj != null)
		{
			return;
		}
		Zone__PS0020[] zoens = mover.get_InnerZones();
		foreach(Zone__PS0020 _zone in zoens)
		{
			if(_zone.name != ZoneName_Load)
			{
				continue;
			}
			Loaded_Obj = (GameObject) Instantiate(prefab);
			return;
		}
		return;
	}
	
	void Listen_unLoad()
	{
		if(Loaded_Obj == null)
		{
			return;
		}
		Zone__PS0020[] zoens = mover.get_InnerZones();
		foreach(Zone__PS0020 _zone in zoens)
		{
			if(_zone.name != ZoneName_unLoad)
			{
				continue;
			}
			Destroy(Loaded_Obj);
			Destroy(gameObject);
			return;
		}
		return;
	}
}
