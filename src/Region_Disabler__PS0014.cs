/*
 * When called, disables every part of targetRegion and ignores Option. LatelyNum returns 0.
 */
using UnityEngine;

public class Region_Disabler__PS0014 : AM_Caller__PS0010{
	
	public Region__PS0008 targetRegion;
	
	public override void call_Method (string Option)
	{
		targetRegion.Disable_AllParts();	
	}
	
	public override uint LatelyNum () {
		return 0;
	}
}
