/*
 * Its Start and Update do nothing.
 */
using UnityEngine;

public class ScreenPrinter__PS0000 : MonoBehaviour {

	void Start () {

	}

	void Update () {

	}
}
