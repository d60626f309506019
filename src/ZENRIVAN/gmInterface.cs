/*
 * Looks up shared method objects by string key through the Global_Value store. Manager<T> prefixes
 * a key, registers an object under it, and resolves and caches it on first Method access. gMethod
 * builds one dictionary from the GlobalMethods config, turning each type-name value into a new
 * instance, and serves those instances by key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZENRIVAN
{
	namespace GlobalMethod
	{
		public class Manager<T>
		{
			public const string Prefix_String = "$%^ GlobalMethod # ";
			
			///<summary> 해당 Method를 검색하는 Key 입니다. </summary>
		public readonly string Key = string.Empty;
			
			///<summary> Holder </summary>
		private System.Object h_Method;
			public T Method{ get
				{
					// A failed lookup leaves h_Method null, so the search repeats on every access
					// until the key exists; a found object is cached.
					if(this.h_Method == null)
					{
						get_Method(Key, out h_Method);
					}
					return (T)h_Method;
				} }
			
			//general Module.
			public delegate object Standard(object _Param);
			
			public Manager(string _Key)
			{
				this.Key = _Key;
			}
			
			//Method regist Tools.
			public static void Reg_Method(string _key, bool _isSceneOnly, System.Object _Method)
			{
				new Global_Value<object>(_isSceneOnly, ZENRIVAN.GlobalMethod.Manager<T>.get_MethodKey(_key), _Method);
			}
			public static bool get_Method(string _key, out System.Object _method)
			{
				_method = null;
				string gVkey = ZENRIVAN.GlobalMethod.Manager<T>.get_MethodKey(_key);
				
				//검색.
				int data_index = -1;
				// The linear scan only confirms that the prefixed key exists; the value is then
				// read through a new Global_Value handle on that key.
				for(int i = 0; i < Global_Value_Manager.Datas.Count; i++)
				{
					if( Global_Value_Manager.Datas[i].getKey() == gVkey )
					{
						data_index = i;
						break;
					}
				}
				if(data_index == -1)	return false;
				
				Global_Value<object> gV_method = new Global_Value<object>(gVkey, false);
				_method = gV_method.Data;
				return true;
			}
			public static string get_MethodKey(string _key)
			{
				// For example, key Jump gives "$%^ GlobalMethod #  | Jump", with two spaces
				// because the prefix already ends in one.
				return string.Format("{0} | {1}", Prefix_String, _key);
			}
		}
		
		/// <summary> A method object that the "GlobalMethods" config names by its type. </summary>
		public interface gmInterface
		{
		}
		
		public class gMethod : gmInterface
		{
			private const string globalKey = "%^& GlobalMethod %^&";
			private const string configName = "GlobalMethods";
			
			private static Dictionary<string,object> _gm = null;
			public gMethod()
			{}
			
			private static Dictionary<string,object> gm
			{
				get{
					if(_gm == null)
					{	reg();	}
					
					return _gm;
				}
			}
			
			/// <summary> 필요한 순간에 초기화 실행. </summary>
			public static void reg()
			{
				Global_Value<Dictionary<string,object>> gv = new Global_Value<Dictionary<string,object>>(globalKey, false, createValue);
			
				_gm = gv.Data;
			}
			
			/// <summary> 경로의 Config를 Load하여 GlobalMethod에게 넘김. </summary>
			private static object createValue(out bool isStop)
			{
				isStop = false;
				
				Dictionary<string,object> rets = Config.get_Data(configName);
				
				//Key-List 뽑아오기.
				List<string> keys = new List<string>();
				// Keys are copied first because assigning rets[key] while enumerating rets.Keys
				// can invalidate that enumeration.
				foreach(string key   in   rets.Keys){   keys.Add(key);  }
				
				//Value들은 Type값 문자열로 변환되어 있기 때문에 다시 Instance로 변환.
				System.Reflection.Assembly _as = System.Reflection.Assembly.Load("Assembly-CSharp");
				foreach(string key    in    keys){
					// Each value is a type name resolved in Assembly-CSharp; an unknown name gives
					// a null type and CreateInstance throws, and each type needs a public
					// parameterless constructor.
					Type _type = _as.GetType((string)rets[key]);
					rets[key] = Activator.CreateInstance(_type);
				}
				
				return rets;
			}
			
			public static gmInterface get(string _key)
			{
				// An unknown key throws KeyNotFoundException, and an instance that does not
				// implement gmInterface throws InvalidCastException.
				return (gmInterface)gm[_key];
			}
			
			public static string get_ListString()
			{
				Dictionary<string,object> WholeGM = gm;
				
				List<string> _keys = new List<string>();
				foreach(string key	in   WholeGM.Keys)
				{
					_keys.Add(key);
				}
				
				string ret = string.Empty;
				foreach(string key    in    _keys )
				{
					gmInterface data = (gmInterface)WholeGM[key];
					if(ret.Length != 0)
					{	ret += "\n";	}
					// Builds lines like "key : Full.Type.Name" joined by newlines, then prefixes a
					// header and a blank line.
					ret += string.Format("{0} : {1}", key, data.GetType().ToString());
				}
				ret = "Global Values :\n\n" + ret;
				return ret;
			}
		}
	}
}
