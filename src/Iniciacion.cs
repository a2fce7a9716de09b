using UnityEngine;

[System.Serializable]
public partial class Iniciacion : MonoBehaviour {

	/// <summary>
	/// Fields are public so the Unity Inspector serializes them; each must be assigned there, as
	/// nothing here sets them.
	/// </summary>
	public Transform pelota;
	public GameObject Barrera;
	public GameObject Barrera_hor;
	public GameObject Valla_alta;
	public GameObject Valla_baja;
	public GameObject Candado_arco;
	public GameObject Trompo_rapido;
	public GameObject Trompo_medio;
	public GameObject Trompo_lento;
	public GameObject Trompo_acc;
	public GameObject Derribable;
	public GameObject Sombra_derribable;
	/// <summary>
	/// Sprite groups are GameObjects, not Sprite assets.
	/// </summary>
	public GameObject Sprites_alto;
	public GameObject Sprites_bajo;
	public GameObject Sprites_gambeta;

	/// <summary>
	/// Runs on each load of Cancha, before the Start of the locks, ZonaPatear and GUI_match_control
	/// that add to or read these values: a new match, with only the objects and rules of its level,
	/// as its tutorial text tells. Levels past 10, and modes 2 and 3, play on the plain pitch.
	/// </summary>
	public void Awake()
	{
		Globales.estado_partida = "jugandose";
		Globales.cerraduras = 0;
		Globales.cant_tiros = 999;
		Globales.gambeta = true;
		Globales.zona_patear = new Vector2(6, -6);
		Globales.timer = 0;
		Globales.timer_tipo = 0;
		GameObject[] objetos = { Barrera, Barrera_hor, Valla_alta, Valla_baja, Candado_arco, Trompo_rapido, Trompo_medio, Trompo_lento, Trompo_acc, Derribable, Sombra_derribable, Sprites_alto, Sprites_bajo, Sprites_gambeta };
		foreach (GameObject objeto in objetos) objeto.SetActive(false);
		if (Globales.tipojuego != 1) return;
		switch (Globales.nivel)
		{
			case 2: Valla_baja.SetActive(true); Sprites_bajo.SetActive(true); break;
			case 3: Valla_alta.SetActive(true); Sprites_alto.SetActive(true); break;
			case 4: Sprites_gambeta.SetActive(true); Globales.zona_patear = new Vector2(4, 2); break;
			case 5: Barrera.SetActive(true); break;
			case 6: Barrera_hor.SetActive(true); Globales.timer = 15; Globales.timer_tipo = 1; break;
			case 7: Globales.gambeta = false; Globales.cant_tiros = 1; break;
			case 8: Candado_arco.SetActive(true); break;
			case 9: Derribable.SetActive(true); Sombra_derribable.SetActive(true); Globales.timer = 30; Globales.timer_tipo = 1; break;
			case 10: Trompo_lento.SetActive(true); Globales.timer = 20; Globales.timer_tipo = 2; break;
		}
	}

}
