// The engine's part of the start: the game's first scene (Globales), the Cancha scene as the
// editor lays it out, and its frames. It holds nothing of the game's rules.
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Motor
{
	/// <summary>Seconds of the script's time per frame.</summary>
	public const float Paso = 1f / 60;
	public static float tiempo;
	public static Dictionary<string, GameObject> cancha = new Dictionary<string, GameObject>();
	static readonly HashSet<GameObject> tocando = new HashSet<GameObject>();
	static Vector3 anterior;

	/// <summary>As the game's first scene and the main menu do: Globales, then the match asked for.</summary>
	public static void Iniciar(int tipojuego, int nivel)
	{
		GameObject.vivos.Clear();
		GameObject globales = new GameObject("Globales");
		globales.AddComponent<Globales>();
		globales.SendMessage("Awake");
		globales.SendMessage("Start");
		Globales.tipojuego = tipojuego;
		Globales.nivel = nivel;
		CargarCancha();
	}

	public static void CargarCancha()
	{
		foreach (GameObject o in GameObject.vivos.Where(o => !o.permanente).ToList())
			Object.Destroy(o);
		Application.nivelPedido = null;
		cancha.Clear();
		tocando.Clear();
		GameObject pelota = Nuevo("Pelota", 0, 6, 0, typeof(Rigidbody), typeof(AudioSource), typeof(FueraDeLimites), typeof(ResetFallido), typeof(SonidosPelota));
		anterior = pelota.transform.position;
		GameObject camara = Nuevo("Main Camera", 0, 12, 0, typeof(Camera), typeof(Camara_Angulo));
		GameObject gui = Nuevo("GUI", 0, 0, 0, typeof(AudioSource), typeof(GUI_match_control), typeof(TouchControls), typeof(GUI_prueba));
		gui.GetComponent<GUI_match_control>().pelota = pelota;
		gui.GetComponent<TouchControls>().pelota = pelota;
		gui.GetComponent<TouchControls>().camara = camara.GetComponent<Camera>();
		Nuevo("Gol1", 0, 1.4f, 7, typeof(Gol1));
		Nuevo("Gol2", 0, 1.4f, -7, typeof(Gol2));
		Nuevo("ContornoPelota", 0, 6, 0, typeof(ContornoPelota)).GetComponent<ContornoPelota>().target = pelota.transform;
		Sombra sombra = Nuevo("Sombra", 0, 0.01f, 0, typeof(Sombra)).GetComponent<Sombra>();
		sombra.target = pelota.transform;
		sombra.offset = new Vector2(-0.15f, 0.15f);
		ZonaPatear zona = Nuevo("ZonaPatear", 0, 0, 0, typeof(ZonaPatear)).GetComponent<ZonaPatear>();
		zona.linea_comienzo = Nuevo("Linea_comienzo", 0, 0.01f, -6).transform;
		zona.linea_final = Nuevo("Linea_final", 0, 0.01f, 6).transform;
		Nuevo("Pared", 0, 1, -6.8f, typeof(ControlClausurado));
		Nuevo("Cerradura_arco", 0, 1.4f, 6.6f, typeof(CerraduraArco));
		Nuevo("Barrera", 0, 1, 3);
		Nuevo("Barrera_hor", 0, 0.5f, 5.5f, typeof(Barrera_Horizontal), typeof(Rigidbody), typeof(AudioSource)).GetComponent<Barrera_Horizontal>().frecuencia = 5;
		Nuevo("Valla_alta", 0, 1.5f, 3);
		Nuevo("Valla_baja", 0, 0.3f, 3);
		Nuevo("Candado_arco", 0, 0.01f, -4, typeof(CandadoArco), typeof(Renderer));
		Nuevo("Trompo_rapido", -3, 0.5f, 4, typeof(TrompoRapido), typeof(Rigidbody), typeof(AudioSource));
		Nuevo("Trompo_medio", 3, 0.5f, 4, typeof(TrompoMedio), typeof(Rigidbody), typeof(AudioSource));
		Nuevo("Trompo_lento", 0, 0.5f, 4, typeof(TrompoLento), typeof(Rigidbody), typeof(AudioSource));
		Nuevo("Trompo_acc", 0, 0.5f, 5, typeof(TrompoAcelerado), typeof(Rigidbody), typeof(AudioSource));
		GameObject derribable = Nuevo("Derribable", 0, 1, 3, typeof(Barrera_derribable), typeof(AudioSource));
		Nuevo("Sombra_derribable", 0, 0.01f, 3, typeof(Sombra)).GetComponent<Sombra>().target = derribable.transform;
		foreach (string sprites in new[] { "Sprites_alto", "Sprites_bajo", "Sprites_gambeta" })
			Nuevo(sprites, 0, 0.02f, -1, typeof(Animator), typeof(Sprite_velocidad), typeof(Eliminar_Sprite));
		foreach (GameObject o in cancha.Values.Where(o => o.rigidbody != null))
			o.rigidbody.drag = o.name == "Pelota" ? 0.3f : 2;
		// Iniciacion's fields are named like the objects they hold.
		Iniciacion iniciacion = Nuevo("Iniciacion", 0, 0, 0, typeof(Iniciacion)).GetComponent<Iniciacion>();
		foreach (FieldInfo f in typeof(Iniciacion).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			f.SetValue(iniciacion, f.FieldType == typeof(Transform) ? cancha[f.Name == "pelota" ? "Pelota" : f.Name].transform : cancha[f.Name]);
		Enviar("Awake", cancha.Values);
		Enviar("Start", cancha.Values);
	}

	/// <summary>One frame, with the touches and keys that the host has set in Input. Returns the scene asked for.</summary>
	public static string Cuadro()
	{
		Time.deltaTime = Paso * Time.timeScale;
		Enviar("Update", GameObject.vivos);
		Enviar("FixedUpdate", GameObject.vivos);
		Physics.Simulate(Time.deltaTime);
		Contactos();
		GUI.dibujos.Clear();
		Enviar("OnGUI", GameObject.vivos);
		tiempo += Paso;
		string pedido = Application.nivelPedido;
		if (pedido == "Cancha")
			CargarCancha();
		return pedido;
	}

	/// <summary>The engine's contacts: the goal triggers, and the ball against an active obstacle; a solid one turns it back.</summary>
	static void Contactos()
	{
		GameObject pelota = cancha["Pelota"];
		Vector3 p = pelota.transform.position;
		bool Hacia(GameObject o) => pelota.rigidbody.velocity.z * (o.transform.position.z - anterior.z) > 0;
		if (Math.Abs(p.x) < 1.19f && p.y < 2.85f)
		{
			if (anterior.z <= 6.55f && p.z > 6.55f) Gol(pelota, "Gol1", "Cerradura_arco");
			if (anterior.z >= -6.55f && p.z < -6.55f) Gol(pelota, "Gol2", "Pared");
		}
		foreach (string nombre in new[] { "Valla_baja", "Valla_alta" })
		{
			GameObject valla = cancha[nombre];
			float z = valla.transform.position.z;
			if (valla.activeSelf && (anterior.z < z) != (p.z < z) && (nombre == "Valla_baja" ? p.y < 1.1f : p.y > 0.7f) && Hacia(valla))
				Chocar(pelota, valla, true);
		}
		foreach (string nombre in new[] { "Trompo_rapido", "Trompo_medio", "Trompo_lento", "Trompo_acc", "Barrera", "Barrera_hor", "Derribable" })
		{
			GameObject o = cancha[nombre];
			if (!o.activeSelf || (o.transform.position - p).magnitude >= 1)
				tocando.Remove(o);
			else if (tocando.Add(o))
				Chocar(pelota, o, !nombre.StartsWith("Trompo") && o.transform.position.y > 0 && Hacia(o));
		}
		anterior = pelota.transform.position;
	}

	/// <summary>The ball across a goal line: the goal's trigger, or a bounce while the closing object is active.</summary>
	static void Gol(GameObject pelota, string gol, string cierre)
	{
		if (cancha[cierre].activeSelf)
			Chocar(pelota, cancha[cierre], true);
		else
			cancha[gol].SendMessage("OnTriggerEnter", new Collider { gameObject = pelota });
	}

	/// <summary>Both get the contact; on a bounce the ball goes back along z to where it was, turned back.</summary>
	static void Chocar(GameObject pelota, GameObject o, bool rebota)
	{
		Rigidbody bola = pelota.rigidbody;
		Vector3 relativa = bola.velocity - (o.rigidbody?.velocity ?? Vector3.zero);
		pelota.SendMessage("OnCollisionEnter", new Collision { gameObject = o, relativeVelocity = relativa });
		o.SendMessage("OnCollisionEnter", new Collision { gameObject = pelota, relativeVelocity = relativa });
		if (!rebota) return;
		bola.velocity = new Vector3(bola.velocity.x, bola.velocity.y, -bola.velocity.z);
		pelota.transform.position = new Vector3(pelota.transform.position.x, pelota.transform.position.y, anterior.z);
	}

	/// <summary>Sends the message to every active object of those, as the engine does.</summary>
	static void Enviar(string mensaje, IEnumerable<GameObject> objetos)
	{
		foreach (GameObject o in objetos.ToList())
			if (o.activeSelf)
				o.SendMessage(mensaje);
	}

	/// <summary>An object of the scene, with its components and the textures, clips and styles of their fields named like the fields.</summary>
	static GameObject Nuevo(string nombre, float x, float y, float z, params Type[] componentes)
	{
		GameObject o = new GameObject(nombre);
		o.transform.position = new Vector3(x, y, z);
		foreach (Type tipo in componentes)
		{
			Component c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tipo).Invoke(o, null);
			foreach (FieldInfo f in tipo.GetFields().Where(f => f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(GUIStyle)))
			{
				object valor = Activator.CreateInstance(f.FieldType);
				if (valor is Object recurso) recurso.name = f.Name;
				f.SetValue(c, valor);
			}
		}
		cancha[nombre] = o;
		return o;
	}
}

