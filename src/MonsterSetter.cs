/*
 * Spawns MosterPrefab if one is set, or else uses the assigned mainCharacter. It can remove a
 * CharacterController found among the character's children, then moves the character to this
 * object's position.
 */
using UnityEngine;

public class MonsterSetter : MonoBehaviour
{
	public bool DeleteConstroller_atAwake = true;

	public GameObject MosterPrefab;

	public GameObject mainCharacter;

	private void Awake()
	{
		if (MosterPrefab != null)
		{
			mainCharacter = Object.Instantiate(MosterPrefab) as GameObject;
		}
		if (DeleteConstroller_atAwake)
		{
			Object.Destroy(mainCharacter.GetComponentInChildren<CharacterController>());
		}
		mainCharacter.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
	}
}
