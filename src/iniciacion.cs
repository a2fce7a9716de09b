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

}
