/*
 * Spawns an HP bar from a prefab. Each LateUpdate feeds it the position of MakerObj in
 * centre-origin screen coordinates, plus the ratio of the HP key to the HP_MAX key read from
 * cCombo. The bar is destroyed along with this component.
 */
using UnityEngine;
using System;
using ZENRIVAN;

public class Connector__HPBar : MonoBehaviour 
{
	public GameObject prefab_HPBar;
	public CharacterCombo__PS0006 cCombo;

	public GameObject MakerObj;

	public CapsuleCollider AdjustCollider;

	public Vector3 AdjustPosition = new Vector3(0, -0.5f,0);
	/// <summary>
	/// How far in front of the main camera, along world z, MakerObj must be for the bar to be
	/// placed on it.
	/// </summary>
	public float ignore_Position = 0.5f;
	public string KeyName_Value = "HP";
	public string KeyName_MAX = "HP_MAX";

	[SerializeField]
	int ref_KeyNO_Value;
	[SerializeField]
	int ref_KeyNO_Max;

	[SerializeField]
	HPbar__Intreface_0 ref_HPbar;

	void Start()
	{
		ref_KeyNO_Value = ZENRIVAN.KeyReg.Manager.keyReg(KeyName_Value);
		ref_KeyNO_Max = ZENRIVAN.KeyReg.Manager.keyReg(KeyName_MAX);
		ref_HPbar = ((GameObject)Instantiate(prefab_HPBar)).GetComponent<HPbar__Intreface_0>();

	}

	void checkRequired()
	{
	
		if(prefab_HPBar == null)
		{
			Debug.LogError( String.Format("{0}값을 설정하지 않았습니다.\n{1}게임오브젝트 속, {2} 컴포넌트",
			                              "prefab_HPBar",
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
		float value =0f;
		string strval = cCombo.kvCluster.ref_data<string>(ref_KeyNO_Value)[0];
		// TryParse leaves 0 when the stored text is not a number. The same holds for max below, so
		// value/max is a proper fraction only when both keys hold numbers and max is nonzero.
		Single.TryParse(strval, out value);
		
		float max =0f;
		string strmax = cCombo.kvCluster.ref_data<string>(ref_KeyNO_Max)[0];
		Single.TryParse(strmax, out max);

        Vector3 adjustPosition = new Vector3(MakerObj.transform.position.x + AdjustPosition.x,
                                             MakerObj.transform.position.y + AdjustPosition.y,
                                             MakerObj.transform.position.z + AdjustPosition.z);
        // When a capsule collider is set, its local centre height is added, so the anchor is
        // raised to the collider centre.
        if(AdjustCollider != null)
        {
            adjustPosition = new Vector3(adjustPosition.x,
                                         adjustPosition.y + AdjustCollider.center.y,
                                         adjustPosition.z);
        }     

		Vector3 screen_Point = 
			Camera.main.WorldToScreenPoint(adjustPosition);

		// Moves the origin to the screen centre: on an 800x600 screen, a point at (400,300)
		// becomes (0,0).
		screen_Point =new Vector3(screen_Point.x - Screen.width /2,
		                          screen_Point.y - Screen.height /2 , //-- 0,0 에서 시작하기 때문에
		                          screen_Point.z);

		if(Camera.main.transform.position.z + this.ignore_Position < this.MakerObj.transform.position.z)
		{
			ref_HPbar.SetData(screen_Point.x,
			                  screen_Point.y,
			                  value/max);
		}
		else
		{
			// Otherwise the bar is sent to (Screen.width, Screen.height), which in centre-origin
			// coordinates lies beyond the top-right corner and out of view.
			ref_HPbar.SetData(Screen.width,
			                  Screen.height,
			                  value/max);
		}
	}

	void OnDestroy()
	{
		if(ref_HPbar != null)
			 Destroy(ref_HPbar.gameObject);
	}


}
