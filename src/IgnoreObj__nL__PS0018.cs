/*
 * Adds its game object to the named list nList_Name and can make its collider ignore collisions
 * with the collider of every other listed object. Awake does its work only while nList is unset,
 * so a second call does nothing. With AwakeIgnore set, the ignore pass runs before this object is
 * added to the list.
 */
using UnityEngine;
using ZENRIVAN.NamedList;
using System.Collections.Generic;
using ZENRIVAN.KeyReg;

public class IgnoreObj__nL__PS0018 : OneData__PS0016
{
	public bool AwakeIgnore;
	
	public string nList_Name = string.Empty;
	NamedList__PS0016 nList;
	
	public void Awake()
	{
		if(nList != null)
		{
			return;
		}
		nList = NamedList__PS0016.AddList(nList_Name);
		if(AwakeIgnore)
		{
			Ignore_All();
		}
		nList.Add_Data(gameObject, this);
	}
	void checkRequired()
    {
        if(string.IsNullOrEmpty(nList_Name))
        {
            Debug.LogError(string.Format("{0}컴포넌트({1}게임오브젝트 속)의 '{2}'값을 설정하지 않았습니다.",typeof(IgnoreObj__nL__PS0018), name, "nList_Name"));
            return;
        }
    }
	
	public void Ignore_All()
	{
		if(collider.enabled == false)
		{
			return;
		}
		List<OneData_Infor> o_info_s = nList.get_InforList();
		foreach(OneData_Infor _info in o_info_s)
		{
			// Entries with no key are skipped, as are this component itself and any entry whose
			// collider is disabled; nothing happens at all while this object's own collider is
			// disabled.
			if(_info.Key == null)
			{
				continue;
			}
			if(_info.Data == this)
			{
				continue;
			}
			if(_info.Key.collider.enabled == false)
			{
				continue;
			}
		
			Physics.IgnoreCollision(_info.Key.collider, collider, true);
		}
	}
    public override void Loat_Form_psXml(string _psXml)
    {
		
    }
}
