// Stand-in for the Unity engine: the device (touches, keys, tilt, screen, clock), the saved
// preferences and the scene requests, all of which answer what the host sets.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		/// <summary>The touches of this frame, in the order their fingers went down.</summary>
		public static List<Touch> toques = new List<Touch>();
		/// <summary>The keys held this frame.</summary>
		public static HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		public static int touchCount { get { return toques.Count; } }

		public static Touch GetTouch(int i) { return toques[i]; }

		public static bool GetKey(KeyCode k) { return teclas.Contains(k); }
	}

	public static class Screen
	{
		public static int width = 768;
		public static int height = 1024;
		public static float dpi = 132;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Application
	{
		/// <summary>The scene last asked for; the host loads it at the end of the frame.</summary>
		public static string nivelPedido;

		public static void LoadLevel(string nombre) { nivelPedido = nombre; }
	}

	/// <summary>Kept in memory; Save writes them to the text file at ruta, read back at first use.</summary>
	public static class PlayerPrefs
	{
		public static string ruta;
		static Dictionary<string, object> valores;

		static Dictionary<string, object> Valores
		{
			get
			{
				if (valores == null)
				{
					valores = new Dictionary<string, object>();
					if (ruta != null && File.Exists(ruta))
						foreach (string[] l in File.ReadAllLines(ruta).Select(l => l.Split('\t')))
							valores[l[1]] = l[0] == "i" ? int.Parse(l[2]) : l[0] == "f" ? float.Parse(l[2], CultureInfo.InvariantCulture) : (object)l[2];
				}
				return valores;
			}
		}

		public static bool HasKey(string clave) { return Valores.ContainsKey(clave); }

		public static int GetInt(string clave) { return Valores.TryGetValue(clave, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string clave) { return Valores.TryGetValue(clave, out object v) && v is float f ? f : 0; }
		public static string GetString(string clave) { return Valores.TryGetValue(clave, out object v) && v is string s ? s : ""; }

		public static void SetInt(string clave, int v) { Valores[clave] = v; }
		public static void SetFloat(string clave, float v) { Valores[clave] = v; }
		public static void SetString(string clave, string v) { Valores[clave] = v; }

		public static void DeleteAll() { Valores.Clear(); }

		public static void Save()
		{
			if (ruta != null)
				File.WriteAllLines(ruta, Valores.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t"
					+ (p.Value is float f ? f.ToString(CultureInfo.InvariantCulture) : p.Value)));
		}
	}
}
