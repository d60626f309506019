/*
 * One timed point on a track, read from and written as text holding a wrapped Position field and a
 * wrapped time field joined by Separator.Variable.
 */
using UnityEngine;
using ZENRIVAN.SSIO;

namespace ZENRIVAN.TrackMover
{
  public class DeltaPosition
  {
    public Vector3 Position = Vector3.zero;
    public float time;

    public DeltaPosition(string _Data)
    {
      this.Load(_Data);
    }

    public DeltaPosition(float _time , Vector3 _position)
    {
      this.Position = new Vector3(_position.x , _position.y , _position.z);
      this.time = _time;
    }

    public void Load(string _Data)
    {
      this.Position = Separator.to_Vector3(Separator.Variable_unWrapper(_Data , "Position"));
      // A missing or bad time parses as 0.
      float.TryParse(Separator.Variable_unWrapper(_Data , "time") , out this.time);
    }

    public string to_String()
    {
      string positionField = Separator.Variable_Wrapper("Position" , Separator.vector3_Wrapper(this.Position));
      string timeField = Separator.Variable_Wrapper("time" , this.time.ToString());
      return string.Format("{1}{0}{2}" , Separator.Variable , positionField , timeField);
    }
  }
}
