/*
 * One recorded track: the clip it belongs to, a target height, and a list of timed positions.
 * to_String writes three sections joined by DataSeparator, with the positions joined by
 * Separator.Array, and Load reads that same layout back. get_InforString gives a readable
 * multi-line form.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.SSIO;

namespace ZENRIVAN.TrackMover
{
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
      string positionsText = string.Empty;
      foreach (DeltaPosition position in this.Positions)
      {
        if (positionsText.Length > 0)
          positionsText += "\n";
        positionsText += position.to_String();
      }
      return string.Format("ClipName : {0}\nadjustHeight : {1}\n{2}" , this.ClipName , this.adjustHeight , positionsText);
    }

    /// <summary>
    /// Writes the clip name and positions as wrapped named fields; the height is left out, and Load
    /// does not read this layout.
    /// </summary>
    public string to_String_del()
    {
      string clipNameField = Separator.Variable_Wrapper("ClipName" , this.ClipName);
      string positionsText = string.Empty;
      foreach (DeltaPosition position in this.Positions)
      {
        if (positionsText.Length > 0)
          positionsText += Separator.Array;
        positionsText += position.to_String();
      }
      string positionsField = Separator.Variable_Wrapper("Positions" , positionsText);
      return string.Format("{1}{0}{2}" , Separator.Variable , clipNameField , positionsField);
    }

    public string to_String()
    {
      string positionsText = string.Empty;
      foreach (DeltaPosition position in this.Positions)
      {
        if (positionsText.Length > 0)
          positionsText += Separator.Array;
        positionsText += position.to_String();
      }
      // Example: clip Run with height 0.5 and two positions gives Run, the separator, 0.5, the
      // separator, then both positions joined by Separator.Array.
      return string.Format("{1}{0}{2}{0}{3}" , DataSeparator , this.ClipName , this.adjustHeight.ToString() , positionsText);
    }

    /// <summary>
    /// Expects at least three sections, since fewer make an index read throw, and a bad height
    /// parses as 0. Every Array-separated part, even an empty one, becomes a DeltaPosition, so the
    /// list is never empty.
    /// </summary>
    public void Load(string _data)
    {
      string[] sections = _data.Split(new string[]
      {
        DataSeparator
      } , StringSplitOptions.None);
      this.ClipName = sections[0];
      float.TryParse(sections[1] , out this.adjustHeight);
      string[] positionTexts = sections[2].Split(new string[]
      {
        Separator.Array
      } , StringSplitOptions.None);
      this.Positions = new List<DeltaPosition>();
      foreach (string positionText in positionTexts)
        this.Positions.Add(new DeltaPosition(positionText));
    }
  }
}
