using UnityEngine;

/// <summary>
/// Adds and wires a full character's components at runtime, then removes itself.
/// </summary>
public class CharacterCordinator : MonoBehaviour 
{
	GameObject Obj_hadAnim;

	public void Cordination()
	{
        // Without a child that has an Animation, nothing is added, and this component stays in
        // place.
        if(! checkRequired())
            return;

		// Every component is added before wiring starts, because the wiring looks them all up with
		// GetComponentInChildren.
		Add_Comp_to_MainObj();		
		Add_Comp_to_AnimObj();

		Set_Comp_underMainObj();
		Set_Comp_AnimMainObj();
		
		// Removed right away so the setup cannot run twice on the same character.
		DestroyImmediate(this);
	}

	bool checkRequired()
	{
		// The first Animation found becomes the object that receives the action components.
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
		gameObject.AddComponent("CharacterCombo");
		gameObject.AddComponent("CC_Method_Action");
		gameObject.AddComponent("CC_Method_Mover");
		gameObject.AddComponent("CC_Method_Waiter");
		gameObject.AddComponent("CC_Method_Rotator");
		gameObject.AddComponent("CC_Method_TrackMover");
		gameObject.AddComponent("TrackMoverPlayer");
		gameObject.AddComponent("Region_Fight");
		gameObject.AddComponent("EquipmentSystem");
		gameObject.AddComponent("CC_Method_AnimEvent");
		gameObject.AddComponent("CharacterPhysics");
		gameObject.AddComponent("CC_Method_Effect");
		gameObject.AddComponent("UniqueNaming");
		gameObject.AddComponent("keyValue_Calculator");
		// The Rigidbody is added here so the rigidbody accessor below can find it.
		gameObject.AddComponent("Rigidbody");
	}

	void Add_Comp_to_AnimObj()
	{
		Obj_hadAnim.AddComponent("CharacterAction");
		Obj_hadAnim.AddComponent("CA_ListSet");
		// Two CA_ListSet components are added.
		Obj_hadAnim.AddComponent("CA_ListSet");
		Obj_hadAnim.AddComponent("ActionMethod");
	}

	void Set_Comp_underMainObj()
	{
		CharacterCombo cCombo =
			GetComponentInChildren<CharacterCombo>();
		
		cCombo.cAction =
			GetComponentInChildren<CharacterAction>();
		cCombo.aMethod =
			GetComponentInChildren<ActionMethod>();

		CC_Method_Action cAction=
			GetComponentInChildren<CC_Method_Action>();
		cAction.action =
			GetComponentInChildren<CharacterAction>();
		
		CC_Method_TrackMover cTrackMover =
			GetComponentInChildren<CC_Method_TrackMover>();
		cTrackMover.tmPalyer =
			GetComponentInChildren<TrackMoverPlayer>();
		cTrackMover.cAction =
			GetComponentInChildren<CharacterAction>();
		cTrackMover.cPhy =
			GetComponentInChildren<CharacterPhysics>();
		
		Region_Fight rf =
			GetComponentInChildren<Region_Fight>();
		// The region takes this object's name.
		rf.RegionName = this.name;
		rf.cCombo =
			GetComponentInChildren<CharacterCombo>();
		
		EquipmentSystem eSystem =
			GetComponentInChildren<EquipmentSystem>();
		eSystem.cCombo =
			GetComponentInChildren<CharacterCombo>();
		
		
		CC_Method_AnimEvent cAnimEvent =
			GetComponentInChildren<CC_Method_AnimEvent>();
		
		cAnimEvent.aMethod =
			GetComponentInChildren<ActionMethod>();
		
		CC_Method_Effect cEffect =
			GetComponentInChildren<CC_Method_Effect>();
		cEffect.MainObj = gameObject;
		cEffect.cCombo =
			GetComponentInChildren<CharacterCombo>();
		
		keyValue_Calculator kvCalcul =
			GetComponentInChildren<keyValue_Calculator>();
		kvCalcul.cCombo =
			GetComponentInChildren<CharacterCombo>();
		
		
		// Rotation on all axes is frozen so physics cannot tip the character over.
		rigidbody.constraints =
			RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY |
			RigidbodyConstraints.FreezeRotationZ;
	}

	void Set_Comp_AnimMainObj()
	{
		ActionMethod aMethod =
			GetComponentInChildren<ActionMethod>();
		
		aMethod.cAction =
			GetComponentInChildren<CharacterAction>();
		
		aMethod.MainObj = gameObject;
		
	}
}
