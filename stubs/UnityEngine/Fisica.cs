// Stand-in for the Unity engine: rigid bodies moved by forces and gravity, with no contact
// detection; the host sends the contacts.
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;
		Vector3 fuerzas;

		public void AddForce(Vector3 fuerza) { fuerzas = fuerzas + fuerza; }

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		/// <summary>The turn that an off-centre push gives is not simulated.</summary>
		public void AddForceAtPosition(Vector3 fuerza, Vector3 posicion) { AddForce(fuerza); }

		public void MovePosition(Vector3 posicion) { transform.position = posicion; }

		internal void Paso(float paso)
		{
			if (!isKinematic)
			{
				velocity = velocity + fuerzas * (paso / mass);
				if (useGravity) velocity.y -= 9.81f * paso;
				velocity = velocity * (1 / (1 + drag * paso));
				Vector3 p = transform.position + velocity * paso;
				if (p.y < 0.5f)
				{
					p.y = 0.5f;
					if (velocity.y < 0) velocity.y = 0;
				}
				transform.position = p;
			}
			fuerzas = Vector3.zero;
		}
	}

	public static class Physics
	{
		/// <summary>Moves every non-kinematic body of an active object by one step of that many seconds.</summary>
		public static void Simulate(float paso)
		{
			foreach (GameObject o in GameObject.vivos.Where(o => o.activeSelf).ToList())
				o.rigidbody?.Paso(paso);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}
}
