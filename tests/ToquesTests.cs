/*
 * Scripts finger touches and checks how they become kicks and dribbles. Each script line is a
 * time, a kind and its values, as in "0.1 touch 1 Moved 384 350"; Patada builds the two-finger
 * kick from a support point.
 */
using UnityEngine;
using Xunit;
using static Escena;

public class ToquesTests
{
	[Fact]
	public void PatadaConDosDedos()
	{
		Jugar(1, 11);
		Jugando();
		Correr(0.35f, Patada(150, 512));
		Assert.True(Pelota.velocity.z > 5);
		// One shot is spent, so 999 becomes 998.
		Assert.Equal(998, Globales.cant_tiros);
		Assert.True(Globales.tiros > 0);
	}

	[Fact]
	public void SinPatadaFueraDeLaZonaOSinTirosYElTiroSeGastaAlEmpezar()
	{
		Jugar(1, 4);
		Jugando();
		// On level 4, where zona_patear.x is 4, the same kick does nothing.
		Correr(0.35f, Patada(150, 512));
		Assert.Equal((0f, 999), (Pelota.velocity.magnitude, Globales.cant_tiros));

		Jugar(1, 11);
		Jugando();
		Globales.cant_tiros = 0;
		Correr(0.35f, Patada(150, 512));
		Assert.Equal((0f, 0), (Pelota.velocity.magnitude, Globales.cant_tiros));

		Globales.cant_tiros = 5;
		// A kicking finger that moves only 50 before lifting gives no speed yet still spends a
		// shot: 5 becomes 4.
		Correr(0.35f, "0 touch 0 Began 150 512\n0.1 touch 1 Began 384 300\n0.2 touch 1 Moved 384 350\n0.25 touch 1 Ended 384 350\n0.3 touch 0 Ended 150 512");
		Assert.Equal((0f, 4), (Pelota.velocity.magnitude, Globales.cant_tiros));
	}

	[Fact]
	public void ElDedoDeApoyoCercaLevantaLaPelota()
	{
		var alturas = new List<float>();
		foreach (int distancia in new[] { 30, 100, 250 })
		{
			Jugar(1, 11);
			Jugando();
			// Supports sit 30, 100 and 250 from the kicking x of 384. The highest point over the
			// next 30 steps falls as the distance grows, and at 250 the ball stays at 0.5.
			Correr(0.25f, Patada(384 - distancia, 512));
			float altura = 0;
			for (int i = 0; i < 30; i++)
			{
				Correr(Motor.Paso);
				altura = Math.Max(altura, O("Pelota").transform.position.y);
			}
			alturas.Add(altura);
		}
		Assert.True(alturas[0] > alturas[1] && alturas[1] > 0.6f, string.Join(" ", alturas));
		Assert.Equal(0.5f, alturas[2]);
	}

	[Fact]
	public void GambetaEmpujaSuaveYDaUnToqueAlSalir()
	{
		const string gambeta = "0 touch 0 Began 150 512\n0.1 touch 1 Began 384 512\n0.15 touch 1 Moved 384 530";
		Jugar(1, 11);
		Jugando();
		Correr(0.2f, gambeta);
		float suave = Pelota.velocity.z;
		// A slow move of 18 only nudges the ball, a jump to 640 adds more than 2 to its speed, and
		// going on to 700 adds nothing.
		Assert.InRange(suave, 0.05f, 1);
		Correr(0.05f, "0 touch 1 Moved 384 640");
		float toque = Pelota.velocity.z;
		Assert.True(toque > suave + 2);
		Correr(0.05f, "0 touch 1 Moved 384 700");
		Assert.True(Pelota.velocity.z <= toque);

		Jugar(1, 7);
		Jugando();
		// Level 7 forbids dribbling, so the same moves leave the ball still.
		Correr(0.3f, gambeta + "\n0.2 touch 1 Moved 384 640");
		Assert.Equal(0, Pelota.velocity.magnitude);
	}

	[Fact]
	public void Modo2CadaJugadorEnSuMitad()
	{
		Jugar(2, 1);
		Jugando();
		// Player 1's touches, at y 200 to 540, send the ball to +z; player 2's, at 490 to 900,
		// send it to -z.
		Correr(0.35f, "0 touch 0 Began 150 200\n0.1 touch 1 Began 384 400\n0.15 touch 1 Moved 384 470\n0.2 touch 1 Moved 384 540\n0.25 touch 1 Ended 384 540");
		Assert.True(Pelota.velocity.z > 5);

		Jugar(2, 1);
		Jugando();
		Correr(0.35f, "0 touch 0 Began 150 900\n0.1 touch 1 Began 384 620\n0.15 touch 1 Moved 384 560\n0.2 touch 1 Moved 384 490\n0.25 touch 1 Ended 384 490");
		Assert.True(Pelota.velocity.z < -5);
	}

	[Fact]
	public void AlLevantarUnDedoLosDemasSeRenumeran()
	{
		Jugar(2, 1);
		Jugando();
		// Touch 2 keeps kicking for player 2 after touch 0 ends.
		Correr(0.4f, "0 touch 0 Began 150 200\n0 touch 1 Began 150 900\n0.05 touch 2 Began 384 620\n0.1 touch 0 Ended 150 200\n0.2 touch 2 Moved 384 560\n0.25 touch 2 Moved 384 490\n0.3 touch 2 Ended 384 490");
		Assert.True(Pelota.velocity.z < -5);

		// Player 1's support lifts and their kicking finger, above player 2's, takes its place;
		// then player 2's support lifts, and player 1 still kicks.
		foreach (int modo in new[] { 2, 3 })
		{
			Jugar(modo, 1);
			Jugando();
			Correr(0.5f, "0 touch 0 Began 150 200\n0 touch 1 Began 150 900\n0.05 touch 2 Began 600 200\n0.1 touch 0 Ended 150 200\n0.15 touch 1 Ended 150 900\n0.2 touch 3 Began 384 400\n0.25 touch 3 Moved 384 470\n0.3 touch 3 Moved 384 540\n0.35 touch 3 Ended 384 540");
			Assert.True(Pelota.velocity.z > 5);
		}
	}

	[Fact]
	public void Modo3PartePorLaAlturaDeLaPelota()
	{
		const string toques = "0 touch 0 Began 150 300\n0.1 touch 1 Began 384 600\n0.15 touch 1 Moved 384 700\n0.2 touch 1 Moved 384 770\n0.25 touch 1 Ended 384 770";
		foreach ((int modo, bool gol) in new[] { (3, true), (2, false) })
		{
			Jugar(modo, 1);
			Jugando();
			// With the ball at z 3, the same touches score for player 1 only in mode 3.
			O("Pelota").transform.position = new Vector3(0, 0.5f, 3);
			Correr(0.35f, toques);
			Assert.Equal(gol ? 1 : 0, Globales.marcador1);
		}
	}

	[Fact]
	public void UnaMarcaPorDedo()
	{
		Jugar(1, 11);
		Correr(0.1f, "0 touch 0 Began 100 100\n0 touch 1 Began 600 100\n0 touch 2 Began 100 900");
		// Each finger gets its own marker, in touch order.
		Assert.Equal(new[] { "bot_touch0", "bot_touch1", "bot_touch2" }, Pantalla.Where(t => t != null && t.StartsWith("bot_touch")));
	}
}
