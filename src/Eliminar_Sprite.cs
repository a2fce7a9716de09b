/*
 * Deactivates itself on the first frame tiempo_partida is not below -5.
 */
using UnityEngine;

[System.Serializable]
public class Eliminar_Sprite : MonoBehaviour {	
	
	public new void Update(){
		if (!(Globales.tiempo_partida <-5)) gameObject.SetActive(false);
	}
}
