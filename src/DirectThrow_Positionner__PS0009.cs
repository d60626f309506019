/*
 * A positioner that puts the weapon's maker at the hall's position with refObj's rotation. Each
 * Positionning call then pushes the maker forward along the weapon's own z axis by Speed per
 * second, and returns true once the total reaches Distance.
 */
using UnityEngine;

/// <summary>
/// 무기를 쏜다.
/// </summary>
public class DirectThrow_Positionner__PS0009 : Weapon_Positionner__PS0009
{
    public GameObject refObj;

    public float Speed = 1;
    public float Distance = 10;

    float RunDistance;

    GameObject MoveMaker;

    /// <summary>
    /// Helper object used to turn a local forward offset into a world position.
    /// </summary>
    void Awake()
    {
        MoveMaker = new GameObject("MoveMaker");

        MoveMaker.transform.parent = this.transform;
    }


    /// <summary>
    /// Logs an error naming the object path when refObj is missing.
    /// </summary>
    void checkRequired()
    {
        if (refObj == null)
        {
            Debug.LogError(string.Format("‘{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)", "refObj", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject), "DirectThrow_Positionner__PS0009"));
            return;
        }
    }

    public override void Init(EquipHall__PS0009 _eHall, EquipWeapon__PS0009 _EquipedWeapon)
  	{
        // Init also resets RunDistance, so each throw starts counting from zero.
        _EquipedWeapon.PositionningMaker.transform.eulerAngles = new Vector3(
            refObj.transform.eulerAngles.x,
            refObj.transform.eulerAngles.y,
            refObj.transform.eulerAngles.z
        );

        _EquipedWeapon.PositionningMaker.transform.position = new Vector3(
            _eHall.transform.position.x,
            _eHall.transform.position.y,
            _eHall.transform.position.z
        );

        RunDistance = 0.0f;
    }

    public override bool Positionning(EquipHall__PS0009 _eHall, EquipWeapon__PS0009 _EquipedWeapon)
    {
        float RunValue = Time.deltaTime * Speed;

        // The helper is parented to the weapon, so a local z of RunValue is that far ahead along
        // the weapon's forward. The maker moves there and carries the weapon, its child, with it.
        // The helper then goes back under this object.
        MoveMaker.transform.parent = _EquipedWeapon.transform;
        MoveMaker.transform.position = Vector3.zero;
        MoveMaker.transform.eulerAngles = Vector3.zero;
        
        MoveMaker.transform.localPosition = new Vector3(0,0, RunValue);
        
        _EquipedWeapon.PositionningMaker.transform.position = new Vector3(
            MoveMaker.transform.position.x,
            MoveMaker.transform.position.y,
            MoveMaker.transform.position.z
        );

        MoveMaker.transform.parent = this.transform;

        RunDistance += RunValue;
        // With Speed 1 and Distance 10 at 60 frames per second, each step is about 0.0167. The
        // call returns true after about 600 calls.
        if(RunDistance >= Distance)
        {
            return true;
        }

        return false;
    }
}
