/*
 * The base for entries stored in named lists. Plans match DataName against their targetName.
 */
using UnityEngine;

public abstract class OneData__PS0016 : MonoBehaviour{
	
	public string DataName = string.Empty;
	
	public abstract void Loat_Form_psXml(string _psXml);
}
