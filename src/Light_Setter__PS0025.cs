/*
 * On Awake, applies per-platform light handling chosen by Setted_Platform if a Light is attached.
 * Only the Android path acts, removing the light when DestoryLight is set.
 */
using UnityEngine;

public class Light_Setter__PS0025 : MonoBehaviour {
	public enum kind_Platform { Android, iOS }
	public bool DestoryLight = false;
	public kind_Platform Setted_Platform;



	void Awake () {
		Platform_Entry();
	}


	void check_Required () {



	}


	void Platform_Entry () {
		// The legacy light shortcut gives the attached Light component; without one, nothing
		// happens.
		if ( this.light == null ) return;

		switch ( Setted_Platform ) {

			case kind_Platform.Android :
				Platform_Android();
				break;
			
			case kind_Platform.iOS :
				Platform_iOS();
				break;
		
		
		}
	
	}
	void Platform_Android () {

		Set_Light();

	}

	void Platform_iOS () {

	}



	void Set_Light () {
		// 라이트 설정.
		if ( DestoryLight ) {
			Destroy( this.light );
			return;
		}

	}



}
