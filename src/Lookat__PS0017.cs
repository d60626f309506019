/*
 * A turning plan that flips the character's Direction key when the target is behind it. Awake
 * places a FrontMaker child 0.01 units ahead of myObj on its local z axis. checkCondition holds
 * when the target is no farther from myObj than from that front point. Run then writes the
 * direction opposite the joystick facing stored in Dir_Angle and returns -1 to stay active. Once
 * the target is in front, Run writes None and returns DelayAfter.
 */
using UnityEngine;

using ZENRIVAN.KeyReg;

public class Lookat__PS0017 : Plan__PS0017{
	
	//-------------------------------------------
	
	int DirectionKeyNO;
	int Dir_AngleKeyNO;
	
	public string DirectionKeyName = "Direction";
	public string DirectionLeft = "Left";
	public string DirectionRight = "Right";
	public string DirectionNone = "None";
	
	public string Dir_AngleKeyName = "Dir_Angle";
	public string dAngle_Left = "Left";
	public string dAngle_Right = "Right";
	
	[SerializeField]
	GameObject FrontMaker;//앞 정면을 구별하기 위한 Maker
	
	public float DelayAfter = 0.01f;
	
	//----------------------------------------------
	// Unity Func
	
	void Awake()
	{
		//Make FrontMaker
		FrontMaker = new GameObject("FrontMaker");
		FrontMaker.transform.parent = this.myObj.transform;
		FrontMaker.transform.localEulerAngles = Vector3.zero;
		// Example: a target 2 units directly behind is 2 from myObj and 2.01 from FrontMaker, so
		// checkCondition is true and the character turns.
		FrontMaker.transform.localPosition = new Vector3(0f,0f,0.01f);
		
		//Init Key
		DirectionKeyNO = Manager.keyReg(DirectionKeyName);
		Dir_AngleKeyNO = Manager.keyReg(Dir_AngleKeyName);
	}
	
	//----------------------------------------------
	
	public override float Run ()
	{
		if(checkCondition())
		{
			string ori = my_cCombo.kvCluster.ref_data<string>(DirectionKeyNO)[0];
			string oriAngle = my_cCombo.kvCluster.ref_data<string>(Dir_AngleKeyNO)[0];
			bool isLeft = false;
			
			//Dir_Angle 은 조이스틱에 의한 것.
			if(oriAngle == dAngle_Left)
				isLeft = true;
			
			if(isLeft)
			{
				my_cCombo.kvCluster.Set_data(DirectionKeyNO,DirectionRight);	
			}else
			{
				my_cCombo.kvCluster.Set_data(DirectionKeyNO,DirectionLeft);	
			}
			
			return -1f;
		}else
		{
			my_cCombo.kvCluster.Set_data(DirectionKeyNO,DirectionNone);
			return DelayAfter;
		}
	}
	
	public override bool checkCondition ()
	{
		setTarget();
		
		if(targetObj == null)
			return false;
		
		float frontMakerDistance = Vector3.Distance(targetObj.transform.position,FrontMaker.transform.position);
		float myObjDistance = Vector3.Distance(targetObj.transform.position,myObj.transform.position);
		
		if(myObjDistance > frontMakerDistance)
		{
			return false;
		}else
		{
			return true;
		}
	}
	
	public override void Stop ()
	{
		my_cCombo.kvCluster.Set_data(DirectionKeyNO,DirectionNone);
	}
	
	//-------------------------------------------
	// Unity Func
	
	void OnDestroy()
	{
		if(my_cCombo != null)
		{
			my_cCombo.kvCluster.Set_data(DirectionKeyNO,DirectionNone);
		}
	}
}
