/*
 * Drives a character by choosing among the plan components found on its children. Awake collects
 * the plans in ascending Priority order and registers the clear key. Each LateUpdate then checks
 * the clear flag in the combo's key-value cluster, waits out any pending delay, and otherwise lets
 * choicePlan run the first plan whose condition holds. The value returned by a plan's Run decides
 * what happens next: -1 keeps that plan playing on the next frame, and any other value becomes the
 * wait before a plan is chosen again.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN.KeyValue;
using ZENRIVAN.KeyReg;

public enum AIConditionType__PS0017{All,Any,}

public class AI__PS0017 : MonoBehaviour{
	
	//-------------------------------------------
	
	[SerializeField]
	Plan__PS0017[] Plans;
	[SerializeField]
	CharacterCombo__PS0006 cCombo;
	
	[SerializeField]
	int ClearKey_No = 0;
	[SerializeField]
	string keyName = "AI_Clear";
	[SerializeField]
	string kvValue = "Clear";
	
	[SerializeField]
	Plan__PS0017 ref_PlayingPlan;
	
	//-------------------------------------------
	
	float Delay = -1f;
	
	//-------------------------------------------------------
	// Unity Func
	
	void Awake () 
	{
		Plans = SortPlan();
		
		if(Plans.Length == 0)
		{
			enabled = false;
			Debug.LogError(string.Format("{0}콤포넌트({1} 게임오브젝트 속)에 설정된 플랜이 하나도 없습니다.",
				"AI__PS0017",
				this.name));
			
			return;
		}
		
		ClearKey_No = Manager.keyReg(keyName);
	}
	
	/// <summary>
	/// A selection sort by Priority. Each pass takes the lowest remaining value, so lower numbers
	/// come first. Ties keep the plan found earlier, because only a strictly smaller Priority
	/// replaces the current pick.
	/// </summary>
	Plan__PS0017[] SortPlan()
	{
		Plan__PS0017[] All = GetComponentsInChildren<Plan__PS0017>();
		
		List<Plan__PS0017> ListAll = new List<Plan__PS0017>(All);
		List<Plan__PS0017> ETemp = new List<Plan__PS0017>();
		
		while(ListAll.Count > 0)
		{
			Plan__PS0017 temp = null;
			
			foreach(Plan__PS0017 p in ListAll)
			{
				if(temp == null)
				{
					temp = p;
				}else if(temp.Priority > p.Priority)
				{
					temp = p;
				}else
				{
					//ignore
				}
			}
			
			ETemp.Add(temp);
			ListAll.Remove(temp);
		}
		
		return ETemp.ToArray();
	}
	
	void LateUpdate()
	{
		if(Clear() == true)
			return;
		
		if(Run_Delay() == true)
			return;
		
		choicePlan();
	}
	
	bool Clear()
	{
		// Only the first element of the stored data is compared. When it equals kvValue, the
		// playing plan is stopped and no other plan runs this frame.
		string isClear = cCombo.kvCluster.ref_data<string>(ClearKey_No)[0];
		
		if(isClear == kvValue)
		{
			if(ref_PlayingPlan != null)
			{
				ref_PlayingPlan.Stop();
				ref_PlayingPlan = null;
			}
			
			return true;
		}
		
		return false;
	}
	
	bool Run_Delay()
	{
		Delay -= Time.deltaTime;
		if(Delay > 0f)
		{
			return true;
		}
		
		return false;
	}
	
	void choicePlan()
	{
		if(ref_PlayingPlan == null)
		{
			foreach(Plan__PS0017 p in Plans)
			{
				if(p.checkCondition())
				{
					ref_PlayingPlan = p;
					break;
				}
			}
		}
		
		if(ref_PlayingPlan != null)
		{
			Delay = ref_PlayingPlan.Run();
			
			if(Delay != -1f)
			{
				ref_PlayingPlan = null;
			}
		}
	}
	
}
