using UnityEngine;

public class Reader_SSIO_Data__PS0001 : MonoBehaviour
{
	public Linker_psXml_SSIO__PS0001 Linker;

	public string Key_Sheet = string.Empty;
	public string Key_Row = string.Empty;
	public string key_Data = string.Empty;

	public ZENRIVAN.SSIO.Data h_RowData;
	/// <summary>
	/// The first row found is cached. Later edits to the keys do not apply until h_RowData is
	/// cleared.
	/// </summary>
	public ZENRIVAN.SSIO.Data RowData
	{
		get
		{
			if( h_RowData == null )
			{
				ZENRIVAN.SSIO.WorkBook my_WorkBook = Linker.get_workBook();
				if( my_WorkBook == null )
					return null;

				// Null is returned when the workbook or sheet is missing; the getters below then
				// give Data.Error.NotFind_Key.
				ZENRIVAN.SSIO.Sheet my_Sheet = my_WorkBook.get_Sheet( Key_Sheet );
				if( my_Sheet == null )
					return null;

				h_RowData = my_Sheet.get_Data( Key_Row );
			}

			return h_RowData;
		}
	}

	public string get_Data_at_Field( string _fieldKey )
	{
		// A missing row or field gives Data.Error.NotFind_Key rather than null.
		if( RowData == null )
			return ZENRIVAN.SSIO.Data.Error.NotFind_Key;
		return RowData.get_Data( _fieldKey );
	}

	public string get_Data()
	{
		return get_Data_at_Field( key_Data );
	}
}
