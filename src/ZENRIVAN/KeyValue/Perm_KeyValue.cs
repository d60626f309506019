/*
 * Keyed value holder whose Set_data appends every value, so earlier values are kept.
 */
using UnityEngine;

namespace ZENRIVAN.KeyValue
{
	public class Perm_KeyValue : KeyValue
	{
		
		public Perm_KeyValue(string _keyString)
		{
			keyString = _keyString;
		}
		
		public override void Set_data(object _obj)
		{
			Values.Add(_obj);
		}
	}
}