/// <summary>
/// A touch script, one event a line: "&lt;seconds&gt; touch &lt;finger&gt; &lt;Began|Moved|Ended|Canceled&gt; &lt;x&gt; &lt;y&gt;",
/// "&lt;seconds&gt; key Escape" or "&lt;seconds&gt; tilt &lt;x&gt; &lt;y&gt;". A finger stays down, Stationary, between its events.
/// </summary>
public class Guion
{
	readonly Queue<string[]> eventos;
	public readonly float fin;

	public Guion(IEnumerable<string> lineas)
	{
		eventos = new Queue<string[]>(lineas.Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(l => l.Length > 1).OrderBy(Segundos));
		fin = eventos.Count == 0 ? 0 : eventos.Max(Segundos);
	}

	static float Segundos(string[] e) { return float.Parse(e[0], System.Globalization.CultureInfo.InvariantCulture); }

	static float N(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	/// <summary>Sets Input for the frame at that time: lifted fingers go, the others stay still, then the events due.</summary>
	public void Aplicar(float tiempo)
	{
		Input.toques.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
		for (int i = 0; i < Input.toques.Count; i++)
			Input.toques[i] = new Touch { fingerId = Input.toques[i].fingerId, position = Input.toques[i].position, phase = TouchPhase.Stationary };
		Input.teclas.Clear();
		while (eventos.Count > 0 && Segundos(eventos.Peek()) <= tiempo + Motor.Paso / 2)
		{
			string[] e = eventos.Dequeue();
			if (e[1] == "key")
				Input.teclas.Add(Enum.Parse<KeyCode>(e[2]));
			else if (e[1] == "tilt")
				Input.acceleration = new Vector3(N(e[2]), N(e[3]), 0);
			else
			{
				Touch t = new Touch { fingerId = int.Parse(e[2]), phase = Enum.Parse<TouchPhase>(e[3]), position = new Vector2(N(e[4]), N(e[5])) };
				int i = Input.toques.FindIndex(x => x.fingerId == t.fingerId);
				if (i < 0) Input.toques.Add(t);
				else Input.toques[i] = t;
			}
		}
	}
}
