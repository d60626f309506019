/*
 * Passes angle, center and radius unchanged to ImageEffects.RenderDistortion for each rendered
 * frame, in edit mode as well. The default radius is 0.3 on each axis.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Displacement/Twirl")]
[ExecuteInEditMode]
public class TwirlEffect : ImageEffectBase
{
	public Vector2 radius = new Vector2(0.3f, 0.3f);

	public float angle = 50f;

	public Vector2 center = new Vector2(0.5f, 0.5f);

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
	}
}
