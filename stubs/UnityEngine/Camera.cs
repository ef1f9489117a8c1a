// Stand-in for the Unity engine (not Unity's code): Camera (Camera.main, viewport to world points, and
// a blank Render that fills the target texture with the background colour).
using System;

namespace UnityEngine
{
	/// <summary>A camera. It draws nothing: Render fills its target with the background colour.</summary>
	public class Camera : Behaviour
	{
		private const float FieldOfView = 60f;

		/// <summary>The first enabled camera of an active object tagged "MainCamera", or null.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in GameObject.SceneObjects())
				{
					if (gameObject.tag != "MainCamera" || !gameObject.activeInHierarchy)
					{
						continue;
					}
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		public bool orthographic { get; set; }

		/// <summary>Half the height of the view in world units, when orthographic.</summary>
		public float orthographicSize { get; set; } = 5f;

		/// <summary>Width over height, from the screen.</summary>
		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0.019607844f);

		public RenderTexture targetTexture { get; set; }

		/// <summary>
		/// The world point at viewport (x, y), from (0, 0) bottom left to (1, 1) top right, z world units in front
		/// of the camera. A perspective camera has the default 60 degree field of view.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographic ? orthographicSize : position.z * (float)Math.Tan(FieldOfView * 0.5f * Mathf.Deg2Rad);
			float halfWidth = halfHeight * aspect;
			Vector3 local = new Vector3((position.x * 2f - 1f) * halfWidth, (position.y * 2f - 1f) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>Fills the target texture with the background colour (nothing else is drawn).</summary>
		public void Render()
		{
			if (targetTexture != null)
			{
				targetTexture.Fill(backgroundColor);
			}
		}
	}
}
