/*
 * On Awake, appends to the name a hex counter shared by all instances, starting at 0. For example,
 * "Enemy" with counter 26 becomes "Enemy_1A".
 */
using UnityEngine;

public class UniqueNaming__PS0000 : MonoBehaviour
{
    static int _Unique_No = 0;
    public static int Unique_No {
        get { return _Unique_No ++; }
    }

    void Awake()
    {
        this.gameObject.name = string.Format("{0}_{1:X}", this.name, Unique_No);
    }
}
