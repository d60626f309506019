/*
 * Holds inspector lists of character and weapon prefabs. Awake calls a setup method whose body is
 * empty.
 */
using UnityEngine;

public class EquipStudio__PS0009 : MonoBehaviour
{
    public EquipmentSystem__PS0009[] CharPrefasList;
    public EquipWeapon__PS0009[] WeaponPrefabList;

    void Awake()
    {
        create_InnerClass();
    }
        
    void create_InnerClass()
    {
    }
}
