/*
 * Builds a character at runtime. It finds the object carrying an Animation, adds the combo,
 * movement, fight, equipment, physics and effect components to this object and the action
 * components to that animation object, then wires their references to one another. Cordination is
 * the entry point that runs these steps, and it must be called explicitly.
 */
using UnityEngine;

public class CharacterCordinator : MonoBehaviour 
{
	/// <summary>
	/// Set by checkRequired and used by Add_Comp_to_AnimObj; it stays null when no Animation is
	/// found, which is why Cordination stops early in that case.
	/// </summary>
	GameObject Obj_hadAnim;

	/// <summary>
	/// Adding must finish before wiring, because the Set_ methods look the new components up by
	/// type. The coordinator then removes itself at once, so this component cannot run the build a
	/// second time.
	/// </summary>
	public void Cordination()
	{
        if(! checkRequired())
            return;

		Add_Comp_to_MainObj();		
		Add_Comp_to_AnimObj();

		Set_Comp_underMainObj();
		Set_Comp_AnimMainObj();
		
		DestroyImmediate(this);
	}

	bool checkRequired()
	{
		// GetComponentInChildren also checks this object itself, so an Animation on the root makes
		// the root the animation object.
		Animation _anim = GetComponentInChildren<Animation>();
		Obj_hadAnim = _anim != null ? _anim.gameObject : null;
		if(Obj_hadAnim == null)
		{
			Debug.LogError("애니메이션을 가진 게임오브젝트가 없어 케릭터를 구성하지 못했습니다.");
			return false;
		}

		
		return true;
	}

	void Add_Comp_to_MainObj()
	{
		gameObject.AddComponent("CharacterCombo__PS0006");
		gameObject.AddComponent("CC_Method_Action__PS0006");
		gameObject.AddComponent("CC_Method_Mover__PS0006");
		gameObject.AddComponent("CC_Method_Waiter__PS0006");
		gameObject.AddComponent("CC_Method_Rotator__PS0006");
		gameObject.AddComponent("CC_Method_TrackMover__PS0006");
		gameObject.AddComponent("TrackMoverPlayer__PS0007");
		gameObject.AddComponent("Region_Fight__PS0014");
		gameObject.AddComponent("EquipmentSystem__PS0009");
		gameObject.AddComponent("CC_Method_AnimEvent__PS0006");
		gameObject.AddComponent("CharacterPhysics__PS0007");
		gameObject.AddComponent("CC_Method_Effect__PS0006");
		gameObject.AddComponent("UniqueNaming__PS0000");
		gameObject.AddComponent("keyValue_Calculator__PS0014");
		gameObject.AddComponent("Rigidbody");
	}

	void Add_Comp_to_AnimObj()
	{
		Obj_hadAnim.AddComponent("CharacterAction__PS0004");
		Obj_hadAnim.AddComponent("CA_ListSet__PS0004");
		Obj_hadAnim.AddComponent("CA_ListSet__PS0004");
		Obj_hadAnim.AddComponent("ActionMethod__PS0010");
	}

	/// <summary>
	/// Every lookup here uses GetComponentInChildren from the root, so it finds the component
	/// whether it sits on the root or on the animation child.
	/// </summary>
	void Set_Comp_underMainObj()
	{
		CharacterCombo__PS0006 cCombo =
			GetComponentInChildren<CharacterCombo__PS0006>();
		
		cCombo.cAction =
			GetComponentInChildren<CharacterAction__PS0004>();
		cCombo.aMethod =
			GetComponentInChildren<ActionMethod__PS0010>();

		CC_Method_Action__PS0006 cAction=
			GetComponentInChildren<CC_Method_Action__PS0006>();
		cAction.action =
			GetComponentInChildren<CharacterAction__PS0004>();
		
		CC_Method_TrackMover__PS0006 cTrackMover =
			GetComponentInChildren<CC_Method_TrackMover__PS0006>();
		cTrackMover.tmPalyer =
			GetComponentInChildren<TrackMoverPlayer__PS0007>();
		cTrackMover.cAction =
			GetComponentInChildren<CharacterAction__PS0004>();
		cTrackMover.cPhy =
			GetComponentInChildren<CharacterPhysics__PS0007>();
		
		Region_Fight__PS0014 rf =
			GetComponentInChildren<Region_Fight__PS0014>();
		rf.RegionName = this.name;
		rf.cCombo =
			GetComponentInChildren<CharacterCombo__PS0006>();
		
		EquipmentSystem__PS0009 eSystem =
			GetComponentInChildren<EquipmentSystem__PS0009>();
		eSystem.cCombo =
			GetComponentInChildren<CharacterCombo__PS0006>();
		
		
		CC_Method_AnimEvent__PS0006 cAnimEvent =
			GetComponentInChildren<CC_Method_AnimEvent__PS0006>();
		
		cAnimEvent.aMethod =
			GetComponentInChildren<ActionMethod__PS0010>();
		
		CC_Method_Effect__PS0006 cEffect =
			GetComponentInChildren<CC_Method_Effect__PS0006>();
		cEffect.MainObj = gameObject;
		cEffect.cCombo =
			GetComponentInChildren<CharacterCombo__PS0006>();
		
		keyValue_Calculator__PS0014 kvCalcul =
			GetComponentInChildren<keyValue_Calculator__PS0014>();
		kvCalcul.cCombo =
			GetComponentInChildren<CharacterCombo__PS0006>();
		
		
		// This is the Rigidbody added in Add_Comp_to_MainObj; freezing all three rotation axes
		// keeps physics from rotating the body.
		rigidbody.constraints =
			RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY |
			RigidbodyConstraints.FreezeRotationZ;
	}

	/// <summary>
	/// Gives the ActionMethod on the animation object a link to its CharacterAction and a
	/// back-reference to the root object.
	/// </summary>
	void Set_Comp_AnimMainObj()
	{
		ActionMethod__PS0010 aMethod =
			GetComponentInChildren<ActionMethod__PS0010>();
		
		aMethod.cAction =
			GetComponentInChildren<CharacterAction__PS0004>();
		
		aMethod.MainObj = gameObject;
		
	}
}
