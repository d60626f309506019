/*
 * Creates a WorkBook holding one Sheet per active Setter_Sheet__PS0001 on or under this object, in
 * the order GetComponentsInChildren returns them.
 */
using UnityEngine;

public class Setter_WorkBook__PS0001 : MonoBehaviour
{
	public Linker_Setter_SSIO__PS0001 Linker;

	public class createWorkBook
	{
		public static ZENRIVAN.SSIO.WorkBook EntryPoint( Setter_WorkBook__PS0001 my )
		{
			ZENRIVAN.SSIO.WorkBook createdWorkBook = new ZENRIVAN.SSIO.WorkBook();

			Setter_Sheet__PS0001[] sheets = my.GetComponentsInChildren<Setter_Sheet__PS0001>();

			foreach( Setter_Sheet__PS0001 sheet in sheets )
			{
				createdWorkBook.Add( Setter_Sheet__PS0001.createSheet.EntryPoint( sheet ) );
			}

			return createdWorkBook;
		}
	}
}
