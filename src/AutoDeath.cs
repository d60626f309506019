/*
 * Each LateUpdate writes targetValue under targetKey in the CharacterCombo__PS0006 of every object
 * in the named enemy list, so with the defaults every listed enemy gets HP "0". Awake resolves the
 * list and the key number once, and Death reuses them each frame.
 */
using UnityEngine;
using ZENRIVAN;
using System.Collections.Generic;

public class AutoDeath : MonoBehaviour 
{
	[SerializeField]
	NamedList__PS0016 ref_EmemyList;

	[SerializeField]
	int ref_keyNo;

	public string targetNameList_name = "Enemies";
	public string targetKey= "HP";
	public string targetValue= "0";

	void Awake()
	{
		ref_EmemyList = NamedList__PS0016.AddList(targetNameList_name);
		ref_keyNo = ZENRIVAN.KeyReg.Manager.keyReg(targetKey); 
	}	

	void LateUpdate()
	{
		Death();
	}

	void Death()
	{
		List<ZENRIVAN.NamedList.OneData_Infor> Iter_Infors =
			ref_EmemyList.get_InforList();
		
		foreach(var Iter in Iter_Infors)
		{
			GameObject[]  Parents =
				GameObject_Hierachy.get_ParentObjs(Iter.Key);
			
			GameObject Target = null;
			
			// With no parents the listed object itself is the target; otherwise the first object
			// that get_ParentObjs returns is used.
			if(Parents.Length == 0)
			{
				Target = Iter.Key;
			}
			else
			{
				Target = Parents[0];
			}
			
			CharacterCombo__PS0006 cCombo =
				Target.GetComponent<CharacterCombo__PS0006>();
			
			if( cCombo == null)
				continue;
			
			// Awake is called by hand so kvCluster exists before Set_data.
			cCombo.Awake();
			
			cCombo.kvCluster.Set_data(ref_keyNo, targetValue);
		}	

	}

}
