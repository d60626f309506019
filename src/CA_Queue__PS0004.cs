/*
 * Holds one preset of clip name, speed, cut range and wrap mode, and plays it on _CA whenever
 * PlayAnim is called.
 */
using UnityEngine;

public class CA_Queue__PS0004 : MonoBehaviour {
  public CharacterAction__PS0004 _CA;
  public string SourceClipName = string.Empty;
  public float Speed = 1;
  public float StartCut = 0;
  public float EndCut = -1;
  public WrapMode wrapMode;
  
  
  
  public void PlayAnim() {
    _CA.PlayAction( SourceClipName, Speed, StartCut, EndCut, wrapMode );
  }
}
