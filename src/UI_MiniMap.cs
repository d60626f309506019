/*
 * Drives a top-down minimap camera. Start sets its angle and viewport. Each LateUpdate takes the
 * first entry of the hero list if no hero is held yet, then keeps the camera above that hero at
 * CameraHeight.
 */
using UnityEngine;
using ZENRIVAN;
public class UI_MiniMap : MonoBehaviour
{
	public string HeroNameList = "HeroCharacters";
	
	public float CameraHeight = 12f;
    public Vector3 CameraAngle = new Vector3(90,0,0);

	//--for Camera Rect
	public float rect_Left_px= 180;
	public float rect_Top_px= 70;
	public float rect_Width_px= 100;
	public float rect_Height_px = 60;
	[SerializeField]
	GameObject ref_HeroCharacter;

	//지정위치가 좌하단으로 하기때문에.. 측정이 필요하다..
	[SerializeField]
	float rect_Left__forLeftStart;
	[SerializeField]
	float rect_Top__forBottomStart;

	void Start()
	{
        transform.eulerAngles = new Vector3(CameraAngle.x, CameraAngle.y, CameraAngle.z);

		Set_Rect();
	}
	void Set_Rect()
	{
		// Pixel offsets are measured from the right and top edges and turned into viewport
		// fractions. On an 800x600 screen the defaults give x 620/800, y 530/600, width 100/800
		// and height 60/600.
		rect_Left__forLeftStart = Screen.width - rect_Left_px;
		rect_Top__forBottomStart = Screen.height - rect_Top_px;

		camera.rect = new Rect( rect_Left__forLeftStart/Screen.width,
		                       rect_Top__forBottomStart/Screen.height,
		                       rect_Width_px/Screen.width,
		                       rect_Height_px/Screen.height);
	}

	void LateUpdate()
	{
		FindHero();
		FollowHero();
	}

	void FindHero()
	{
		if(ref_HeroCharacter == null)
		{
			NamedList__PS0016 ref_Heroes= NamedList__PS0016.AddList(HeroNameList);
			var ref_infors = ref_Heroes.get_InforList();
			if(ref_infors.Count == 0)
				return;
			ref_HeroCharacter = ref_infors[0].Key;	
		}
	}

	void FollowHero()
	{
		if(ref_HeroCharacter == null)
			return;
		
		// Only x and z follow the hero; the height stays fixed, so the view scale does not change.
		transform.position = new Vector3(ref_HeroCharacter.transform.position.x,
		                                 CameraHeight,
		                                 ref_HeroCharacter.transform.position.z);

	}


}
