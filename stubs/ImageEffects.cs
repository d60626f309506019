// Stand-in for Unity 4 Standard Assets' image effects base and helper. Not Unity's: no shader runs;
// what an effect hands to the renderer (its material and values) is kept in Graphics.handed.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material m_Material;

	protected Material material
	{
		get
		{
			if (m_Material == null) m_Material = new Material { name = GetType().Name };
			return m_Material;
		}
	}
}

public class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		Graphics.Blit(source, destination, material);
		Graphics.Hand(string.Format("{0}: angle {1}, center {2}, radius {3}", material.name, angle, center, radius));
	}
}
