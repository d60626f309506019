/*
 * Each LateUpdate puts this object at a fixed offset from Hero and gives it a fixed world
 * rotation.
 */
using UnityEngine;

public class TestCamera : MonoBehaviour 
{
	[SerializeField]
	GameObject Hero;

	[SerializeField]
	Vector3 Distance_fromHero=Vector3.zero;
	[SerializeField]
	Vector3 EularAngle_fromHero=Vector3.zero;

	void LateUpdate()
	{
		Look_atHero();
	}

	void Look_atHero()
	{
		transform.position = new Vector3(Hero.transform.position.x + Distance_fromHero.x,
		                                 Hero.transform.position.y + Distance_fromHero.y,
		                                 Hero.transform.position.z + Distance_fromHero.z);

		// The angles are absolute, not relative to Hero, so the view direction does not turn with
		// the hero.
		transform.eulerAngles = new Vector3(EularAngle_fromHero.x,
		                                    EularAngle_fromHero.y, 
		                                    EularAngle_fromHero.z);
	}
}
