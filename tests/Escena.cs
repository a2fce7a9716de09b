// Plays the Cancha scene through the example's engine part, as the start does, for the tests.
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Escena
{
	/// <summary>A new game with empty preferences, then Cancha for that mode and level.</summary>
	public static void Jugar(int tipojuego, int nivel, string idioma = null)
	{
		PlayerPrefs.ruta = null;
		PlayerPrefs.DeleteAll();
		if (idioma != null) PlayerPrefs.SetString("idiomaTextos", idioma);
		Input.toques.Clear();
		Input.teclas.Clear();
		Input.acceleration = Vector3.zero;
		AudioSource.tocados.Clear();
		Motor.Iniciar(tipojuego, nivel);
	}

	/// <summary>Runs frames for that many seconds, with a touch script whose times count from now.</summary>
	public static void Correr(float segundos, string guion = "")
	{
		float inicio = Motor.tiempo;
		Guion g = new Guion(guion.Split('\n').Select(l => l.Trim().Split(' ', 2)).Where(l => l.Length == 2)
			.Select(l => (inicio + float.Parse(l[0], CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture) + " " + l[1]));
		while (Motor.tiempo < inicio + segundos - Motor.Paso / 2)
		{
			g.Aplicar(Motor.tiempo);
			Motor.Cuadro();
		}
	}

	/// <summary>Skips the tutorial and the countdown: the clock is past 1, where a pause holds.</summary>
	public static void Jugando()
	{
		Globales.tiempo_partida = -5;
		Correr(3.2f);
	}

	/// <summary>A one-finger tap at that screen point, as a touch script.</summary>
	public static string Toque(int x, int y) { return $"0 touch 0 Began {x} {y}\n0.05 touch 0 Ended {x} {y}"; }

	/// <summary>Support finger 0 at that point, then finger 1 swiping up through the ball at the centre.</summary>
	public static string Patada(int apoyoX, int apoyoY)
	{
		return $"0 touch 0 Began {apoyoX} {apoyoY}\n0.1 touch 1 Began 384 400\n0.15 touch 1 Moved 384 470\n0.2 touch 1 Moved 384 540\n0.25 touch 1 Ended 384 540\n0.3 touch 0 Ended {apoyoX} {apoyoY}";
	}

	public static GameObject O(string nombre) { return Motor.cancha[nombre]; }

	public static Rigidbody Pelota { get { return O("Pelota").rigidbody; } }

	/// <summary>The texts and texture names that the last OnGUI drew.</summary>
	public static List<string> Pantalla { get { return GUI.dibujos.Select(d => d.texto).ToList(); } }

	public static List<string> Sonidos { get { return AudioSource.tocados.Select(c => c.name).ToList(); } }
}
