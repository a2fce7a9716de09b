/*
 * Keeps the body within x ±4.55 and z ±6.55 by turning the velocity component back inward.
 */
using UnityEngine;

[System.Serializable]
public class FueraDeLimites : MonoBehaviour {
	
	public new void Update(){
		Vector3 velocidad;
		// Taking Abs and then the sign keeps the velocity pointing inward on every frame; e.g. at
		// x 4.6, vx 2 becomes -2 and stays -2.
		if (transform.position.x < -4.55f || transform.position.x > 4.55f) {velocidad = rigidbody.velocity; velocidad.x = -Mathf.Sign(transform.position.x) * Mathf.Abs(rigidbody.velocity.x); rigidbody.velocity = velocidad;}
		if (transform.position.z < -6.55f || transform.position.z > 6.55f) {
			// Past the z limits, the body only gets through when it is below 2.85 and has |x| ≤
			// 1.19.
			if (transform.position.y > 2.85f) {velocidad = rigidbody.velocity; velocidad.z = -Mathf.Sign(transform.position.z) * Mathf.Abs(rigidbody.velocity.z); rigidbody.velocity = velocidad;}
			else {
				if (transform.position.x < -1.19f || transform.position.x > 1.19f) {velocidad = rigidbody.velocity; velocidad.z = -Mathf.Sign(transform.position.z) * Mathf.Abs(rigidbody.velocity.z); rigidbody.velocity = velocidad;}
			}
		}
	}
}
