using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Supplies the resource paths for one set of clips. These are clips already on the Animation,
/// tagged with AlreadyPrefix, and then the .FBX and .anim assets found under Path.
/// </summary>
public class CA_ListSet__PS0004 : MonoBehaviour
{
	
	///<summary>캐릭터에 GameObject가 아닌 애니메이션이 붙어있는데, 이를 동적관리하기 위해 animation와 같은 이름으로 리스트업해주는 기능에서 제외되어야할 애니메이션들 입니다.</summary>
	public AnimationClip[] AlreadyAnims;
	
	///<summary>.fbx 애니메이션들의 위치입니다. **빈 문자열(empty)일 경우, .fbx 애니를 참조하지 않습니다.</summary>
	public string Path = string.Empty;
	/// <summary>
	/// Marks clips that are already on the Animation so CharacterAction skips loading them. Real
	/// resource paths must not contain this text.
	/// </summary>
	public const string AlreadyPrefix = "# Already #";
	
	///<summary>ListUp시 참여여부를 결정합니다.</summary>
	///<remarks>Listup으로 action 참조 리스트를 만들 때, 참여할 ListSet인지의 여부를 결정합니다.</remarks>
	public bool isListUp = true;
	
	
	/// <summary>
	/// Resource폴더 기준으로 변환된 System Path를 반환합니다.
	/// </summary>
	public string SystemPath
	{ get { return string.Format("{0}/{1}", ZENRIVAN.Path.resourcePath, Path) ; } }
	
	/// <summary>
	/// 리소스 폴더를 기준으로 리소스 경로 이름들을 반환 합니다.
	/// </summary>
	/// <returns>결과로 얻어진 경로들을 합친 string배열 입니다.</returns>
	public string[] get_resourcePaths()
	{
		List<string> ret = new List<string>();
		
		ret.AddRange(get_AlreadyAnims());
		ret.AddRange(_get_FBXs.EntryPoint(this));
		ret.AddRange(_get_anim.EntryPoint(this));
		
		return ret.ToArray();
	}
	
	private string[] get_AlreadyAnims()
	{
		List<string> ret = new List<string>();
		foreach(AnimationClip an   in   this.AlreadyAnims){
			// A clip named "Run" becomes "# Already #Run".
			ret.Add( string.Format("{0}{1}", AlreadyPrefix, an.name) );
		}
		return ret.ToArray();
	}
	
	private class _get_FBXs
	{
		public static string[] EntryPoint(CA_ListSet__PS0004 _listSet)
		{
			if(string.IsNullOrEmpty(_listSet.Path))
				return new string[]{};
			
			string[] ret = ZENRIVAN.Simple_IO.Get_Files(_listSet.SystemPath, "*.FBX");
			ret = Extraction_AnimFiles(ret);
			ret = Change_resourcePath(_listSet, ret);
			
			return ret;
		}
		
		//fbx 파일 중 애니메이션이 있는 파일들만 추출 합니다.
		public static string[] Extraction_AnimFiles(string[] _sources)
		{
			List<string> ret = new List<string>();
			foreach(string path in _sources)
			{
				string[] splits = path.Split(new string[]{"/"}, System.StringSplitOptions.None);
				string fileName = splits[splits.Length-1];
				// Only FBX files with "@" in the file name count as animation files.
				// CharacterAction later takes the text after the last "@" as the action name.
				if(fileName.Contains("@"))
				{
					ret.Add(path);
				}
			}
			return ret.ToArray();
		}
		
		//resource을 기준으로 경로가 바꿉니다.
		public static string[] Change_resourcePath(CA_ListSet__PS0004 _listSet, string[] _source)
		{
			List<string> ret = new List<string>();
			foreach(string fbx_path in _source)
			{
				string _changed = fbx_path.Replace(ZENRIVAN.Path.resourcePath, string.Empty);
				_changed = _changed.Substring(1, _changed.Length-5);
				ret.Add(_changed);
			}
			
			return ret.ToArray();
		}
	}
	private class _get_anim
	{
		public static string[] EntryPoint(CA_ListSet__PS0004 _listSet)
		{
			if(string.IsNullOrEmpty(_listSet.Path))
				return new string[]{};
			
			string[] ret = ZENRIVAN.Simple_IO.Get_Files(_listSet.SystemPath, "*.anim");
			
			ret = change_ResourcePath(ret);
			return ret;
		}
		
		///<summary> string 배열 중 Resource 폴더 경로까지 표시된 것을 Anim이 속한 경로만 표시되도록 변환한다.</summary>
		private static string[] change_ResourcePath(string[] Paths)
		{
			List<string> ret = new List<string>();
			
			foreach(string path	  in		Paths)
			{
				// Resources.Load takes paths relative to the Resources folder without an
				// extension. Example: "Char/Idle.anim" becomes "Char/Idle".
				string new_path = path.Replace(ZENRIVAN.Path.resourcePath + "/", string.Empty);
				new_path = new_path.Substring(0, new_path.Length - 5);	//끝 ".anim"의 문자열을 제거.
				ret.Add(new_path);
			}
			
			return ret.ToArray();
		}
	}
}
