/*
 * Chase plan that writes a direction name into kvCluster under the key registered for
 * Direction_keyName. checkCondition caches the target's mover and passes when check_InRange does.
 * Run aims at the target itself when the two movers share a zone, and otherwise at a terminal of
 * the first path on the nearest route. It turns the x and z gaps into one of eight direction names
 * or None, using the dash-prefixed names when isDash is set. Stop and OnDestroy reset the key to
 * None.
 */
using UnityEngine;
using ZENRIVAN.NamedList;
using ZENRIVAN.KeyReg;

public class toTarget_zse__PS0017 : Plan__PS0017
{
	public Mover_ZSE__PS0020 myMover;
	public float afterDelay;
	
	public float minDistace = 1;
    public float maxDistace = 10;
    public float minTerminalDistance = 1;
	
	public float approachX = 0.5f;
    public float approachZ = 0.2f;
	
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
	
	Mover_ZSE__PS0020 targetMover;
	
	bool isDash;
	
	GameObject desObj;
	
	int Key_Direction;
	
	void Awake()
	{
		base.Awake();
		initKey();
	}
	
	void checkRequired()
    {
        if(myMover == null)
        {
            Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}'게임오브젝트 속)에 '{2}'값을 설정하지 않았습니다.",typeof(toTarget_zse__PS0017), name, "myMover"));
            return;
        }
    }
	
	void initKey()
	{
		Key_Direction = Manager.keyReg(Direction_keyName);
	}
	
	public override void Stop()
    {
       	kvCluster.Set_data(Key_Direction, None);
    }
	
	public override bool checkCondition()
	{
		setTarget();
        if(targetObj == null)
        {
            because = "타겟이 존재하지 않습니다.";
            return false;
        }
        // The mover is searched for in the target and its children, and the result is reused on
        // later calls.
        if(targetMover == null)
        {
            targetMover = targetObj.GetComponentInChildren<Mover_ZSE__PS0020>();
        }
		return  check_InRange();
	}
	public override float Run()
	{
		bool _move_Left = false;
        bool _move_Right = false;
        bool _move_Up = false;
        bool _move_Down = false;
		
		GameObject _destination = get_Destination();
		// When no route is found this time but the previous destination was a terminal, the plan
		// keeps heading for that terminal.
		if(_destination == null && desObj != null)
		{
			EscapePathTerminal__PS0020 exitPath = desObj.GetComponent<EscapePathTerminal__PS0020>();
			if(exitPath != null)
			{
				_destination = desObj;
			}
		}
		desObj = _destination;
		// Here all four flags are still false, so checkDirection writes None and afterDelay is
		// returned; a set direction returns -1.
		if(desObj == null ||  check_InRange() == false)
		{
			checkDirection(_move_Left, _move_Right, _move_Up, _move_Down);
			return afterDelay;
		}
		
		float _approachX = 0;
		float _approachZ = 0;
		
		// A terminal is approached to within 0.1 on each axis, which is tighter than the approachX
		// and approachZ tolerances used for other destinations.
		if(desObj.GetComponent<EscapePathTerminal__PS0020>() != null)
		{
			_approachX = 0.1f;
			_approachZ = 0.1f;
		}
		else
		{
			_approachX = approachX;
			_approachZ = approachZ;
		}
		
		// Each axis sets at most one flag by sign. For example, with me at x 3, the destination at
		// x 1 and a tolerance of 0.5, the gap is 2 and Left is set. A destination at lower z gives
		// Down and one at higher z gives Up.
		float dis_X = Mathf.Abs(myObj.transform.position.x - desObj.transform.position.x);
        if(dis_X > _approachX)
        {
            if(myObj.transform.position.x > desObj.transform.position.x)
            {
                _move_Left = true;
            }
            else
            {
                _move_Right = true;
            }
        }
        float dis_Z = Mathf.Abs(myObj.transform.position.z - desObj.transform.position.z);
        if(dis_Z > _approachZ)
        {
            if(myObj.transform.position.z > desObj.transform.position.z)
            {
                _move_Down = true;
            }
            else
            {
                _move_Up = true;
            }
        }
		
		checkDirection(_move_Left, _move_Right, _move_Up, _move_Down);
		return -1f;
	}
	
	/// <summary>
	/// Diagonals are tested before single axes, so when one x flag and one z flag are both set, a
	/// diagonal name is written.
	/// </summary>
	void checkDirection(bool _move_Left, bool _move_Right, bool _move_Up, bool _move_Down)
    {
       if(_move_Left && _move_Up)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_leftUp);          
           }
           else
           {
				kvCluster.Set_data(Key_Direction, leftUp);    
           }
           return;
       }
       if(_move_Right && _move_Up)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_rightUp);         
           }
           else
           {
				kvCluster.Set_data(Key_Direction, rightUp);
           }
           return;
       }
       if(_move_Left && _move_Down)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_leftDown);
           }
           else
           {
				kvCluster.Set_data(Key_Direction, leftDown);
           }
           return;
       }
       if(_move_Right && _move_Down)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_rightDown);              
           }
           else
           {
				kvCluster.Set_data(Key_Direction, rightDown);       
           }
           return;
       }
       if(_move_Up)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_Up);
           }
           else
           {
				kvCluster.Set_data(Key_Direction, Up);
           }
           return;
       }
       if(_move_Down)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_Down);
           }
           else
           {
				kvCluster.Set_data(Key_Direction, Down);
           }
           return;
       }
       if(_move_Left)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_Left);
           }
           else
           {
				kvCluster.Set_data(Key_Direction, Left);
           }
           return;
       }
       if(_move_Right)
       {
           if(isDash == true)
           {
				kvCluster.Set_data(Key_Direction, Dash_Right);
           }
           else
           {
				kvCluster.Set_data(Key_Direction, Right);
           }
           return;
       }
	   kvCluster.Set_data(Key_Direction, None);
    }

	/// <summary>
	/// In a shared zone, a gap beyond approachX or approachZ on either axis counts as in range at
	/// once, regardless of maxDistace. Otherwise the straight-line distance is used. Across zones
	/// the distance is the best route score including both end legs. When no route exists and the
	/// last destination was a terminal, the distance to that terminal replaces it.
	/// </summary>
	bool check_InRange()
	{
		float distance = 0;
		
		if(isSameZone() == true)
		{
			float dis_X = Mathf.Abs(targetObj.transform.position.x - myObj.transform.position.x);
        	if(dis_X > approachX)
        	{
				return true;
			}
			
        	float dis_Z = Mathf.Abs(targetObj.transform.position.z - myObj.transform.position.z);
        	if(dis_Z > approachZ)
        	{
        	    return true;
			}
			
			distance = Vector3.Distance(targetObj.transform.position, myObj.transform.position);
		}
		else
		{
			Route__PS0020 nearRoute = null;
			
			distance = checkDistance_eachOtherZone(ref nearRoute);
			if(nearRoute == null && desObj!= null)
			{
				EscapePathTerminal__PS0020 exitPath = desObj.GetComponent<EscapePathTerminal__PS0020>();
				if(exitPath != null)
				{
					distance = Vector3.Distance(exitPath.transform.position, myObj.transform.position);
				}
			}		
		}
		// Both bounds are exclusive. With the defaults of 1 and 10, a distance of 5 passes, while
		// 0.5, 12, or the 0 and -1 returned when there is no route all fail.
		if(distance > minDistace && distance < maxDistace)
        {
            return true;
        }
        return false;
	}
	
	/// <summary>
	/// True when the two movers share any zone.
	/// </summary>
	bool isSameZone()
	{
		Zone__PS0020[] targetZones = targetMover.get_InnerZones();
        Zone__PS0020[] myZones = myMover.get_InnerZones();
        
        foreach(Zone__PS0020 myZone in myZones)
        {
            foreach(Zone__PS0020 targetZone in targetZones)
            {
                if(targetZone == myZone)
                {
                    return true;
                }
            }
        }
		return false;
	}
	
	/// <summary>
	/// Tries every pairing of my zones with the target's zones through the manager, passing myObj
	/// and targetObj so both end legs are counted. Returns -1 without touching _nearRoute when
	/// either mover has no zone, and returns 0 with a null route when no pair connects.
	/// </summary>
	float checkDistance_eachOtherZone(ref Route__PS0020 _nearRoute)
	{
		 Zone__PS0020[] targetZones = targetMover.get_InnerZones();
        Zone__PS0020[] myZones = myMover.get_InnerZones();
		
		if(targetZones.Length == 0|| myZones.Length == 0)
        {
           return -1;
        }
        _nearRoute = null;
        float nearDistance = 0;
        float thisDistance = 0;
        foreach(Zone__PS0020 targetZone in targetZones)
        {
            foreach(Zone__PS0020 myZone in myZones)
            {
                 Route__PS0020 nowRoute = ZSE_Manager__PS0020.ZSE_Manager.get_NearRoute(myZone, targetZone, myObj, targetObj, ref thisDistance);
                 // This keeps the lowest distance; a zone pair with no route is skipped.
                 if(nowRoute != null && (_nearRoute == null || nearDistance > thisDistance))
                  {
                      _nearRoute = nowRoute;
                      nearDistance = thisDistance;
                  }
            }
        }
        return nearDistance;
	}
	
	/// <summary>
	/// Across zones, it returns the terminal of the first path that lies in my start zone until
	/// that terminal is the current desObj and is closer than minTerminalDistance to me; then it
	/// returns the terminal in the next zone. For example, at 0.8 from that terminal with the
	/// default of 1, it switches. The next-zone terminal stays chosen while it is desObj.
	/// </summary>
	GameObject get_Destination()
	{
		if(isSameZone() == true)
		{
			return targetObj;
		}
		Route__PS0020 nearRoute = null;
		checkDistance_eachOtherZone(ref nearRoute);
        if(nearRoute == null)
        {
           return null;
        }
        GameObject  underPath = nearRoute.PathList[0].get_Terminal(nearRoute.ZoneList[0]).gameObject;
        GameObject upperPath = nearRoute.PathList[0].get_Terminal(nearRoute.ZoneList[1]).gameObject;
		
		if(upperPath == desObj)
		{
			return upperPath;
		}
		
		if(underPath == desObj && Vector3.Distance(underPath.transform.position, myObj.transform.position) < minTerminalDistance)
		{
			return upperPath;
		}

		return underPath;
	}
	void OnDestroy()
    {
       // Resets the direction on the combo's cluster when one is attached, so the direction is not
       // left set after this plan is destroyed.
       if(my_cCombo != null)
       {
            my_cCombo.kvCluster.Set_data(Key_Direction, None);
       }
    }
}
