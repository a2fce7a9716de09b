/*
 * Pushes the body back and forth along x, flipping the push and playing a clip each time it passes
 * ±4.1.
 */
using UnityEngine;

[System.Serializable]
public class Barrera_Horizontal : MonoBehaviour {
	public float frecuencia;
	private int direccion;
	public AudioClip clipArquero;

	public void PlayAudioClip(AudioClip clip)
	{
		audio.clip = clip;
		audio.Play();	
	}

	public new void Start(){	
		// The first push goes toward +x.
		direccion = 1;
	}
	
	public new void Update(){
		this.rigidbody.AddForce(frecuencia*direccion,0,0);
		if (transform.position.x < -4.1f) { PlayAudioClip(clipArquero); direccion = 1;}
		if (transform.position.x > 4.1f) { PlayAudioClip(clipArquero); direccion = -1;}
	}
}
