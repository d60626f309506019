/*
 * Declares a Unity component whose Start and Update methods are both empty.
 */
using UnityEngine;

public class Collider_Adjuster : MonoBehaviour
{
  private void Start()
  {
  }

  private void Update()
  {
  }
}
