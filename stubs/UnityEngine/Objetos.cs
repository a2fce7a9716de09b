// Stand-in for the Unity engine: its objects, components and the messages that the engine sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).permanente = true; }

		/// <summary>
		/// Unity destroys at the frame's end and takes components too; here a GameObject leaves
		/// vivos at once and other arguments change nothing.
		/// </summary>
		public static void Destroy(Object o) { GameObject.vivos.Remove(o as GameObject); }
	}

	public class GameObject : Object
	{
		/// <summary>Every live object, in order of creation; the host reads it to send messages.</summary>
		public static List<GameObject> vivos = new List<GameObject>();
		/// <summary>Set by DontDestroyOnLoad: the object outlives a scene load.</summary>
		public bool permanente;
		public bool activeSelf = true;
		public Transform transform;
		readonly List<Component> componentes = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			vivos.Add(this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			componentes.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type tipo) { return componentes.FirstOrDefault(tipo.IsInstanceOfType); }

		/// <summary>
		/// Unity also sends OnEnable or OnDisable here; this stub only sets the flag.
		/// </summary>
		public void SetActive(bool valor) { activeSelf = valor; }

		public static GameObject Find(string nombre) { return vivos.FirstOrDefault(o => o.activeSelf && o.name == nombre); }

		/// <summary>Calls the method of that name, public or not, on each MonoBehaviour of the object.</summary>
		public void SendMessage(string metodo, object argumento = null)
		{
			foreach (MonoBehaviour c in componentes.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length == (argumento == null ? 0 : 1));
				// Where no component has the method, Unity logs an error by default; here nothing
				// happens.
				try { m?.Invoke(c, argumento == null ? null : new[] { argumento }); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		public Component GetComponent(Type tipo) { return gameObject.GetComponent(tipo); }
	}

	public class MonoBehaviour : Component
	{
		public static void print(object mensaje) { Console.WriteLine(mensaje); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Rotate(Vector3 grados) { rotation = rotation * Quaternion.Euler(grados); }

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
