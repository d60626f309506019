namespace ZENRIVAN.SSIO
{
	/// <summary>
	/// Base of the classes that take one row of a workbook sheet as their input.
	/// </summary>
	public class Inputter
	{
	}
}
