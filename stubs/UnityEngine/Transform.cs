// Stand-in for Unity's Transform: a parent and children, positions as offsets from the parent, angles in
// degrees; only the world angles turn directions (Translate, TransformDirection), not child positions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localEulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles {
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
		}

		public Transform Find (string name)
		{
			return children.Find (c => c.name == name);
		}

		public void Translate (float x, float y, float z)
		{
			position = position + TransformDirection (new Vector3 (x, y, z));
		}

		public void Rotate (float x, float y, float z)
		{
			localEulerAngles = localEulerAngles + new Vector3 (x, y, z);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			// Unity turns about Z first, then X, then Y.
			Vector3 a = eulerAngles, d = direction;
			Turn (ref d.x, ref d.y, a.z);
			Turn (ref d.y, ref d.z, a.x);
			Turn (ref d.z, ref d.x, a.y);
			return d;
		}

		private static void Turn (ref float from, ref float to, float degrees)
		{
			double r = degrees * Math.PI / 180;
			float f = from, t = to;
			from = (float)(f * Math.Cos (r) - t * Math.Sin (r));
			to = (float)(f * Math.Sin (r) + t * Math.Cos (r));
		}
	}
}
