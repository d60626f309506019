using UnityEngine;
using ZENRIVAN;
using System.Collections.Generic;

public class AutoDeath : MonoBehaviour 
{
	[SerializeField]
	NamedList ref_EmemyList;

	[SerializeField]
	int ref_keyNo;

	public string targetNameList_name = "Enemies";
	public string targetKey= "HP";
	public string targetValue= "0";

	void Awake()
	{
		ref_EmemyList = NamedList.AddList(targetNameList_name);
		ref_keyNo = ZENRIVAN.KeyReg.Manager.keyReg(targetKey); 
	}	

	void LateUpdate()
	{
		Death();
	}

	/// <summary>
	/// Each listed enemy's HP is set to the target value every frame.
	/// </summary>
	void Death()
	{
		List<NamedList.OneData_Infor> Iter_Infors =
			ref_EmemyList.get_InforList();
		
		foreach(var Iter in Iter_Infors)
		{
			GameObject[]  Parents =
				GameObject_Hierachy.get_ParentObjs(Iter.Key);
			
			GameObject Target = null;
			
			// The top parent is used when there is one, because CharacterCombo lives on the root
			// character object.
			if(Parents.Length == 0)
			{
				Target = (GameObject)Iter.Key;
			}
			else
			{
				Target = Parents[0];
			}
			
			CharacterCombo cCombo =
				Target.GetComponent<CharacterCombo>();
			
			if( cCombo == null)
				continue;
			
			// Awake is called by hand, presumably so kvCluster exists before Set_data.
			cCombo.Awake();
			
			cCombo.kvCluster.Set_data(ref_keyNo, targetValue);
		}	

	}

}
