/*
 * Base class for droppers: get_Drop loads a prefab by name from Resources under dropResourcePath,
 * instantiates it and returns its Dropper, or returns null when no such prefab exists.
 */
using UnityEngine;


public abstract class Dropper : MonoBehaviour {
	public const string EarthLayer = "Earth";
	public const string dropResourcePath = "0014.FightSystem_2/3. Droppers/";

	public static Dropper get_Drop( string _DropperName){
		GameObject prefab = Resources.Load<GameObject>(dropResourcePath + _DropperName);
		if(prefab == null){
			return null;
		}
		Dropper Script = ((GameObject)Instantiate (prefab)).GetComponent<Dropper>();
		return Script;
	}
	public abstract void StartDrop( GameObject _ItemObj);

}
