/*
 * Calls a named method on a target behaviour through SendMessage when a configured key goes down
 * or up.
 */
using UnityEngine;

public class Key_Queue__PS0000 : MonoBehaviour {

	public MonoBehaviour targetMono;
	public string targetKey = string.Empty;
	public string targetMethod = string.Empty;
	
	/// <summary>
	/// Down fires on the frame the key is pressed and Up on the frame it is released; each event
	/// sends the message once.
	/// </summary>
	public eventTypeKind eventType = eventTypeKind.Down;
	
	public enum eventTypeKind {
		Up,
		Down,
	}
	
	void Awake () {
		if ( string.IsNullOrEmpty( targetKey ) ) {
			Debug.LogError( string.Format( "{0}'s KeyQueue Components is no set taregetKey ",gameObject.name)  );
		}
			
	}
	
	void Update () {
		// With an empty key, Awake logs the error once and each frame then does nothing.
		if ( string.IsNullOrEmpty( targetKey ) ) return;
		
		switch ( eventType ) {
			case eventTypeKind.Down :
				if ( Input.GetKeyDown( targetKey ) ) {
					targetMono.SendMessage( targetMethod );
				}
				break;
			
			case eventTypeKind.Up :
				if ( Input.GetKeyUp( targetKey ) ) {
					targetMono.SendMessage( targetMethod );
				}
				break;
		}
	}
	
}
