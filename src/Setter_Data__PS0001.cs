/*
 * Turns one editor object into a Data row. FieldValues and FieldNames are copied in order, and the
 * object's name supplies the key under KEY_ID at position 0.
 */
using UnityEngine;

/// <summary>
/// You must put this component under the transform that own Setter_Sheet__PS0001.
/// All children must start with number that specifies the priority turn.
/// </summary>
public class Setter_Data__PS0001 : MonoBehaviour
{
	public Del_customMethod customMethod;

	public Linker_Setter_SSIO__PS0001 Linker;

	[HideInInspector]
	public string typeName = string.Empty;
	[HideInInspector]
	public string[] FieldTypes = new string[0];
	[HideInInspector]
	public string[] FieldValues = new string[0];
	[HideInInspector]
	public string[] FieldNames = new string[0];

	public ZENRIVAN.SSIO.Data createData()
	{
		ZENRIVAN.SSIO.Data my_Data = new ZENRIVAN.SSIO.Data();

		foreach( string fiVal in FieldValues )
		{
			string dt = fiVal;
			// Empty values are stored as the EmptyData placeholder, which the setter linker and
			// the psXml reader turn back into an empty string.
			if( string.IsNullOrEmpty( dt ) )
				dt = ZENRIVAN.Separator.EmptyData;

			my_Data.Add( dt );
		}
		foreach( string fiName in FieldNames )
		{
			my_Data.Fields.Add( fiName );
		}

		// Example: "3. Sword" gives "Sword". A name ending in "." or in only spaces after the last
		// dot leaves an empty string, and actName[0] throws.
		string[] names = gameObject.name.Split( new string[] { "." }, System.StringSplitOptions.None );
		string actName = names[ names.Length - 1 ];
		while( actName[0] == ' ' )
		{
			actName = actName.Substring( 1 );
		}

		my_Data.Insert( 0, actName );
		my_Data.Fields.Insert( 0, ZENRIVAN.SSIO.Data.Consts.kyeFieldName );
		return my_Data;
	}

	public delegate bool Del_customMethod( string _fieldName, ref string Data );
}
