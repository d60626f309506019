using UnityEngine;
using System;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.SSIO;

namespace ZENRIVAN.TrackMover
{
  /// <summary>
  /// One clip's recorded path. In text form it is the clip name, adjustHeight and ";"-joined keys,
  /// separated by "&gt;TrackMover&lt;".
  /// </summary>
  public class Data
  {
    private const string DataSeparator = ">TrackMover<";
    public string ClipName = string.Empty;
    public float adjustHeight;
    public List<DeltaPosition> Positions = new List<DeltaPosition>();

    public Data()
    {
    }

    public Data(string _data)
    {
      this.Load(_data);
    }

    public string get_InforString()
    {
      string str1 = string.Empty;
      foreach (DeltaPosition position in this.Positions)
      {
        if (str1.Length > 0)
          str1 += "\n";
        str1 += position.to_String();
      }
      string str2 = string.Format("ClipName : {0}\nadjustHeight : {1}\n{2}" , (object) this.ClipName , (object) this.adjustHeight , (object) str1);
      return str2;
    }

    public string to_String_del()
    {
      string _mark1 = string.Empty;
      string _mark2 = Separator.Variable_Wrapper("ClipName" , this.ClipName);
      string _mark3 = string.Empty;
      foreach (DeltaPosition position in this.Positions)
      {
        if (_mark3.Length > 0)
          _mark3 += ";";
        _mark3 += position.to_String();
      }
      string _mark4 = Separator.Variable_Wrapper("Positions" , _mark3);
      return string.Format("{1}{0}{2}" , (object) "|" , (object) _mark2 , (object) _mark4);
    }

    public string to_String()
    {
      string _mark1 = string.Empty;
      foreach (DeltaPosition position in this.Positions)
      {
        if (_mark1.Length > 0)
          _mark1 += ";";
        _mark1 += position.to_String();
      }
      return string.Format("{1}{0}{2}{0}{3}" , (object) ">TrackMover<" , (object) this.ClipName , (object) this.adjustHeight.ToString() , (object) _mark1);
    }

    /// <summary>
    /// The text needs at least three sections or indexing throws. An empty key list still adds one
    /// key parsed from an empty string.
    /// </summary>
    public void Load(string _data)
    {
      string[] strArray = _data.Split(new string[1]
      {
        ">TrackMover<"
      } , StringSplitOptions.None);
      this.ClipName = strArray[0];
      // An unreadable height becomes 0.
      float.TryParse(strArray[1] , out this.adjustHeight);
      string _data1 = strArray[2];
      string[] strArray1 = _data1.Split(new string[1]
      {
        ";"
      } , StringSplitOptions.None);
      this.Positions = new List<DeltaPosition>();
      foreach (string _data2 in strArray1)
        this.Positions.Add(new DeltaPosition(_data2));
    }
  }
}
