// Stand-in for the Unity engine: the immediate-mode GUI, recorded for the host to read, and a
// camera looking straight down.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		/// <summary>What was drawn, in order: kind (Label, DrawTexture, Button), rect, and text or texture name.</summary>
		public static List<(string tipo, Rect rect, string texto)> dibujos = new List<(string, Rect, string)>();
		public static Matrix4x4 matrix;
		public static Color color = new Color(1, 1, 1, 1);

		public static void Label(Rect r, string texto, GUIStyle estilo) { dibujos.Add(("Label", r, texto)); }

		public static void DrawTexture(Rect r, Texture imagen) { dibujos.Add(("DrawTexture", r, imagen?.name)); }

		/// <summary>True when a touch ends inside the rect this frame.</summary>
		public static bool Button(Rect r, Texture imagen, GUIStyle estilo)
		{
			dibujos.Add(("Button", r, imagen?.name));
			return Input.toques.Any(t => t.phase == TouchPhase.Ended && r.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		/// <summary>Pixels per world unit at that depth below the camera.</summary>
		float Escala(float profundidad) { return Screen.height / 2f / (profundidad * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2)); }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float e = Escala(c.y - p.y);
			return new Vector3(Screen.width / 2f + (p.x - c.x) * e, Screen.height / 2f + (p.z - c.z) * e, c.y - p.y);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			float e = Escala(s.z);
			return new Vector3(c.x + (s.x - Screen.width / 2f) / e, c.y - s.z, c.z + (s.y - Screen.height / 2f) / e);
		}
	}
}
