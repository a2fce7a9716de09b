/*
 * Checks the scene's objects through short runs: each test starts a match with Jugar, places
 * objects or sets velocities, then advances time with Correr or sends an engine message by hand.
 * It then reads positions, velocities, Globales and the recorded Sonidos and Pantalla. Several
 * tests lean on values pinned in other tests, such as which objects each level shows in
 * CadaNivelMuestraSusObjetosYReglas.
 */
using UnityEngine;
using Xunit;
using static Escena;

public class ObjetosTests
{
	static void Poner(string nombre, float x, float y, float z) { O(nombre).transform.position = new Vector3(x, y, z); }

	[Fact]
	public void RebotaFueraDeLaCanchaSalvoPorLaBocaDelArco()
	{
		Jugar(2, 1);
		// Each row gives a place outside the field, an outgoing velocity and the velocity expected
		// after one Update. At x ±4.6 the x part turns toward the field, and at z ±6.6 the z part
		// does. At (0, 1, 6.6) the ball is in the goal mouth and keeps going, while at height 3
		// over the other end it still bounces.
		foreach ((Vector3 donde, Vector3 salida, Vector3 rebote) in new[] {
			(new Vector3(4.6f, 0.5f, 0), new Vector3(1, 1, 1), new Vector3(-1, 1, 1)),
			(new Vector3(-4.6f, 0.5f, 0), new Vector3(-1, 1, 1), new Vector3(1, 1, 1)),
			(new Vector3(2, 0.5f, 6.6f), new Vector3(1, 1, 1), new Vector3(1, 1, -1)),
			(new Vector3(0, 3, -6.6f), new Vector3(1, 1, -1), new Vector3(1, 1, 1)),
			(new Vector3(0, 1, 6.6f), new Vector3(1, 1, 1), new Vector3(1, 1, 1)) })
		{
			O("Pelota").transform.position = donde;
			Pelota.velocity = salida;
			O("Pelota").SendMessage("Update");
			Assert.Equal(rebote, Pelota.velocity);
			// Still outside on the next frame, it keeps coming back.
			O("Pelota").SendMessage("Update");
			Assert.Equal(rebote, Pelota.velocity);
		}
	}

	[Fact]
	public void SeisSegundosSeguidosPasadaLaZonaVuelveAlCentro()
	{
		Jugar(1, 11);
		Jugando();
		Poner("Pelota", 2, 0.5f, 6.3f);
		Correr(2.5f);
		// One step back inside, at z 5.9, restarts the count, so the 2.5 before it doesn't add to
		// the 2.9 after.
		Poner("Pelota", 2, 0.5f, 5.9f);
		Correr(Motor.Paso);
		Poner("Pelota", 2, 0.5f, 6.3f);
		// With the time scale of 2 that PausaReanudaReiniciaYVaAlMenu expects, 2.9 of Correr stays
		// short of six seconds beyond the zone, and the 0.2 more passes them.
		Correr(2.9f);
		Assert.Equal(6.3f, O("Pelota").transform.position.z);
		Correr(0.2f);
		Assert.Equal(0, O("Pelota").transform.position.z);
		// The ball comes back at z 0 and from above, as after a goal in GolesDeUnoYDeDosJugadores,
		// where y is 6.
		Assert.True(O("Pelota").transform.position.y > 5);
	}

	[Fact]
	public void ElTrompoPersigueLaPelotaYAlTocarlaPierde()
	{
		Jugar(1, 10);
		GameObject trompo = O("Trompo_lento");
		// Before play starts Trompo_lento turns but doesn't move; once playing it heads toward
		// negative z.
		Correr(1);
		Assert.Equal(0, trompo.rigidbody.velocity.magnitude);
		Assert.NotEqual(0, trompo.transform.eulerAngles.y);
		Jugando();
		Assert.True(trompo.rigidbody.velocity.z < -0.5f);

		Pelota.velocity = new Vector3(0, 0, 3);
		Poner("Trompo_lento", 0, 0.5f, 0.5f);
		// Ball and Trompo_lento meet near the centre: the match is lost and its z velocity drops
		// below -5.
		Correr(Motor.Paso * 2);
		Assert.Equal("perdida", Globales.estado_partida);
		Assert.True(trompo.rigidbody.velocity.z < -5);
		// Moving it away and back for a second touch must still leave a single clipCae.
		Poner("Trompo_lento", 3, 0.5f, 3);
		Correr(Motor.Paso);
		Poner("Trompo_lento", 0, 0.5f, 0.5f);
		Correr(Motor.Paso);
		Assert.Single(Sonidos, "clipCae");
	}

