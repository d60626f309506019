/*
 * During Awake, registers keyObj together with targetComp in the named list ListName, creating
 * that list if needed. Because it derives from OneData, it can itself be stored as data, though
 * its Loat_Form_psXml is empty.
 */
using UnityEngine;

public class RegComp__PS0016 : OneData__PS0016{
	
	//------------------------------------
	
	public string ListName = string.Empty;
	public GameObject keyObj;
	public OneData__PS0016 targetComp;
	
	//------------------------------------------
	// Unity Func
	
	void Awake()
	{
		// AddList returns any existing list with this name, so several RegComp components that use
		// one ListName share a single list.
		NamedList__PS0016 list = NamedList__PS0016.AddList(ListName);
		list.Add_Data(keyObj,targetComp);
	}
	
	bool checkRequired()
	{
		if(string.IsNullOrEmpty(ListName))
		{
			string massege = "'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"RegComp__PS0016", this.name, "ListName"));
			
			return false;
		}
		
		if(keyObj == null)
		{
			string massege = "'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"RegComp__PS0016", this.name, "keyObj"));
			
			return false;
		}
		
		if(targetComp == null)
		{
			string massege = "'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.";
			Debug.LogError(string.Format(massege,
				"RegComp__PS0016", this.name, "targetComp"));
			
			return false;
		}
		
		return true;
	}
	
	public override void Loat_Form_psXml(string _psXml)
	{
	}
}
