/*
 * Supplies a WorkBook built from the Setter component hierarchy, then turns the empty-value
 * placeholder back into empty strings.
 */
using UnityEngine;

public class Linker_Setter_SSIO__PS0001 : Linker_SSIO__PS0001
{
	public Setter_WorkBook__PS0001 Setter;
	public Linker_psXml_SSIO__PS0001 ExportLinker;
	public bool isAutoLink_me_to_Child = true;

	public override ZENRIVAN.SSIO.WorkBook get_workBook()
	{
		ZENRIVAN.SSIO.WorkBook createdWorkBook = Setter_WorkBook__PS0001.createWorkBook.EntryPoint( Setter );
		replace_Blank( createdWorkBook );

		return createdWorkBook;
	}

	private void replace_Blank( ZENRIVAN.SSIO.WorkBook _workBook )
	{
		foreach( ZENRIVAN.SSIO.Sheet sheet in _workBook )
		{
			foreach( ZENRIVAN.SSIO.Data data in sheet )
			{
				// Replace removes the placeholder wherever it occurs inside a value, not only when
				// it is the whole value.
				for( int i = 0; i < data.Count; i++ )
				{
					data[ i ] = data[ i ].Replace( ZENRIVAN.Separator.EmptyData, string.Empty );
				}
			}
		}
	}
}
