/*
 * Counts itself as one lock in Globales.cerraduras at start, releases that lock once when hit hard
 * enough, then sinks out of view.
 */
using UnityEngine;

[System.Serializable]
public class Barrera_derribable : MonoBehaviour {	
	private float umbral_derribe;
	private bool derribado;	
	
	public AudioClip clipDerribado;

	public void PlayAudioClip(AudioClip clip)
	{
		audio.clip = clip;
		audio.Play();	
	}

	public new void Start(){		
		umbral_derribe = 5;	
		Globales.cerraduras += 1;
		derribado = false;
	}
	
	public new void Update(){
		if (derribado){
			// Sinks 0.1 per frame until it is at or below -1.28.
			if (transform.position.y > -1.28f){
				Vector3 posicion = transform.position;
				posicion.y = transform.position.y - 0.1f;
				transform.position = posicion;
			}
		}
	}	
	
	public new void OnCollisionEnter(Collision collision) {
		// A hit above relative speed 5 counts once, because derribado blocks any later decrement.
		if (collision.relativeVelocity.magnitude > umbral_derribe && !derribado){
			derribado = true;
			Globales.cerraduras -= 1;	
			PlayAudioClip(clipDerribado);
		}
	}
}