	[Fact]
	public void CadaTrompoConSuFuerzaYGiro()
	{
		string[] trompos = { "Trompo_lento", "Trompo_medio", "Trompo_rapido", "Trompo_acc" };
		Jugar(1, 11);
		Jugando();
		// Level 11 keeps these objects off, so each is switched on and started by hand.
		foreach (string t in trompos)
		{
			O(t).SetActive(true);
			O(t).SendMessage("Start");
		}
		Correr(Motor.Paso * 2);
		// Speeds are divided by Trompo_lento's, so the shared run length cancels; Trompo_medio
		// should come out at 4.9 / 4.3, about 1.14.
		float[] fuerza = trompos.Select(t => O(t).rigidbody.velocity.magnitude / O("Trompo_lento").rigidbody.velocity.magnitude).ToArray();
		float[] giro = trompos.Select(t => O(t).transform.eulerAngles.y).ToArray();
		Assert.Equal(new[] { 1, 4.9f / 4.3f, 5.5f / 4.3f }, fuerza.Take(3), (a, b) => Math.Abs(a - b) < 1e-4);
		Assert.Equal(new[] { 10f, 20, 30 }, giro.Take(3), (a, b) => Math.Abs(a - b) < 1e-3);
		Assert.True(fuerza[3] > 1 && giro[3] > 10);
	}

	[Fact]
	public void ElArqueroGiraPasado4_1()
	{
		Jugar(1, 6);
		Jugando();
		GameObject arquero = O("Barrera_hor");
		// At x 0 Barrera_hor stays quiet. At ±4.2, past the 4.1 of the name, it plays clipArquero,
		// and with its velocity zeroed the next step must move it back toward x 0.
		foreach (float x in new[] { 0, 4.2f, -4.2f })
		{
			AudioSource.tocados.Clear();
			Poner("Barrera_hor", x, 0.5f, 5.5f);
			Correr(Motor.Paso);
			Assert.Equal(x != 0, Sonidos.Contains("clipArquero"));
			arquero.rigidbody.velocity = Vector3.zero;
			Correr(Motor.Paso);
			if (x != 0) Assert.Equal(Math.Sign(-x), Math.Sign(arquero.rigidbody.velocity.x));
		}
	}

	[Fact]
	public void LaBarreraCaeSoloConUnGolpeFuerte()
	{
		Jugar(1, 9);
		Assert.Equal(1, Globales.cerraduras);
		foreach ((float golpe, int cerraduras) in new[] { (4f, 1), (8f, 0) })
		{
			Poner("Pelota", 0, 0.5f, 1);
			Pelota.velocity = new Vector3(0, 0, golpe);
			Correr(0.3f);
			Assert.Equal(cerraduras, Globales.cerraduras);
		}
		// A further hit of 8 after cerraduras has reached 0 leaves it at 0, and Assert.Single
		// shows clipDerribado played just once.
		O("Derribable").SendMessage("OnCollisionEnter", new Collision { gameObject = O("Pelota"), relativeVelocity = new Vector3(0, 0, 8) });
		Assert.Equal(0, Globales.cerraduras);
		Assert.Single(Sonidos, "clipDerribado");
		Correr(1);
		Assert.InRange(O("Derribable").transform.position.y, -1.4f, -1.28f);
	}

