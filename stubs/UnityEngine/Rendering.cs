// Stand-in for Unity 4's rendering side: cameras, lights, materials, textures, Graphics.Blit.
// Not Unity and no renderer: these hold state only; what an image effect hands over (its material and
// values) is kept in Graphics.handed for the host to print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class RenderTexture : Texture { }
	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
		public static Material skybox;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f);
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		/// <summary> The viewport, as fractions of the screen. </summary>
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary> The first enabled camera tagged MainCamera. </summary>
		public static Camera main
		{
			get { return Host.objects.Where(g => g && g.tag == "MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled); }
		}

		/// <summary> Screen pixels (origin bottom left) and depth, by a plain projection through the camera's viewport. </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float halfH = orthographic ? orthographicSize : Math.Max(local.z, 1e-5f) * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float halfW = halfH * w / h;
			return new Vector3(rect.x * Screen.width + (local.x / halfW + 1) * w / 2, rect.y * Screen.height + (local.y / halfH + 1) * h / 2, local.z);
		}

		/// <summary> After the frame: each enabled camera's image effects get OnRenderImage, chained source to destination. </summary>
		internal static void RenderAll()
		{
			foreach (Camera cam in Host.objects.Where(g => g).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToList())
			{
				RenderTexture source = new RenderTexture { name = cam.name + " frame" };
				foreach (Component c in cam.gameObject.components.ToArray())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m == null || m.destroyed || !m.enabled || !m.awoken) continue;
					RenderTexture dest = new RenderTexture { name = cam.name + " " + m.GetType().Name };
					if (Host.Invoke(m, "OnRenderImage", new object[] { source, dest })) source = dest;
				}
			}
		}
	}

	public static class Graphics
	{
		/// <summary> What the effects handed to the renderer in the last frames, newest last. </summary>
		public static readonly List<string> handed = new List<string>();
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			Hand(string.Format("Blit {0} -> {1} through {2}", source == null ? "null" : source.name, dest == null ? "screen" : dest.name, mat == null ? "no material" : mat.name));
		}
		internal static void Hand(string what) { handed.Add(what); if (handed.Count > 100) handed.RemoveAt(0); }
	}
}
