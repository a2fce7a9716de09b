/*
 * Walks a match from start-up to its end. It covers saved settings and screen density, each
 * level's objects and rules, the countdown and tutorial text, the score lines and clock, and time
 * limits. It also covers winning and losing, pause and menus, and goals at open and closed ends.
 * Taps are scripted with Toque at fixed screen points and time advances with Correr; tests that
 * call Jugar again expect a fresh match.
 */
using UnityEngine;
using Xunit;
using static Escena;

public class PartidaTests
{
	[Fact]
	public void ArranqueLeeOEscribeLosAjustes()
	{
		// A first start writes defaults where keys are missing; the later Start reads back the
		// values saved in between. Here alto_fisico is 1024 / 132, about 7.76.
		Jugar(1, 1);
		Assert.Equal(132, Globales.dpi);
		Assert.Equal(0.5f, Globales.aspect_width);
		Assert.Equal(0.5f, Globales.aspect_height);
		Assert.Equal(1024 / 132f, Globales.alto_fisico);
		Assert.Equal(5, Globales.goles_totales);
		Assert.Equal(10, PlayerPrefs.GetFloat("volumenEfectos"));
		Assert.Equal("english", PlayerPrefs.GetString("idiomaTextos"));
		Assert.True(PlayerPrefs.HasKey("cap10"));
		Assert.Equal("Chapter", Globales.idioma_chapter);

		PlayerPrefs.SetInt("cap3", 4);
		PlayerPrefs.SetFloat("volumenEfectos", 3);
		PlayerPrefs.SetString("idiomaTextos", "spanish");
		GameObject.Find("Globales").SendMessage("Start");
		Assert.Equal(4, Globales.capitulo3);
		Assert.Equal(3, Globales.volumen_efectos);
		Assert.Equal("Capítulo", Globales.idioma_chapter);
		Assert.Equal("Pausa", Globales.idioma_pausa);
	}

	[Fact]
	public void SoloUnDpiEstrictamenteEntre72Y600()
	{
		Jugar(1, 1);
		// 72 and 600 are both rejected for the default of 132, while 73 and 599 are used as they
		// are.
		foreach ((float pantalla, float usado) in new[] { (72f, 132f), (73f, 73f), (599f, 599f), (600f, 132f) })
		{
			Screen.dpi = pantalla;
			GameObject.Find("Globales").SendMessage("Start");
			Assert.Equal(usado, Globales.dpi);
		}
		// Screen.dpi is static, so it is put back for the tests that follow.
		Screen.dpi = 132;
	}

	[Fact]
	public void CadaNivelMuestraSusObjetosYReglas()
	{
		var niveles = new Dictionary<int, (string objetos, int tiros, bool gambeta, float zona, int timer_tipo, float timer)>
		{
			{ 1, ("", 999, true, 6, 0, 0) },
			{ 2, ("Valla_baja Sprites_bajo", 999, true, 6, 0, 0) },
			{ 3, ("Valla_alta Sprites_alto", 999, true, 6, 0, 0) },
			{ 4, ("Sprites_gambeta", 999, true, 4, 0, 0) },
			{ 5, ("Barrera", 999, true, 6, 0, 0) },
			{ 6, ("Barrera_hor", 999, true, 6, 1, 15) },
			{ 7, ("", 1, false, 6, 0, 0) },
			{ 8, ("Candado_arco", 999, true, 6, 0, 0) },
			{ 9, ("Derribable Sombra_derribable", 999, true, 6, 1, 30) },
			{ 10, ("Trompo_lento", 999, true, 6, 2, 20) },
			{ 11, ("", 999, true, 6, 0, 0) },
		};
		string[] deNivel = { "Barrera", "Barrera_hor", "Valla_alta", "Valla_baja", "Candado_arco", "Trompo_rapido", "Trompo_medio", "Trompo_lento", "Trompo_acc", "Derribable", "Sombra_derribable", "Sprites_alto", "Sprites_bajo", "Sprites_gambeta" };
		foreach (var (nivel, n) in niveles)
		{
			Jugar(1, nivel);
			Assert.Equal(n.objetos, string.Join(" ", deNivel.Where(o => O(o).activeSelf)));
			Assert.Equal((n.tiros, n.gambeta, n.zona, n.timer_tipo, n.timer), (Globales.cant_tiros, Globales.gambeta, Globales.zona_patear.x, Globales.timer_tipo, Globales.timer));
		}
		Jugar(2, 6);
		Assert.DoesNotContain(deNivel, o => O(o).activeSelf);
		Assert.Equal(0, Globales.timer_tipo);
	}

