/*
 * Base for config fields; each subclass supplies its value through get_Data.
 */
using UnityEngine;

public abstract class Config__PS0000 : MonoBehaviour
{
    public abstract object get_Data();
}
