/*
 * The abstract base for AI plans; subclasses implement checkCondition, Run and Stop. Awake
 * initialises my_cCombo and shares its key-value cluster with the plan. setTarget searches the
 * named list SearchListName for an entry whose data has a DataName equal to targetName, then
 * caches that entry's key object.
 */
using UnityEngine;
using ZENRIVAN.KeyValue;

public abstract class Plan__PS0017 : MonoBehaviour{
	
	//------------------------------------
	
	public int Priority = 100;
	public string PlanName = string.Empty;
	
	//------------------------------------
	
	public GameObject myObj;
	public CharacterCombo__PS0006 my_cCombo;
	
	[HideInInspector]
	public GameObject targetObj;
	public string targetName = "Hero";
	
	public string SearchListName = "HeroCharacters";
	
	public ZENRIVAN.KeyValue.Cluster kvCluster;
	
	public string because = string.Empty;
	
	public abstract bool checkCondition();
	
	public abstract float Run();
	
	public abstract void Stop();
	
	//------------------------------------------
	
	public void Awake()
	{
		my_cCombo.Awake();
		kvCluster = my_cCombo.kvCluster;
	}
	
	void checkRequired()
	{
		if(myObj == null)
		{
			string massege = "{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.(리전이 있는 게임오브젝트를 설정해 주세요.)";
			Debug.LogError(string.Format(massege,
				"moveing_to_Target__PS0017", this.name, "myObj"));
		}
		
		if(string.IsNullOrEmpty(targetName))
		{
			string massege = "{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"moveing_to_Target__PS0017", this.name, "targetName"));
		}
		
		if(string.IsNullOrEmpty(SearchListName))
		{
			string massege = "{0}컴포넌트({1}게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"moveing_to_Target__PS0017", this.name, "SearchListName"));
		}
	}
	
	public void setTarget()
	{
		// The target is cached after it is found. The search runs again only when targetObj
		// becomes null, which is how Unity reports a destroyed object. AddList creates the list if
		// it does not exist yet.
		if(targetObj != null)
			return;
		
		NamedList__PS0016 list = NamedList__PS0016.AddList(SearchListName);
		
		ZENRIVAN.NamedList.OneData_Infor[] ods = list.get_InforList().ToArray();
		
		
		foreach(ZENRIVAN.NamedList.OneData_Infor od in ods)
		{
			if(od.Data == null)
				continue;
			
			if(od.Data.DataName == targetName)
			{	
				targetObj = od.Key;
				return;
			}
		}
	}
}
