/*
 * Keeps an edit-time list of the WeaponHall__PS0009 components on this object and its children,
 * and looks halls up by name. NameList holds each hall's EquipHallName at the same index as
 * whList.
 */
using System.Collections.Generic;
using UnityEngine;
public class EquipWeapon__PS0009 : MonoBehaviour{

    public bool isAutoListUp = true;

    public bool Delete_WithOwner = false;

    public string wType = string.Empty;

    public GameObject PositionningMaker = null;



    [HideInInspector]
    public List<string> NameList = new List<string>();
    [HideInInspector]
    public List<WeaponHall__PS0009> whList = new List<WeaponHall__PS0009>();

    //*************************************************************************

    public void ListUp(bool _isAuto)
    {
        // Refreshing only happens outside play mode.
        if(Application.isPlaying){ return; }
        ListUp_Weapon(_isAuto);
    }

    private void ListUp_Weapon(bool _isAuto)
    {
        WeaponHall__PS0009[] ParentsWh = GetComponentsInChildren<WeaponHall__PS0009>();



        // In auto mode an empty search keeps the previous lists, while a manual call replaces them
        // with empty lists.
        if( ParentsWh.Length == 0 && _isAuto == true) { return; }



        NameList = new List<string>();
        whList = new List<WeaponHall__PS0009>();

        foreach (WeaponHall__PS0009 eachWh in ParentsWh)
        {
            whList.Add(eachWh);
            NameList.Add(eachWh.EquipHallName);
        }
    }

    public WeaponHall__PS0009 get_WeaponHall(string _keyName)
    {
        foreach (WeaponHall__PS0009 wh in whList)
        {
            // Returns the first hall whose name matches, or null when none does.
            if (wh.EquipHallName == _keyName)
            {
                return wh;
            }
        }

        return null;
    }
}
