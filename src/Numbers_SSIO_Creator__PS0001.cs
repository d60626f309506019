/*
 * Workbook creator whose get_workBook always returns null.
 */
using UnityEngine;

public class Numbers_SSIO_Creator__PS0001 : SSIO_Creator__PS0001
{	
	public override ZENRIVAN.SSIO.WorkBook get_workBook()
	{
		return null;
	}
}
