/*
 * Holds no logic; AttackedDropper__PS0014 finds it under an item and starts the drop from its
 * pose.
 */
using UnityEngine;

public class DropMaker__PS0014 : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}
}
