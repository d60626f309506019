/*
 * Declares an empty class with only a parameterless constructor.
 */
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.SSIO;

namespace ZENRIVAN.TrackMover
{
  public class Data_WorkbookGrade
  {
    public Data_WorkbookGrade()
    {
    }
  }
}
