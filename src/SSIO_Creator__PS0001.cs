/*
 * Abstract component that produces a WorkBook from some external source.
 */
using UnityEngine;

public abstract class SSIO_Creator__PS0001 : MonoBehaviour
{
	public abstract ZENRIVAN.SSIO.WorkBook get_workBook();
}
