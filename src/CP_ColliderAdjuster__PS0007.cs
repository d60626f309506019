/*
 * Keeps this object's collider center height in step with the height offset that the linked
 * TrackMoverPlayer__PS0007 reports. Awake finds which of three collider kinds is attached, records
 * its starting center.y and binds the matching setter to the Collider_set_Height delegate.
 * LateUpdate then calls that delegate each frame. The new center.y is the recorded start height
 * plus TPoseTargetHeight minus adjustHeight, and x and z are kept.
 */
using UnityEngine;
/*
TrackMoverPlayer__PS0007 과 같이 사용
TMPlayer에 TrackMoverPlayer__PS0007 컴포넌트가 붙은 오브젝트 지정 필요.
*/
public class CP_ColliderAdjuster__PS0007 : MonoBehaviour
{   
	public TrackMoverPlayer__PS0007 TMPlayer;
	private float InitHeight;
	private CapsuleCollider cCollider;
	private SphereCollider sCollider;
	private BoxCollider bCollider;
	public delegate void Del_Collider_set_Height();
	public Del_Collider_set_Height Collider_set_Height;
	
	/// <summary>
	/// Offset added to the start height. For example, TPoseTargetHeight 1.8 and adjustHeight 1.5
	/// give 0.3, so a start center.y of 1.0 becomes 1.3.
	/// </summary>
	private float Deffrence_Height { get { return TMPlayer.TPoseTargetHeight - TMPlayer.adjustHeight; } }
	public void Awake()
	{ Check_MyCollider(); }
	
	private void Check_Required()
	{
		if(TMPlayer == null) { Debug.LogError(string.Format("{0} 속 CP_ColliderAdjuster__PS0007 컴포넌트에 TMPlayer 값을 설정하지 않았습니다.", name)); }
		
	}
	
	private void Check_MyCollider()
	{
		// Kinds are tried in the order box, capsule, sphere; the first match binds its setter,
		// records its height and returns.
		bCollider = collider as BoxCollider;
		if(bCollider != null) { Collider_set_Height = set_BoxCollider_Height; research_BoxCollider_Height(); return; }
		
		cCollider = collider as CapsuleCollider;
		if(cCollider != null) { Collider_set_Height = set_CapsuleCollider_Height; research_CapsuleCollider_Height(); return; }
		
		sCollider = collider as SphereCollider;
		if(sCollider != null) { Collider_set_Height = set_SphereCollider_Height; research_SphereCollider_Height(); return; }
		
		Debug.LogError(string.Format("{0} 속 컬라이더가 없거나 지원하는 컬라이더가 아닙니다.\n지원하는 컬라이더 : BoxCollider, CapsuleCollider, SphereCollider", name));
		
	}
	
	private void LateUpdate()
	{ Collider_set_Height(); }
	
	private void research_BoxCollider_Height()
	{ InitHeight = bCollider.center.y; }
		
	private void research_CapsuleCollider_Height()
	{ InitHeight = cCollider.center.y; }
		
	private void research_SphereCollider_Height()
	{ InitHeight = sCollider.center.y; }
	
	private void set_BoxCollider_Height()
	{ bCollider.center = new Vector3(bCollider.center.x, InitHeight + Deffrence_Height, bCollider.center.z); }
	
	private void set_CapsuleCollider_Height()
	{ cCollider.center = new Vector3(cCollider.center.x, InitHeight + Deffrence_Height, cCollider.center.z); }
	
	private void set_SphereCollider_Height()
	{ sCollider.center = new Vector3(sCollider.center.x, InitHeight + Deffrence_Height, sCollider.center.z); }
	
}
