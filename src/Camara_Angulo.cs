/*
 * Moves and tilts the object from device tilt, with each axis clamped to ±0.5.
 */
using UnityEngine;

[System.Serializable]
public class Camara_Angulo : MonoBehaviour {
	private Vector2 aceleracion;	
	
	public new void Start(){
		aceleracion.x = 0;
		aceleracion.y = 0;
	}
	
	public new void Update(){
		aceleracion.x = Input.acceleration.x;
		aceleracion.y = Input.acceleration.y;
		
		if (aceleracion.x < -0.5f) aceleracion.x = -0.5f;
		if (aceleracion.x > 0.5f) aceleracion.x = 0.5f;
		if (aceleracion.y < -0.5f) aceleracion.y = -0.5f;
		if (aceleracion.y > 0.5f) aceleracion.y = 0.5f;
		
		Vector3 posicion = transform.position;
		// The clamp limits position to ±2.5 units and angles to ±10°; e.g. an x tilt of 0.8 clamps
		// to 0.5, giving x = -2.5 and a 10° z rotation.
		posicion.x = -aceleracion.x * 5;
		posicion.z = aceleracion.y * 5;
		transform.position = posicion;
		
		transform.eulerAngles = new Vector3(aceleracion.y*20,0,aceleracion.x*20);
	}
}
