/*
 * Spawns a UI_SpecialItemCount from a prefab and sets its image once in Start. Each LateUpdate
 * copies the first string stored under the item-count key of cCombo into its label. The spawned UI
 * is destroyed with this component.
 */
using UnityEngine;
using System;
using ZENRIVAN;
using ZENRIVAN.KeyReg;

public class Connector__SpecialItemCount : MonoBehaviour 
{
	public GameObject prefab_SpecialItemCount;
	public CharacterCombo__PS0006 cCombo;

	public string KeyName_ICount = "Special_ItemCount";
	public string ItemImageName = "Sniper Stance Adjust";


	[SerializeField]
	int ref_KeyNo_ICount;
	
	
	[SerializeField]
	UI_SpecialItemCount ref_SpecialItemCount;
	
	void Start()
	{
		ref_KeyNo_ICount = ZENRIVAN.KeyReg.Manager.keyReg(KeyName_ICount);
		// The prefab must carry UI_SpecialItemCount on its root object, because GetComponent does
		// not search children.
		ref_SpecialItemCount = ((GameObject)Instantiate(prefab_SpecialItemCount)).GetComponent<UI_SpecialItemCount>();
		ref_SpecialItemCount.Change_Image(ItemImageName);
	}
	void checkRequired()
	{
		
		if(prefab_SpecialItemCount == null)
		{
			Debug.LogError( String.Format("{0}값을 설정하지 않았습니다.\n{1}게임오브젝트 속, {2} 컴포넌트",
			                              "prefab_SpecialItemCount",
			                              GameObject_Hierachy.get_ParentObjs_toString(gameObject),
			                              "Connector__HPBar"));
			return;
		}
		
		if(cCombo == null)
		{
			Debug.LogError( String.Format("{0}값을 설정하지 않았습니다.\n{1}게임오브젝트 속, {2} 컴포넌트",
			                              "cCombo",
			                              GameObject_Hierachy.get_ParentObjs_toString(gameObject),
			                              "Connector__HPBar"));
			return;
		}
		
	}
	
	void LateUpdate()
	{	
		string strval = cCombo.kvCluster.ref_data<string>(ref_KeyNo_ICount)[0];
        // The stored text is passed through without parsing, so whatever the key holds appears on
        // the label unchanged.
        ref_SpecialItemCount.Set_ItemCount(strval);
	}

	void OnDestroy()
	{
		// The spawned UI object is destroyed together with this component.
		if(ref_SpecialItemCount != null)
			Destroy(ref_SpecialItemCount.gameObject);
	}


}
