// Stand-in for UnityEngine's Camera: holds its settings and projects world points to screen pixels (perspective, 60° field of view); draws nothing.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float k_FieldOfView = 60f;

		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The first enabled camera of an active object tagged MainCamera, else the first enabled one.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera cam = (Camera)o;
					if (!cam.enabled || !cam.gameObject.activeInHierarchy)
						continue;
					if (cam.tag == "MainCamera")
						return cam;
					if (first == null)
						first = cam;
				}
				return first;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float pixelX = rect.x * Screen.width, pixelY = rect.y * Screen.height;
			float pixelW = rect.width * Screen.width, pixelH = rect.height * Screen.height;
			float tanHalf = (float)Math.Tan(k_FieldOfView * Mathf.Deg2Rad * 0.5f);
			float ndcX = p.x / (p.z * tanHalf * (pixelW / pixelH));
			float ndcY = p.y / (p.z * tanHalf);
			return new Vector3(pixelX + (ndcX + 1f) * 0.5f * pixelW, pixelY + (ndcY + 1f) * 0.5f * pixelH, p.z);
		}
	}
}
