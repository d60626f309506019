/*
 * Keys 1, 2 and 3 set the time scale to 1x, 0.1x and 2x. The else-if chain applies only the first
 * of them in that order.
 */
using UnityEngine;

public class FrameAdjuster__M05 : MonoBehaviour
{
	private void LateUpdate()
	{
		if (Input.GetKeyDown("1"))
		{
			Time.timeScale = 1f;
			Debug.Log("1x 배속 프레임입니다.");
		}
		else if (Input.GetKeyDown("2"))
		{
			Time.timeScale = 0.1f;
			Debug.Log("0.1x 배속 프레임입니다.");
		}
		else if (Input.GetKeyDown("3"))
		{
			Time.timeScale = 2f;
			Debug.Log("2x 배속 프레임입니다.");
		}
	}
}
