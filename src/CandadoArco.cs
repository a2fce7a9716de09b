/*
 * Opens a lock counted in Globales.cerraduras once the object named Pelota comes within 0.75 units
 * of it on the x–z plane.
 */
using UnityEngine;

[System.Serializable]
public class CandadoArco : MonoBehaviour {	
	private bool activado;
	private GameObject pel;
	private float difx;
	private float difz;
	private float distancia;
	
	public new void Start(){
		Globales.cerraduras += 1;
		activado = true;
		pel	= GameObject.Find("Pelota");
	}

	public new void Update(){
		if (activado){
			difx = pel.transform.position.x - transform.position.x;
			difz = pel.transform.position.z - transform.position.z;
			// Height is ignored, so only horizontal distance counts.
			distancia = Mathf.Sqrt(difx*difx + difz*difz);		
			
			if (distancia < 0.75f){
				renderer.material.color = Color.black;
				Globales.cerraduras -= 1;
				activado = false;
			}
		}
	}
}
