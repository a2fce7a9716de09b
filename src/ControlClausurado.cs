/*
 * Deactivates itself at start whenever Globales.tipojuego is above 1.
 */
using UnityEngine;

[System.Serializable]
public class ControlClausurado : MonoBehaviour {	
	
	public new void Start(){
		if (Globales.tipojuego > 1) gameObject.SetActive(false);
	}

	public new void Update(){
	}
}
