using UnityEngine;
using Xunit;
using static Escena;

public class PartidaTests
{
	[Fact]
	public void J1_ArranqueLeeOEscribeLosAjustes()
	{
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
	public void J1_SoloUnDpiEstrictamenteEntre72Y600()
	{
		Jugar(1, 1);
		foreach ((float pantalla, float usado) in new[] { (72f, 132f), (73f, 73f), (599f, 599f), (600f, 132f) })
		{
			Screen.dpi = pantalla;
			GameObject.Find("Globales").SendMessage("Start");
			Assert.Equal(usado, Globales.dpi);
		}
		Screen.dpi = 132;
	}
}
