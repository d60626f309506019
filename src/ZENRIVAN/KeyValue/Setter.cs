/*
 * Builds a KeyValue from a stored description. The data constructor fills the kind, key string and
 * initial-value type and text from named fields. get_KeyValue then creates the matching Late,
 * CloudyLate or Perm holder and, unless the type is none, stores the initial value as a parsed int
 * or float or as the raw string.
 */
using System;
using UnityEngine;

namespace ZENRIVAN.KeyValue
{
	public class Setter : ZENRIVAN.SSIO.Inputter
	{
		public enum InitValueTypeKind
		{
			none,
			INT,
			FLOAT,
			STRING
		}
		public InitValueTypeKind InitValueType;
		public enum KeyValueTypeKind
		{
			Late,
			CloudyLate,
			Perm
		}
		public KeyValueTypeKind KeyType;
		public string KeyString = string.Empty;
		public string InitValue = string.Empty;
		
		public Setter()
		{ }
		
		public Setter(ZENRIVAN.SSIO.Data _data)
		{
			// Enum.Parse is case-sensitive and throws on a name outside the enum, so the stored
			// text must match a member name exactly.
			KeyType = (KeyValueTypeKind)Enum.Parse(typeof(KeyValueTypeKind), _data.get_Data("KeyType"));
			KeyString = _data.get_Data("KeyString");
			InitValueType = (InitValueTypeKind)Enum.Parse(typeof(InitValueTypeKind), _data.get_Data("InitValueType"));
			InitValue = _data.get_Data("InitValue");
		}
		
		public KeyValue get_KeyValue()
		{
			KeyValue ret = null;
			switch(KeyType)
			{
			case KeyValueTypeKind.Late:
				ret = new Late_KeyValue(this.KeyString);
				break;
			case KeyValueTypeKind.CloudyLate:
				ret = new CloudyLate_KeyValue(this.KeyString);
				break;
			case KeyValueTypeKind.Perm:
				ret = new Perm_KeyValue(this.KeyString);
				break;
			}
			
			switch(InitValueType)
			{
			case InitValueTypeKind.none:
				break;
			case InitValueTypeKind.INT:
				int _int = 0;
				// On unparsable text TryParse leaves _int at 0, so 0 is stored rather than
				// nothing.
				int.TryParse(InitValue, out _int);
				ret.Set_data(_int);
				break;
			case InitValueTypeKind.FLOAT:
				float _float  = 0f;
				// Read with the invariant culture, so "1.5" means 1.5 under any locale.
				float.TryParse(InitValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _float);
				ret.Set_data(_float);
				break;
			case InitValueTypeKind.STRING:
				ret.Set_data(InitValue);
				break;
			}
			return ret;
		}	
	}
}
