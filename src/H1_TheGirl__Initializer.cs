/*
 * At Awake, equips basicWeapon through eSystem on the OwnerRegions. When useScreenController is
 * set, it also spawns the on-screen controller prefab once and routes the prefab's buttons to
 * RealController. Buttons are matched by GameObject name and trigger. Each matched button gets
 * RealController as its message target and a Press_ or Release_ function name, and the direction
 * button is also handed to RealController.
 */
using UnityEngine;
using System;

public class H1_TheGirl__Initializer : MonoBehaviour 
{
	public basicWeapon basicWeapon;
	public EquipmentSystem__PS0009 eSystem;
	public Region__PS0008[] OwnerRegions;

	public GameObject CharacterControlerPrefab;

	public CharacterController RealController;

	public bool useScreenController;

	/// <summary>
	/// Static, so shared by every instance. While the controller object it holds exists, no other
	/// initializer builds another; a destroyed object compares equal to null, which lets a new one
	/// be built.
	/// </summary>
	static GameObject ScreenCont=null;
	public void Awake()
	{
		// eSystem's Awake is run by hand first so its state is ready before Equip uses it,
		// whatever order Unity wakes the two components in.
		eSystem.Awake();
		basicWeapon.Equip(eSystem,OwnerRegions);

		createScreenController();
	}

	void checkRequired()
	{
		if(basicWeapon == null)
		{
			Debug.LogError( String.Format("{0}컴포넌트({1}게임 오브젝트 속)의 {2}값을 설정하지 않았습니다.",
			                              "H1_TheGirl__Initializer",
			                              this.name,
			                              "basicWeapon"));
			return;
		}
		if(eSystem == null)
		{
			Debug.LogError( String.Format("{0}컴포넌트({1}게임 오브젝트 속)의 {2}값을 설정하지 않았습니다.",
			                              "H1_TheGirl__Initializer",
			                              this.name,
			                              "eSystem"));
			return;
		}
		if(OwnerRegions == null)
		{
			Debug.LogError( String.Format("{0}컴포넌트({1}게임 오브젝트 속)의 {2}값을 설정하지 않았습니다.",
			                              "H1_TheGirl__Initializer",
			                              this.name,
			                              "OwnerRegions"));
			return;
		}
		if(CharacterControlerPrefab == null)
		{
			Debug.LogError( String.Format("{0}컴포넌트({1}게임 오브젝트 속)의 {2}값을 설정하지 않았습니다.",
			                              "H1_TheGirl__Initializer",
			                              this.name,
			                              "CharacterControlerPrefab"));
			return;
		}
		if(RealController == null)
		{
			Debug.LogError( String.Format("{0}컴포넌트({1}게임 오브젝트 속)의 {2}값을 설정하지 않았습니다.",
			                              "H1_TheGirl__Initializer",
			                              this.name,
			                              "RealController"));
			return;
		}
	}

	void createScreenController()
	{
		if(!useScreenController)
			return;

		//--Contoller는 하나만 만든다.
		if(ScreenCont != null)
			return;
		
		// The prefab root must carry a UIRoot; the camera found under it becomes RealController's
		// interface camera.
		UIRoot _controller = ((GameObject)Instantiate(CharacterControlerPrefab)).GetComponent<UIRoot>();
		
		var allbuttons = _controller.GetComponentsInChildren<UIButtonMessage>();
		
		RealController.interfaceCamera = _controller.GetComponentInChildren<Camera>();
		foreach(var Iter in allbuttons)
		{
			// Both calls see every button. Link_ButtonMessage sets the target and function, and
			// Reg_DirectButton also records the direction button.
			Link_ButtonMessage(Iter);
			Reg_DirectButton(Iter);
		}
		ScreenCont = _controller.gameObject;
	}

	/// <summary>
	/// Names must match exactly. The first matching name-and-trigger pair sets the message and
	/// returns; buttons with other names or triggers keep what the prefab configured.
	/// </summary>
	void Link_ButtonMessage(UIButtonMessage _bMessage)
	{
		
		if(_bMessage.name == "0. DirectionButton")
		{
			if(_bMessage.trigger == UIButtonMessage.Trigger.OnPress)
			{
				_bMessage.target = RealController.gameObject;
				_bMessage.functionName = "Press_ScreenDirection";
				return;
			}
			if(_bMessage.trigger == UIButtonMessage.Trigger.OnRelease)
			{
				_bMessage.target = RealController.gameObject;
				_bMessage.functionName = "Release_ScreenDirection";
				return;
			}
		}

		if(_bMessage.name == "1. PickupButton")
		{
			if(_bMessage.trigger == UIButtonMessage.Trigger.OnPress)
			{
				_bMessage.target = RealController.gameObject;
				_bMessage.functionName = "Press_ScreenDraw";
				return;
			}
			if(_bMessage.trigger == UIButtonMessage.Trigger.OnRelease)
			{
				_bMessage.target = RealController.gameObject;
				_bMessage.functionName = "Release_ScreenDraw";
				return;
			}
		}

		if(_bMessage.name == "2. AttackButton")
		{// -- Punch 를 Attack으로 변경.
			if(_bMessage.trigger == UIButtonMessage.Trigger.OnPress)
			{
				_bMessage.target = RealController.gameObject;
				_bMessage.functionName = "Press_ScreenPunch";
				return;
			}
			if(_bMessage.trigger == UIButtonMessage.Trigger.OnRelease)
			{
				_bMessage.target = RealController.gameObject;
				_bMessage.functionName = "Release_ScreenPunch";
				return;
			}
		}

	}

	void Reg_DirectButton(UIButtonMessage _bMessage)
	{
		if(_bMessage.name == "0. DirectionButton")
		{
			// If several buttons share this name, the last one visited is the one kept.
			RealController.DirectButton = _bMessage.gameObject;
		}
	}


}
