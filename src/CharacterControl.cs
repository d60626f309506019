/*
 * Stores the most recently awakened instance in a static property, and caches the first Camera
 * found on this object or its children.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour
{
    private static CharacterControl _characterControl;

    public Camera InterfaceCamera;

    public static CharacterControl characterControl
    {
        get
        {
            return _characterControl;
        }
    }

    private void Awake()
    {
        this.InterfaceCamera = GetComponentInChildren<Camera>();
        _characterControl = this;
    }
}
