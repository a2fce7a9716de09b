using UnityEngine;

[System.Serializable]
public class ContornoPelota : MonoBehaviour {
	
	public Transform	target;
	
	public new void Update(){
		Vector3 posicion = transform.position;
		posicion.x = target.position.x;
		transform.position = posicion;
		posicion = transform.position;
		posicion.y = target.position.y;
		transform.position = posicion;
		posicion = transform.position;
		posicion.z = target.position.z;
		transform.position = posicion;
		Quaternion rotacion = transform.rotation;
		// Only the raw quaternion y component is copied, and x, z and w keep this object's values.
		rotacion.y = target.rotation.y;
		transform.rotation = rotacion;
	}
}
