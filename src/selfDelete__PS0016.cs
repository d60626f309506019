/*
 * Destroys targetObj once the named list listName has held at most CharCount entries for
 * checkDelay seconds without a break. LateUpdate counts the entries every frame. Any count above
 * CharCount discards the timer, so the wait starts again from the full checkDelay.
 */
using UnityEngine;

public class selfDelete__PS0016 : MonoBehaviour{
	
	public string listName = string.Empty;
	public int CharCount;
	public GameObject targetObj;
	public float checkDelay = 2f;
	
	NamedList__PS0016 nList;
	
	_delayer delayer;
	
	void Awake () 
	{
		nList = NamedList__PS0016.AddList(this.listName);	
	}
	
	void checkRequired()
	{
		if(string.IsNullOrEmpty(listName))
		{
			string massege = "'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}' 값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"selfDelete__PS0016", this.name, "listName"));
			
			return;
		}
		
		if(targetObj == null)
		{
			string massege = "'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}' 값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"selfDelete__PS0016", this.name, "targetObj"));
			
			return;
		}
	}
	
	void LateUpdate()
	{
		int count = nList.get_Datas().Length;
		
		if(count <= CharCount)
		{
			checkingDelay();
		}else
		{
			delayer = null;
		}
		
	}
	
	void checkingDelay()
	{
		if(delayer == null)
			delayer = new _delayer(checkDelay);
		
		// Example: with checkDelay at 2 and 60 frames per second, about 120 frames with a low
		// count pass before Destroy is called.
		if(delayer.dueTime <= 0f)
		{
			Destroy(targetObj);
		}else
		{
			delayer.dueTime -= Time.deltaTime;
		}
	}
	
	class _delayer
	{
		public float dueTime;
		
		public _delayer(float _dueTime)
		{
			dueTime = _dueTime;
		}
	}
}
