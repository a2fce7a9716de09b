/*
 * Resets the object to (0, 6, 0), unrotated and at rest, once its z stays beyond
 * Globales.zona_patear.x for over six seconds, only in game type 1.
 */
using UnityEngine;
using System;

[Serializable]
public class ResetFallido : MonoBehaviour
{
		private float timer;
		
		public void Start() 
		{
				timer=0;
		}
		
		public void Update()
		{
				if(Globales.tipojuego == 1)
				{
						if (transform.position.z > Globales.zona_patear.x)
								timer +=Time.deltaTime;
						else
								timer=0;
						if(timer > 6.0f)
								{
				   				transform.position = new Vector3(0 , 6 , 0);
				   				transform.rotation = Quaternion.identity;
				   				rigidbody.velocity = new Vector3(0,0,0);
				   				rigidbody.angularVelocity = new Vector3(0,0,0);
								}
				}
		}

		public void Main(){}
}
