/*
 * Start and Update are empty, so attaching this component adds no behaviour.
 */
using UnityEngine;

public class Old_Hospital_TestRunner : MonoBehaviour
{
	void Start()
    {
    }
    void Update()
    {
    }
}
