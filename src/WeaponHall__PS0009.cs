/*
 * Holds a hall name and the EquipHallName that EquipmentSystem matches against an EquipHall's
 * keyName.
 */
using UnityEngine;

public class WeaponHall__PS0009 : MonoBehaviour
{
    public string HallName = string.Empty;
    public string EquipHallName = string.Empty;
}
