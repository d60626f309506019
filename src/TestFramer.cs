/*
 * Draws frames per second, 1 / deltaTime, at the top left of the screen.
 */
using UnityEngine;

public class TestFramer : MonoBehaviour
{
	private void OnGUI()
	{
		GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty + 1f / Time.deltaTime);
	}
}
