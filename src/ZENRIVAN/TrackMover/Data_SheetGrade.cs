using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.SSIO;
using ZENRIVAN.TrackMover;

namespace ZENRIVAN.TrackMover
{
  /// <summary>
  /// A list of clip paths keyed by ClipName. In text form, entries are joined by "[d]".
  /// </summary>
  public class Data_SheetGrade : List<Data>
  {
    public Data_SheetGrade()
    {
    }

    public Data_SheetGrade(string serializeString)
    {
      this.Load_from_String(serializeString);
    }

    /// <summary>
    /// Replaces any entry with the same ClipName, so names stay unique when added this way.
    /// </summary>
    public void Add_Data(Data _data)
    {
      this.Del_Data(_data);
      this.Add(_data);
    }

    /// <summary>
    /// Only the first match is removed.
    /// </summary>
    public void Del_Data(Data _data)
    {
      for (int index = 0; index < this.Count; ++index)
      {
        Data data = this[index];
        if (data.ClipName == _data.ClipName)
        {
          this.RemoveAt(index);
          return;
        }
      }
    }

    /// <summary>
    /// Returns the first match, or null when the name is absent.
    /// </summary>
    public Data get_Data(string _clipName)
    {
      foreach (Data data in this)
      {
        if (data.ClipName == _clipName)
          return data;
      }
      return (Data) null;
    }

    public void Save(string _fname)
    {
      string _String = this.to_String();
      Simple_IO.Save_to_String(_String , _fname , true);
    }

    public void Load(string _fname)
    {
      string _String = Simple_IO.Load_to_String(_fname);
      this.Load_from_String(_String);
    }

    public string to_String()
    {
      string str = string.Empty;
      foreach (Data data in this)
      {
        if (str.Length > 0)
          str += "[d]";
        str += data.to_String();
      }
      return str;
    }

    /// <summary>
    /// Entries are appended and nothing is cleared, so loading twice duplicates entries.
    /// Load_from_String does not check names for duplicates.
    /// </summary>
    public void Load_from_String(string _serializeString)
    {
      if (string.IsNullOrEmpty(_serializeString))
        return;
      string[] strArray = _serializeString.Split(new string[1]
      {
        "[d]"
      } , System.StringSplitOptions.None);
      for (int index = 0; index < strArray.Length; ++index)
      {
        Data tmpData = new Data(strArray[index]);
        this.Add(tmpData);
      }
    }
  }
}
