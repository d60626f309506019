/*
 * Abstract component base for anything that hands out a WorkBook on request.
 */
using UnityEngine;

public abstract class Linker_SSIO__PS0001 : MonoBehaviour
{
	public abstract ZENRIVAN.SSIO.WorkBook get_workBook();
}
