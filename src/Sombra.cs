using UnityEngine;
using System; 

[Serializable]
public class Sombra : MonoBehaviour 
{
	public Transform target;
	public Vector2 offset;

	void Update () 
	{
		// Only x and z follow the target minus offset; the shadow's own height stays fixed.
		float targetX = target.position.x - offset.x; 
		var pos = transform.position;
		pos.x = targetX;
		transform.position = pos;

		float targetZ = target.position.z - offset.y; 
		pos = transform.position;
		pos.z = targetZ;
		transform.position = pos;
	}

	public void Main(){}

}
