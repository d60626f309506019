/*
 * Base for field types that parse a sheet string into a value and give it back as a string, plus a
 * check for whether a type derives from it.
 */
using System;



	public abstract class CustomField {
		public const string Self_CreateMethodName = "Self_Create";

		/// <param name="_Data">[set@caller]시트에서 얻어온 데이터</> </param>
		public abstract void Parse ( string _Data );

		/// <returns>[set@self]파싱한 값을 문자열로 : 읽기전용</>  _ListEnd array single_Data</returns>
		public abstract new string ToString ();





		public static bool isCustomField ( Type _type ) {
			if ( _type == null ) return false;

			// Walks up to the ancestor just below System.Object and compares it to CustomField.
			// Direct or deeper subclasses pass, while CustomField itself, object, or a null type
			// return false.
			Type baseType = _type.BaseType;

			while ( baseType != null && baseType.BaseType != null && baseType.BaseType != typeof(System.Object) )
				baseType = baseType.BaseType;

			if ( baseType == typeof(CustomField) ) return true;

			return false;

		}



	}
