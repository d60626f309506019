// Stand-in for Unity 4's UnityEngine.Transform: local values, world values through the parent chain.
// Not Unity: a plain replacement written from what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Local values are stored, and world position, rotation and scale are derived on each read by
	/// walking up the parent chain. Scale is multiplied axis by axis, where Unity's matrices can
	/// skew under rotated, unevenly scaled parents.
	/// </summary>
	public class Transform : Component
	{
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary> Setting the parent keeps the world position, rotation and (as far as it can) scale. </summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParentKeepLocal(value);
				position = p;
				rotation = r;
				Vector3 ps = m_parent == null ? Vector3.one : m_parent.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		internal void SetParentKeepLocal(Transform value)
		{
			if (m_parent != null) m_parent.children.Remove(this);
			m_parent = value;
			if (value != null) value.children.Add(this);
		}
		internal void SetLocal(Transform from)
		{
			localPosition = from.localPosition; localRotation = from.localRotation; localScale = from.localScale;
		}

		public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }
		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
