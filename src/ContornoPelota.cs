/*
 * Each frame copies target's position and only the y component of its rotation quaternion.
 */
using UnityEngine;

[System.Serializable]
public class ContornoPelota : MonoBehaviour {
	
	public Transform	target;
	
	public new void Update(){
		transform.position = target.position;
		Quaternion rotacion = transform.rotation;
		rotacion.y = target.rotation.y;
		transform.rotation = rotacion;
	}
}
