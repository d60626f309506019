/*
 * Base for weapon positioners: Init prepares a weapon's maker at a hall, and Positionning moves it
 * each call and returns a bool.
 */
using UnityEngine;

/// <summary>
/// 무기 포지셔닝
/// </summary>
public abstract class Weapon_Positionner__PS0009 : MonoBehaviour
{
    public abstract void Init(EquipHall__PS0009 _eHall, EquipWeapon__PS0009 _EquipedWeapon);
    public abstract bool Positionning(EquipHall__PS0009 _eHall, EquipWeapon__PS0009 _EquipedWeapon);
}