	[Fact]
	public void TrasGanarLaSiguienteCargaEmpiezaOtroPartido()
	{
		Jugar(1, 9);
		Assert.Equal(1, Globales.cerraduras);
		Globales.estado_partida = "ganoP1";
		Globales.cant_tiros = 0;
		// The tap at (454, 461) on the win screen loads level 10 as a new match: 999 shots,
		// cerraduras at 0 instead of level 9's 1, and the clock at -10, the value
		// TextoDelTutorialHastaTocarSuCaja holds while a text is shown.
		Correr(0.1f, Toque(454, 461));
		Assert.Equal(10, Globales.nivel);
		Assert.Equal("jugandose", Globales.estado_partida);
		Assert.Equal(999, Globales.cant_tiros);
		Assert.Equal(0, Globales.cerraduras);
		Assert.Equal(-10, Globales.tiempo_partida);
	}

	[Fact]
	public void CuentaAtrasYSaque()
	{
		Jugar(2, 1);
		Assert.Equal(-5, Globales.tiempo_partida);
		Correr(0.5f);
		Assert.Contains("conteo3", Pantalla);
		Correr(1);
		Assert.Contains("conteo2", Pantalla);
		Assert.True(Globales.enpausa);
		Correr(1);
		Assert.Contains("conteo1", Pantalla);
		// Play resumes before the last number leaves the screen: enpausa is already false at 2.9
		// while conteo1 is still drawn.
		Correr(0.4f);
		Assert.False(Globales.enpausa);
		Assert.Contains("conteo1", Pantalla);
		Correr(0.5f);
		Assert.DoesNotContain("conteo1", Pantalla);
		Assert.Equal(new[] { "clipSilbato" }, Sonidos);
	}

	[Fact]
	public void EnLosLimitesNoSeDibujaNingunNumero()
	{
		Jugar(2, 1);
		foreach (float reloj in new[] { -5f, -3f, -1f, 1f })
		{
			Globales.tiempo_partida = reloj;
			// The drawings are cleared before each OnGUI, so Pantalla holds only that call's; at
			// exactly -5, -3, -1 and 1 no number is drawn.
			GUI.dibujos.Clear();
			O("GUI").SendMessage("OnGUI");
			Assert.DoesNotContain(Pantalla, t => t != null && t.StartsWith("conteo"));
		}
	}

	[Fact]
	public void TextoDelTutorialHastaTocarSuCaja()
	{
		Jugar(1, 3, "spanish");
		Correr(2);
		Assert.Equal(-10, Globales.tiempo_partida);
		Assert.Contains(Pantalla, t => t != null && t.StartsWith("Ahora puedes ver una VALLA ALTA"));
		Correr(0.1f, Toque(384, 324));
		Assert.Contains("clipAdelante", Sonidos);
		// Touching the box puts the clock at -5. The 0.1 of Correr that follows moves it by at
		// most 0.2, as with the time scale of 2 that PausaReanudaReiniciaYVaAlMenu expects.
		Assert.InRange(Globales.tiempo_partida, -4.99f, -4.8f);
		Assert.Contains("conteo3", Pantalla);
		Assert.DoesNotContain("texto_back", Pantalla);

		Jugar(1, 11);
		Assert.Equal(-5, Globales.tiempo_partida);
	}

	[Fact]
	public void MarcadorDeUnJugador()
	{
		Jugar(1, 23);
		Globales.cant_tiros = 3;
		Globales.gambeta = false;
		Globales.timer_tipo = 3;
		Correr(Motor.Paso);
		// 23 reads as chapter 3, level 3, and 20 below as chapter 2, level 10, so a tenth level
		// stays in its chapter; timer_tipo 3 gives the "Goal opens in" line.
		Assert.Equal(new[] { "Chapter 3", "Level 3", "Shots: 3", "Dribbling: Forbidden", "Goal opens in", "00:00" }, Pantalla.Take(6));

		Jugar(1, 20, "spanish");
		Correr(Motor.Paso);
		Assert.Equal(new[] { "Capítulo 2", "Nivel 10", "Tiros: Ilimitados", "Regate: Permitido" }, Pantalla.Take(4));
	}

