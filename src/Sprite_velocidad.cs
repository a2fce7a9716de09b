/*
 * Keeps the attached Animator's playback speed at 0.4, reapplying it every frame so other changes
 * get overwritten.
 */
using UnityEngine;
using System;

[Serializable]
public class Sprite_velocidad : MonoBehaviour 
{
	private Animator animator; 
	
	public void Start() 
	{
		animator = GetComponent(typeof(Animator)) as Animator; 
	}
	
	public void Update() 
	{
	  	animator.speed = 0.4f;
	}

	public void Main(){}

}
