/*
 * A list of tracks, kept one per clip name when added through Add_Data and looked up by name with
 * get_Data. to_String joins every track's text with Separator.workbook_Data, and Load_from_String
 * splits that text back and appends the tracks. Save and Load route the same text through
 * Simple_IO files.
 */
using UnityEngine;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.SSIO;
using ZENRIVAN.TrackMover;

namespace ZENRIVAN.TrackMover
{
  public class Data_SheetGrade : List<Data>
  {
    public Data_SheetGrade()
    {
    }

    public Data_SheetGrade(string serializeString)
    {
      this.Load_from_String(serializeString);
    }

    public void Add_Data(Data _data)
    {
      // Removes the first track with the same clip name before appending, so the new track
      // replaces it at the end of the list.
      this.Del_Data(_data);
      this.Add(_data);
    }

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
    /// Returns the first match, or null when no track has that name.
    /// </summary>
    public Data get_Data(string _clipName)
    {
      foreach (Data data in this)
      {
        if (data.ClipName == _clipName)
          return data;
      }
      return null;
    }

    public void Save(string _fname)
    {
      Simple_IO.Save_to_String(this.to_String() , _fname , true);
    }

    public void Load(string _fname)
    {
      this.Load_from_String(Simple_IO.Load_to_String(_fname));
    }

    public string to_String()
    {
      string serializeString = string.Empty;
      foreach (Data data in this)
      {
        if (serializeString.Length > 0)
          serializeString += Separator.workbook_Data;
        serializeString += data.to_String();
      }
      return serializeString;
    }

    /// <summary>
    /// Appends without clearing, so loading into a non-empty list keeps its tracks; null or empty
    /// text adds nothing.
    /// </summary>
    public void Load_from_String(string _serializeString)
    {
      if (string.IsNullOrEmpty(_serializeString))
        return;
      string[] entries = _serializeString.Split(new string[]
      {
        Separator.workbook_Data
      } , System.StringSplitOptions.None);
      for (int index = 0; index < entries.Length; ++index)
        this.Add(new Data(entries[index]));
    }
  }
}
