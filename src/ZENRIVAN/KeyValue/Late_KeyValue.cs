/*
 * Keyed value holder whose Set_data adds to an empty list, then overwrites the value while exactly
 * one is held.
 */
namespace ZENRIVAN.KeyValue
{
	public class Late_KeyValue : KeyValue
	{
		
		public Late_KeyValue(string _keyString)
		{
			keyString = _keyString;
		}
		
		public override void Set_data(object _obj)
		{
			if(Values.Count == 1)
			{
				Values[0] = _obj;
			}
			else
			{
				Values.Add(_obj);
			}
		}
	}
}