	[Fact]
	public void ElCandadoSeAbreUnaVezConLaPelotaEncima()
	{
		Jugar(1, 8);
		Assert.Equal(1, Globales.cerraduras);
		Poner("Pelota", 0.5f, 0.5f, -4);
		Correr(0.5f);
		Assert.Equal(0, Globales.cerraduras);
		Assert.Equal(0, O("Candado_arco").GetComponent<Renderer>().material.color.r + O("Candado_arco").GetComponent<Renderer>().material.color.g);
	}

	[Fact]
	public void LaCerraduraDelArcoSeVaSinCandados()
	{
		Jugar(1, 8);
		Correr(0.1f);
		Assert.True(O("Cerradura_arco").activeSelf);
		// Level 8 shows Candado_arco and level 1 doesn't, so Cerradura_arco stays only in the
		// first.
		Jugar(1, 1);
		Correr(0.1f);
		Assert.False(O("Cerradura_arco").activeSelf);
	}

	[Fact]
	public void ObjetosSoloDeUnJugador()
	{
		Jugar(1, 1);
		Assert.True(O("Pared").activeSelf);
		Jugar(2, 1);
		Assert.False(O("Pared").activeSelf);
	}

	[Fact]
	public void LasPistasSeVanConLaCuentaAtras()
	{
		Jugar(1, 2);
		Correr(0.5f);
		Assert.Equal(0.4f, O("Sprites_bajo").GetComponent<Animator>().speed);
		Assert.True(O("Sprites_bajo").activeSelf);
		// This is the tap that starts the countdown in TextoDelTutorialHastaTocarSuCaja; the hint
		// goes with it.
		Correr(0.1f, Toque(384, 324));
		Assert.False(O("Sprites_bajo").activeSelf);
	}

	[Fact]
	public void LineasDeLaZonaDePatear()
	{
		Jugar(1, 4);
		// Level 4 is the one whose zona_patear.x is 4 in CadaNivelMuestraSusObjetosYReglas.
		Assert.Equal((2f, 4f), (O("Linea_comienzo").transform.position.z, O("Linea_final").transform.position.z));
	}

	[Fact]
	public void LaCamaraSeInclina()
	{
		Jugar(1, 11);
		Correr(0.1f, "0 tilt 0.8 -0.2");
		Transform camara = O("Main Camera").transform;
		Assert.Equal((-2.5f, 12f, -1f), (camara.position.x, camara.position.y, camara.position.z));
		// The stub's eulerAngles adds 360 to negative angles, so a tilt of -4 degrees would read
		// here as 356.
		Assert.Equal(356, camara.eulerAngles.x, 0.01f);
		Assert.Equal(10, camara.eulerAngles.z, 0.01f);
	}

	[Fact]
	public void ContornoYSombraSiguenALaPelota()
	{
		Jugar(2, 1);
		Poner("Pelota", 1, 2, 3);
		O("Pelota").transform.rotation = Quaternion.Euler(0, 40, 0);
		Pelota.velocity = Vector3.zero;
		Pelota.isKinematic = true;
		// With velocity 0 and isKinematic set, exact positions can be compared. The outline copies
		// position and y rotation, and for this ball the shadow sits at x + 0.15, z - 0.15 and
		// height 0.01.
		Correr(Motor.Paso);
		Assert.Equal(new Vector3(1, 2, 3), O("ContornoPelota").transform.position);
		Assert.Equal(O("Pelota").transform.rotation.y, O("ContornoPelota").transform.rotation.y);
		Assert.Equal(new Vector3(1.15f, 0.01f, 2.85f), O("Sombra").transform.position);
	}

	[Fact]
	public void SonidoSegunElGolpe()
	{
		Jugar(2, 1);
		// 12.5 already counts as a strong hit and 12 doesn't; neither Collision names an object.
		O("Pelota").SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 12.5f) });
		O("Pelota").SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 12) });
		Assert.Equal(new[] { "clipGolpeFuerte", "clipGolpeSuave" }, Sonidos);
	}
}
