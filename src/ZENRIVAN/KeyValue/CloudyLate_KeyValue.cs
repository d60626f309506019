/*
 * A Late_KeyValue that hides string values by inserting one character at index 1 on Set_data and
 * removing it again in the decrypt step. The character is picked at random once per instance.
 */
using UnityEngine;

namespace ZENRIVAN.KeyValue
{
	public class CloudyLate_KeyValue : Late_KeyValue
	{
		string EncryptKeys = "qazwsxedcrfvtgbyhnujmiklop";

		public CloudyLate_KeyValue( string _keyString )
			: base(_keyString)
		{
			EncryptKey = EncryptKeys[Random.Range(0, EncryptKeys.Length)] + string.Empty;

			m_enCrypte = my_enCrypt;
			m_deCrypt = my_deCrypt;
		}

		string EncryptKey = string.Empty;

		public override void Set_data (object _obj)
		{
				base.Set_data (m_enCrypte(_obj));
		}

		object my_enCrypt( object _object )
		{
			string echString = (string)_object;
			// Values must be strings of at least one character, because Insert(1) throws on an
			// empty string.
			echString = echString.Insert( 1, EncryptKey );
			return echString;
		}

		object my_deCrypt( object _object )
		{
			string echString = (string)_object;
			echString = echString.Remove( 1, 1 );
			return echString;
		}
	}
}
