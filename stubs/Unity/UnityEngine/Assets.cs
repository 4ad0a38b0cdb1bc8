// Stand-in for UnityEngine's art and view types (Texture, Texture2D, Sprite, Material, Camera, RectTransformUtility): blank placeholders, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// The blank art a graphic shows when it is given none.
		internal static readonly Texture2D Blank = new Texture2D(1, 1);
	}

	public sealed class Sprite : Object
	{
		public Rect rect { get; private set; }
		public Texture2D texture { get; private set; }
		public Vector2 pivot { get; private set; }

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
	}

	public class Material : Object
	{
		internal Material() { }
		public Material(Material source) { mainTexture = source.mainTexture; }

		public Texture mainTexture { get; set; }
	}

	// The view draws nothing: a world position is taken as its own screen position.
	public sealed class Camera : Behaviour
	{
		// The first camera tagged MainCamera; the scene's main camera is made on first use when there is none.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineLoop.AllGameObjects())
					if (go.CompareTag("MainCamera") && go.activeInHierarchy && go.GetComponent<Camera>() is Camera cam && cam.enabled) return cam;
				var main = new GameObject("Main Camera") { tag = "MainCamera" };
				return main.AddComponent<Camera>();
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position) => position;
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(screenPoint);
			return true;
		}
	}
}
