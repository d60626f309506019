using UnityEngine;


/// <summary>
/// Applies ambient light, background, skybox and camera light color.
/// </summary>
public class CameraSetter__PS0025 : MonoBehaviour {

	// Description.
	public string Description = string.Empty;

	// 실행 될 플랫폼을 결정해주세요. (적용 되지 않으면 기본 설정에 의해 실행됩니다.)
	public bool isEditor = true;
	public bool isAndroid = true;
	public bool isIPhone = true;
	public bool isWebplayer = true;


	// 렌더링 직간접광.
	public Color AmbiendLight = new Color(1.0f,1.0f,1.0f);
	public Color DirectLightColor = new Color(1.0f,1.0f,1.0f);

	// 카메라 배경.
	public Material skyBox = null;
	public Color cameraBackGroundColor = new Color(0,0,0);

	void Awake () {
		// Only isAndroid is checked; the other platform flags are not read here.
		if(isAndroid)
		{
			Setting();
			return;
		}
	}

	void Setting () {

		RenderSettings.ambientLight = AmbiendLight;
		// Needs a camera tagged MainCamera, or Camera.main is null and this throws.
		Camera.main.backgroundColor = cameraBackGroundColor;

		// Skybox 설정.
		if(skyBox != null)
		{
			RenderSettings.skybox = skyBox;
		}

		// 자식 객체 중 디렉션 라이트가 존재하는지 탐색.
		Light TempDirectLight = Camera.main.GetComponentInChildren <Light>();
		
		// 존재한다면.
		if(TempDirectLight != null)
		{	// 디렉션 라이트 색 변경.
			TempDirectLight.color = DirectLightColor;
		}

	}
	
}
