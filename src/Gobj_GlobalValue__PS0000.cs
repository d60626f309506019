/*
 * Keeps named child GameObjects under one shared "Gobj_GlobalValue" object, which is parented to
 * Picnic.My. Callers can fetch or attach a component of a given type on the child for a key, and
 * the child is created on first use.
 */
using UnityEngine;

public class Gobj_GlobalValue__PS0000 : MonoBehaviour
{
    public static Gobj_GlobalValue__PS0000 _gValues = null;
    /// <summary>
    /// Created lazily; accessing it also creates the Picnic host if needed.
    /// </summary>
    public static Gobj_GlobalValue__PS0000 gValues
    {
        get
        {
            if (_gValues == null)
            {
                _gValues = new GameObject("Gobj_GlobalValue").AddComponent<Gobj_GlobalValue__PS0000>();
                _gValues.transform.parent = Picnic.My.transform;
            }
            return _gValues;
        }
    }
    /// <summary>
    /// A null or empty key returns null. Otherwise an existing T on the child is reused, so
    /// repeated calls with the same key and type return the same component.
    /// </summary>
    public static T AddingValue<T>(string _keyName) where T : Component
    {
        if (string.IsNullOrEmpty(_keyName))
            return null;

        GameObject oneValue = getValue(_keyName);
        if (oneValue == null)
        {
            oneValue = new GameObject(_keyName);
            oneValue.transform.parent = Gobj_GlobalValue__PS0000.gValues.transform;
        }

        T oneTValue = oneValue.GetComponent<T>();
        if (oneTValue != null)
            return oneTValue;

        oneTValue = oneValue.AddComponent<T>();
        return oneTValue;
    }

    /// <summary>
    /// Only direct children are searched, and the first with a matching name wins; returns null
    /// when none matches.
    /// </summary>
    public static GameObject getValue(string _keyName)
    {
        var childCount = Gobj_GlobalValue__PS0000.gValues.transform.childCount;
        for(int one = 0; one < childCount; one++)
        {
            Transform oneChild = Gobj_GlobalValue__PS0000.gValues.transform.GetChild(one);
            if (oneChild.name == _keyName)
                return oneChild.gameObject;
        }

        return null;
    }
}
