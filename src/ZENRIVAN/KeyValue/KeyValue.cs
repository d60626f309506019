using System;
using System.Collections.Generic;

namespace ZENRIVAN.KeyValue
{
	/// <summary>
	/// Holds the raw values stored under one key. Set_data in each subclass decides whether a new
	/// value is appended or replaces the stored one.
	/// </summary>
	public abstract class KeyValue
	{
		public del_enCrypt m_enCrypte;
		public delegate object del_enCrypt(object _object);
		public del_deCrypt m_deCrypt;
		public delegate object del_deCrypt(object _object);
		
		public int key = -1;
		public string keyString = string.Empty;
		
		///<summary> 
		///<para>추상 함수 입니다.</para> 
		///<para>KeyValue는 기본적으로 공개 데이터가 아닙니다.</para>
		///<para>그래서 이 함수는 .ini 파일 등으로 공개 데이터의 읽을 때, 해당 데이터의 KeyValue를 자동으로 선택해주면서 그 KeyValue에게 데이터를 넣어주는 함수 입니다.</para>
		///<para>실제 KeyValue는 이 추상 함수를 상속받아 각자에게 맞게끔 구현 됩니다.</para>
		///</summary>
		/// <param name="_obj">KeyValue에 넣어 줄 데이터 입니다.</param>
		public abstract void Set_data(object _obj);
		
		public List<object> Values = new List<object>();
		
		protected KeyValue()
		{ }
		
		/// <summary> _data의 메모리 값과 동등 비교해, 값이 같은 데이터를 찾습니다. </summary>
		/// <param name="_data">비교할 데이터 입니다.</param>
		/// <param name="_isRef">_data의 동등 데이터를 찾았을 때, 삭제가 발생하도록 할지 true/false 입니다.</param>
		public bool SearchData<T>(T _data, bool _isRef)
		{
			// A string argument takes the string path, which compares against decrypted text. Any
			// other argument is compared with Equals against the stored objects as they are.
			string _data_string = _data as string;
			if(_data_string != null)
			{
				return SearchData_string(_data_string, _isRef);
			}
			return SearchData_object(_data, _isRef);
		}
		/// <summary> SearchData에서 객체가 아닌, string으로 호출된 경우 이 함수가 호출 됩니다. </summary>
		public bool SearchData_string(string _data, bool _isRef)
		{
			if(Values == null || Values.Count == 0)
				return false;
			
			List<string> _dataList = new List<string>();
			// Every stored value is cast to string, so this path needs Values to hold strings
			// only.
			foreach(string  data   in  Values)
			{
				_dataList.Add(data);
			}
			if(m_deCrypt != null)
			{
				for(int i = 0; i < _dataList.Count; i++)
				{
					_dataList[i] = (string)m_deCrypt(_dataList[i]);
				}
			}
			
			// The scan runs from the end, so the last match is the one found and, when _isRef is
			// false, removed. The index also fits Values, because _dataList keeps the same order
			// and count.
			for(int i = _dataList.Count-1 ; i >-1; --i)
			{
				if(_data == _dataList[i])
				{
					if(!_isRef) Values.RemoveAt(i);
					return true;
				}
			}
			return false;
		}
		/// <summary> SearchData에서 string이 아닌, 객체로 호출된 경우 이 함수가 호출 됩니다. </summary>
		public bool SearchData_object(object _data, bool _isRef)
		{
			if(Values == null || Values.Count == 0)
				return false;
			
			for(int i = Values.Count-1 ; i >-1; --i)
			{
				if(_data.Equals(Values[i]))
				{
					if(!_isRef) Values.RemoveAt(i);
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns decrypted copies and leaves Values untouched. get_data does the same and then
		/// clears.
		/// </summary>
		public T[] ref_data<T>()
		{
			List<T> values_T = new List<T>();
			foreach(object data in Values)
			{
				values_T.Add((T)data);
			}
			if(m_deCrypt != null)
			{
				for(int i = 0; i < Values.Count; i++)
				{
					values_T[i] = (T)m_deCrypt(values_T[i]);
				}
			}
			return values_T.ToArray();
		}
		/// <summary> 해당 객체가 내부적으로 가지고 있는 '얘기하고 싶은 데이터' 를 반환합니다. </summary>
		/// <remarks>
		/// 다른 객체로부터 듣고 싶은 얘기가 있을 수 있고, 반대로 하고 싶은 얘기가 있을 수 있는데, 이 함수는 객체 자신이 '하고 싶은 얘기' 들을 객체 외부에 전해주는 함수 입니다.
		/// </remarks>
		public T[] get_data<T>()
		{
			List<T> ret = new List<T>();
			foreach(object value in Values)
			{
				ret.Add( (T)value );
			}
			if(m_deCrypt != null)
			{
				for(int i = 0; i < Values.Count; i++)
				{
					ret[i] = (T)m_deCrypt(ret[i]);
				}
			}
			
			// Clearing happens after the copy is built, so the returned array still holds every
			// value and the object is empty afterwards.
			ClearData();
			return ret.ToArray();
		}
		
		/// <summary>
		/// Never returns an empty array. With no values, the result is a single element holding
		/// _null.
		/// </summary>
		public T[] safe_ref_data<T>(T _null)
		{
			List<T> rets = new List<T>( ref_data<T>() );
			if(rets.Count == 0)
			{
				rets.Add(_null);
			}
			return rets.ToArray();
		}
		
		public T[] safe_get_data<T>(T _null)
		{
			List<T> rets = new List<T>( get_data<T>() );
			if(rets.Count == 0)
			{
				rets.Add(_null);
			}
			return rets.ToArray();
		}
		
		/// <summary> 해당 객체 내의 전송할 데이터를 지웁니다. </summary>
		public void ClearData()
		{
			// Assigns a new list instead of clearing the old one, so any earlier reference to the
			// old Values list keeps its contents.
			Values = new List<object>();
		}
	}
}
