/*
 * Each frame sets this object's x and z to the target's, minus offset.x and offset.y, leaving its
 * own y unchanged.
 */
using UnityEngine;
using System; 

[Serializable]
public class Sombra : MonoBehaviour 
{
	public Transform target;
	public Vector2 offset;

	void Update () 
	{
		var pos = transform.position;
		pos.x = target.position.x - offset.x;
		pos.z = target.position.z - offset.y;
		transform.position = pos;
	}

	public void Main(){}

}
