/*
 * A movement plan that steers the character toward the target by writing a direction string into
 * the Direction key. checkCondition finds the target, asks checkAxisDistance which axes still need
 * closing, and sets isDash when the straight-line distance exceeds Distance_Dash. Run repeats the
 * axis check and writes the matching direction, using the dash variant when isDash is set. It
 * returns -1 to keep moving while any axis needs closing, and afterDelay once none does.
 */
using UnityEngine;

using ZENRIVAN.KeyReg;

public class moveing_to_Target__PS0017 : Plan__PS0017{
	
	//-------------------------------
	
	int Key_Direction;
	
	public string Direction_keyName = "Direction";
	
	public string Left = "Left";
	public string Right = "Right";
	public string Up = "Up";
	public string Down = "Down";
	public string leftUp = "LeftUp";
	public string leftDown = "LeftDown";
	public string rightUp = "RightUp";
	public string rightDown = "RightDown";
	
	public string Dash_Left = "Dash_Left";
	public string Dash_Right = "Dash_Right";
	public string Dash_Up = "Dash_Up";
	public string Dash_Down = "Dash_Down";
	public string Dash_leftUp = "Dash_LeftUp";
	public string Dash_leftDown = "Dash_LeftDown";
	public string Dash_rightUp = "Dash_RightUp";
	public string Dash_rightDown = "Dash_RightDown";
	
	public string None = "None";
	
	[SerializeField]
	float Distance_zMin = 0.3f;
	
	[SerializeField]
	float Distance_zMax = 4f;
	
	[SerializeField]
	float Distance_xMin = 1f;
	
	[SerializeField]
	float Distance_xMax = 10f;

	[SerializeField]//run이 아니라 Dash가 된다
	float Distance_Dash = 5f;
	
	public float afterDelay = 4f;
	
	//---------------------------------
	// UnityEvent
	
	void Awake()
	{
		base.Awake();
		initKey();
	}
	
	void initKey()
	{
		Key_Direction = Manager.keyReg(Direction_keyName);
	}
	
	//-----------------------------------
	
	public override void Stop()
	{
		kvCluster.Set_data(Key_Direction,None);
	}
	
	//-------------------------------------------
	
	public override bool checkCondition ()
	{
		setTarget();
		
		if(targetObj == null)
		{
			because = "타겟이 존재하지 않습니다.";
			return false;
		}
		
		bool move_Left = false;
		bool move_Right = false;
		bool move_Up = false;
		bool move_Down = false;
		
		checkAxisDistance(out move_Left,out move_Right,out move_Up,out move_Down);
		
		// No axis needs movement when the target is past either maximum or inside both minimum
		// bands, so the plan declines.
		if(!move_Left && !move_Right && !move_Up && !move_Down)
		{
			return false;
		}
		
		float distace = Vector3.Distance(targetObj.transform.position,myObj.transform.position);
		
		if(distace > Distance_Dash)
		{
			isDash = true;
		}else
		{
			isDash = false;
		}
		
		return true;
	}
	
	void checkAxisDistance(
		out bool move_Left,
		out bool move_Right,
		out bool move_Up,
		out bool move_Down)
	{
		move_Left = false;
		move_Right = false;
		move_Up = false;
		move_Down = false;
		
		if(targetObj == null)
			return;
		
		float xAxis = targetObj.transform.position.x - myObj.transform.position.x;
		float zAxis = targetObj.transform.position.z - myObj.transform.position.z;
		
		float xAbs = Mathf.Abs(xAxis);
		float zAbs = Mathf.Abs(zAxis);
		
		// A target beyond either maximum produces no movement at all, even along the other axis.
		if(xAbs > Distance_xMax)
			return;
		
		if(zAbs > Distance_zMax)
			return;
		
		{
			// The comparisons are strict, so movement along x happens only while xAbs lies
			// strictly between Distance_xMin and Distance_xMax. With the defaults, a target 3
			// units to the left gives xAxis -3; since 1 < 3 < 10, move_Left is set.
			if(Distance_xMin < xAbs &&
				Distance_xMax > xAbs)
			{
				if(xAxis < 0f)
				{
					move_Left = true;
				}else
				{
					move_Right = true;
				}
			}
		}
		{
			// The z axis uses its own band. A negative z offset means the target has a lower z and
			// maps to Down.
			if(Distance_zMin < zAbs &&
				Distance_zMax > zAbs)
			{
				if(zAxis < 0f)
				{
					move_Down = true;
				}else
				{
					move_Up = true;
				}
			}	
		}	
	}

	private bool isDash = false;
	
	public override float Run()
	{
		bool move_Left = false;
		bool move_Right = false;
		bool move_Up = false;
		bool move_Down = false;
		
		checkAxisDistance(out move_Left,out move_Right,out move_Up,out move_Down);
		
		// isDash keeps the value set by the last checkCondition call; it is not recalculated here.
		checkDirection(move_Left,move_Right,move_Up,move_Down);
		
		if(!move_Left && !move_Right && !move_Up && !move_Down)
		{
			return this.afterDelay;	
		}
		
		return -1f;
	}

	void checkDirection(bool _move_Left,bool _move_Right, bool _move_Up,bool _move_Down)
	{
		// Diagonals are checked before single axes, so left plus up yields LeftUp rather than Up
		// or Left.
		if(_move_Left && _move_Up)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_leftUp);	
			}else
			{
				kvCluster.Set_data(Key_Direction,leftUp);
			}
			
			return;
		}
		
		if(_move_Right && _move_Up)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_rightUp);
			}else
			{
				kvCluster.Set_data(Key_Direction,rightUp);
			}
			
			return;
		}
		
		if(_move_Left && _move_Down)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_leftDown);
			}else
			{
				kvCluster.Set_data(Key_Direction,leftDown);
			}
			
			return;
		}
		
		if(_move_Right && _move_Down)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_rightDown);
			}else
			{
				kvCluster.Set_data(Key_Direction,rightDown);
			}
			
			return;
		}
		
		if(_move_Up)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_Up);
			}else
			{
				kvCluster.Set_data(Key_Direction,Up);
			}
			
			return;
		}
		
		if(_move_Down)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_Down);
			}else
			{
				kvCluster.Set_data(Key_Direction,Down);
			}
			
			return;
		}
		
		if(_move_Left)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_Left);
			}else
			{
				kvCluster.Set_data(Key_Direction,Left);
			}
			
			return;
		}
		
		if(_move_Right)
		{
			if(isDash)
			{
				kvCluster.Set_data(Key_Direction,Dash_Right);
			}else
			{
				kvCluster.Set_data(Key_Direction,Right);
			}
			
			return;
		}
		
		// Reached only when no axis flag is set, which clears the direction.
		kvCluster.Set_data(Key_Direction,None);
	}
}
