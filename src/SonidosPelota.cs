/*
 * Plays one of two clips on this object's AudioSource on every collision, chosen by impact speed.
 */
using UnityEngine;
using System;

[Serializable]
public class SonidosPelota : MonoBehaviour 
{
	public AudioClip clipGolpeFuerte; 
	public AudioClip clipGolpeSuave; 
	
	private float umbral_impacto;

	public void PlayAudioClip(AudioClip clip)
	{
		audio.clip = clip;
		audio.Play();
	}
 
	public void Start() 
	{
		umbral_impacto=12;
	}
	
	public void OnCollisionEnter(Collision collision) 
	{
		// Relative speed above 12 (for example 15) picks clipGolpeFuerte; 12 or below picks
		// clipGolpeSuave.
		if(collision.relativeVelocity.magnitude > umbral_impacto)
		    PlayAudioClip(clipGolpeFuerte); 
		else
		   PlayAudioClip(clipGolpeSuave);// Escucho el sonido grabado
	}

	public void Main(){}
}