	[Fact]
	public void RelojEnSegundosYCentesimas()
	{
		Jugar(1, 6);
		// tiempo_temp is private, so it is set by reflection and OnGUI is called by hand.
		var tiempo = typeof(GUI_match_control).GetField("tiempo_temp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		// Hundredths aren't padded: 12.05 shows as 12:5, not 12:05.
		foreach ((float resto, string texto) in new[] { (12.34f, "12:34"), (12.05f, "12:5") })
		{
			tiempo.SetValue(O("GUI").GetComponent<GUI_match_control>(), resto);
			GUI.dibujos.Clear();
			O("GUI").SendMessage("OnGUI");
			Assert.Equal(new[] { "Time left", texto }, Pantalla.Skip(4).Take(2));
		}
	}

	[Fact]
	public void MarcadorDeDosJugadores()
	{
		Jugar(3, 1);
		Globales.marcador1 = 2;
		Correr(Motor.Paso);
		Assert.Equal(new[] { "Player 1: 2", "Player 2: 0" }, Pantalla.Take(2));
	}

	[Fact]
	public void SeAcabaElTiempo()
	{
		// On level 6, timer_tipo 1 loses and 2 wins; 3 keeps the match going and removes the one
		// cerradura set just before, which level 6 lacks on its own.
		foreach ((int tipo, string estado, int cerraduras) in new[] { (1, "perdida", 1), (2, "ganoP1", 1), (3, "jugandose", 0) })
		{
			Jugar(1, 6);
			Globales.cerraduras = 1;
			Globales.timer_tipo = tipo;
			Jugando();
			Correr(6.5f);
			Assert.Equal("jugandose", Globales.estado_partida);
			Correr(0.5f);
			Assert.Equal((estado, cerraduras), (Globales.estado_partida, Globales.cerraduras));
		}
	}

	[Fact]
	public void GanaQuienLlegaPrimeroAlTotalYElJugador1EnEmpate()
	{
		Jugar(2, 1);
		// goles_totales is 5, so five goals end the match; with both at 5, player 1 wins.
		Globales.marcador2 = 5;
		Correr(Motor.Paso);
		Assert.Equal("ganoP2", Globales.estado_partida);
		Jugar(3, 1);
		Globales.marcador1 = 5;
		Globales.marcador2 = 5;
		Correr(Motor.Paso);
		Assert.Equal("ganoP1", Globales.estado_partida);
	}

	[Fact]
	public void SinTirosPierdeTras7Segundos()
	{
		Jugar(1, 7);
		Jugando();
		Globales.cant_tiros = 0;
		// At the time scale of 2, 3.4 of Correr is 6.8 seconds and 3.6 is 7.2, on either side of
		// the seven of the name.
		Correr(3.4f);
		Assert.Equal("jugandose", Globales.estado_partida);
		Correr(0.2f);
		Assert.Equal("perdida", Globales.estado_partida);
	}

	[Fact]
	public void PausaReanudaReiniciaYVaAlMenu()
	{
		string pausa = Toque(43, 986);
		Jugar(1, 11);
		Globales.tiempo_partida = -5;
		Correr(2.75f);
		// A tap this early leaves the game running; the next one, with the clock past 1, pauses
		// it.
		Correr(0.4f, pausa);
		Assert.False(Globales.enpausa);
		Assert.True(Globales.tiempo_partida > 1);
		Correr(0.1f, pausa);
		Assert.True(Globales.enpausa);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Pause", Pantalla);
		float reloj = Globales.tiempo_partida;
		// While paused the time scale is 0, and a second of Correr leaves the clock unchanged.
		Correr(1);
		Assert.Equal(reloj, Globales.tiempo_partida);
		Correr(0.1f, Toque(384, 554));
		Assert.False(Globales.enpausa);
		Assert.Equal(2, Time.timeScale);
		// From the pause screen, a tap at (311, 500) restarts with the clock back near -5 and no
		// scene load, and one at (450, 500) asks for MenuPrincipal.
		Correr(0.2f, pausa + "\n0.1 touch 0 Began 311 500\n0.15 touch 0 Ended 311 500");
		Assert.Equal(-5, Globales.tiempo_partida, 0.1f);
		Assert.Null(Application.nivelPedido);
		Jugando();
		Correr(0.2f, pausa + "\n0.1 touch 0 Began 450 500\n0.15 touch 0 Ended 450 500");
		Assert.Equal("MenuPrincipal", Application.nivelPedido);
	}

	[Fact]
	public void EscapePausaYSoloTras50CuadrosVuelveAlMenu()
	{
		Jugar(1, 11);
		Globales.tiempo_partida = -4;
		Correr(0.1f, "0 key Escape");
		Assert.True(Globales.enpausa);
		Jugando();
		Correr(0.1f, "0 key Escape");
		Assert.True(Globales.enpausa);
		// These Escapes come 0.3 and then 0.8 of Correr after the one before; only the later loads
		// MenuPrincipal.
		Correr(0.5f, "0.2 key Escape");
		Assert.Null(Application.nivelPedido);
		Correr(1, "0.5 key Escape");
		Assert.Equal("MenuPrincipal", Application.nivelPedido);
	}

	[Fact]
	public void GanarGuardaElProgresoSoloSiSube()
	{
		Jugar(1, 13);
		Globales.estado_partida = "ganoP1";
		Correr(1);
		Assert.Equal(new[] { "clipGana" }, Sonidos);
		Assert.Contains("pulgar_arriba", Pantalla);
		Correr(0.1f, Toque(388, 460));
		Assert.Equal("MenuPrincipal", Application.nivelPedido);
		// Winning level 13 stores 4 under cap2; when capitulo2 is already 7, a restart leaves both
		// the 7 and the saved 4 as they were.
		Assert.Equal(4, PlayerPrefs.GetInt("cap2"));

		Globales.capitulo2 = 7;
		Correr(0.1f, Toque(315, 461));
		Assert.Equal(13, Globales.nivel);
		Assert.Equal(7, Globales.capitulo2);
		Assert.Equal(4, PlayerPrefs.GetInt("cap2"));
	}

	[Fact]
	public void SiguienteSoloHastaElNivel99()
	{
		foreach ((int nivel, bool siguiente) in new[] { (99, true), (100, false) })
		{
			Jugar(1, nivel);
			Globales.estado_partida = "ganoP1";
			Correr(Motor.Paso);
			// Level 99 still offers bot_next and 100 doesn't; tapping where it would be leaves the
			// level at 100.
			Assert.Equal(siguiente, Pantalla.Contains("bot_next"));
		}
		Correr(0.1f, Toque(454, 461));
		Assert.Equal(100, Globales.nivel);
	}

	[Fact]
	public void PerderYReiniciar()
	{
		Jugar(1, 11);
		Globales.estado_partida = "perdida";
		Correr(1);
		Assert.Equal(new[] { "clipPierde" }, Sonidos);
		Assert.Contains("pulgar_abajo", Pantalla);
		Assert.DoesNotContain("bot_next", Pantalla);
		Correr(0.1f, Toque(315, 461));
		Assert.Equal("jugandose", Globales.estado_partida);
		Assert.Equal(0, PlayerPrefs.GetInt("cap2"));
		Globales.estado_partida = "perdida";
		Correr(0.1f, Toque(452, 460));
		Assert.Equal("MenuPrincipal", Application.nivelPedido);
	}

	[Fact]
	public void MenusDeDosJugadores()
	{
		Jugar(2, 1);
		Globales.marcador2 = 5;
		Correr(0.5f);
		// In two-player modes each side gets its own pulgar image, the second player's ending in
		// 2, and only clipGana plays.
		Assert.Equal(new[] { "pulgar_abajo", "pulgar_arriba2" }, Pantalla.Where(t => t != null && t.StartsWith("pulgar")));
		Assert.Equal(new[] { "clipGana" }, Sonidos);
		// Two-player menus sit at y 212, not at the 460 of the one-player ones.
		Correr(0.1f, Toque(452, 212));
		Assert.Equal("MenuPrincipal", Application.nivelPedido);

		Jugar(3, 1);
		Globales.marcador1 = 5;
		Correr(Motor.Paso * 2);
		Assert.Equal(new[] { "pulgar_arriba", "pulgar_abajo2" }, Pantalla.Where(t => t != null && t.StartsWith("pulgar")));
		Correr(0.1f, Toque(315, 212));
		Assert.Equal("jugandose", Globales.estado_partida);
	}

	/// <summary>The ball rolling across a goal line, as the engine sends its trigger.</summary>
	static void Tiro(float z, float velocidad)
	{
		O("Pelota").transform.position = new Vector3(0, 0.5f, z);
		Pelota.velocity = new Vector3(0, 0, velocidad);
		Correr(Motor.Paso);
	}

	[Fact]
	public void GolesDeUnoYDeDosJugadores()
	{
		Jugar(1, 11);
		Jugando();
		Tiro(6.5f, 5);
		Assert.Equal("ganoP1", Globales.estado_partida);

		Jugar(2, 1);
		Jugando();
		Tiro(6.5f, 5);
		Tiro(-6.5f, -5);
		// A goal at +6.5 counts for player 1 and one at -6.5 for player 2. Each goal then leaves
		// the ball stopped at (0, 6, 0) and restarts the clock at -5.
		Assert.Equal((1, 1), (Globales.marcador1, Globales.marcador2));
		Assert.Equal((0f, 6f, 0f, 0f), (O("Pelota").transform.position.x, O("Pelota").transform.position.y, O("Pelota").transform.position.z, Pelota.velocity.magnitude));
		Assert.Equal(-5, Globales.tiempo_partida);
	}

	[Fact]
	public void ElGolQueLlegaAlTotalDejaLaPelotaYNoCuentaTrasElFinal()
	{
		Jugar(2, 1);
		Jugando();
		Globales.marcador1 = 4;
		Tiro(6.5f, 5);
		Correr(Motor.Paso);
		Assert.Equal(5, Globales.marcador1);
		Assert.Equal("ganoP1", Globales.estado_partida);
		// The deciding goal lets the ball run on past the line instead of placing it at (0, 6, 0).
		Assert.True(O("Pelota").transform.position.z > 6.55f);
		Tiro(-6.5f, -5);
		// After the end a goal still returns the ball to height 6 but adds nothing.
		Assert.Equal(0, Globales.marcador2);
		Assert.Equal(6, O("Pelota").transform.position.y);
	}

	[Fact]
	public void ElArcoCerradoLaVallaYLaParedDevuelvenLaPelota()
	{
		Jugar(1, 8);
		Jugando();
		Correr(0.6f, Patada(150, 512));
		Assert.Equal("jugandose", Globales.estado_partida);
		Assert.True(Pelota.velocity.z < -5);
		O("Pelota").transform.position = new Vector3(0, 0.5f, -4);
		Correr(0.1f);
		Assert.False(O("Cerradura_arco").activeSelf);
		O("Pelota").transform.position = new Vector3(0, 0.5f, 0);
		Pelota.velocity = Vector3.zero;
		Correr(1, Patada(150, 512));
		Assert.Equal("ganoP1", Globales.estado_partida);

		foreach ((int apoyo, string estado) in new[] { (150, "jugandose"), (284, "ganoP1") })
		{
			Jugar(1, 2);
			Jugando();
			// Level 2 shows Valla_baja, and only a support at 284 wins: that is 100 from the
			// kicking x of 384, the distance at which ElDedoDeApoyoCercaLevantaLaPelota finds the
			// ball rising above 0.6.
			Correr(1, Patada(apoyo, 512));
			Assert.Equal(estado, Globales.estado_partida);
		}

		Jugar(1, 11);
		Jugando();
		// In mode 1 the end at -6.5 sends the ball back; mode 2 counts the same shot for player 2.
		Tiro(-6.5f, -5);
		Assert.Equal((0, 0), (Globales.marcador1, Globales.marcador2));
		Assert.True(Pelota.velocity.z > 0);
		Jugar(2, 1);
		Jugando();
		Tiro(-6.5f, -5);
		Assert.Equal(1, Globales.marcador2);
	}
}
