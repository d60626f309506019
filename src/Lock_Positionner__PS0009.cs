/*
 * A positioner that snaps the weapon's maker to the hall's world position and rotation on every
 * Positionning call. It always returns false, so it never reports being finished.
 */
using UnityEngine;

/// <summary>
/// 잠그는 무기고정대
/// </summary>
public class Lock_Positionner__PS0009 : Weapon_Positionner__PS0009 {

    /// <summary>
    /// Nothing to prepare, since every Positionning call copies the full hall pose.
    /// </summary>
    public override void Init(EquipHall__PS0009 _eHall, EquipWeapon__PS0009 _EquipedWeapon)
    {
    }

    public override bool Positionning(EquipHall__PS0009 _eHall, EquipWeapon__PS0009 _EquipedWeapon)
    {
        // 포지셔닝 Maker를 EquipHall과 동일하게 만든다.
        _EquipedWeapon.PositionningMaker.transform.position = new Vector3(
            _eHall.transform.position.x,
            _eHall.transform.position.y,
            _eHall.transform.position.z
        );

        _EquipedWeapon.PositionningMaker.transform.eulerAngles = new Vector3(
            _eHall.transform.eulerAngles.x,
            _eHall.transform.eulerAngles.y,
            _eHall.transform.eulerAngles.z
        );

        return false;
    }
}
