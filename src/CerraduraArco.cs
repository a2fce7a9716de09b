/*
 * Deactivates itself once every counted lock has been opened and the counter is zero.
 */
using UnityEngine;

[System.Serializable]
public class CerraduraArco : MonoBehaviour {	
	
	public new void Start(){
		
	}

	public new void Update(){
		if (Globales.cerraduras == 0) gameObject.SetActive(false);
	}
}
