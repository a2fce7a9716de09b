/*
 * Turns touches into kicks and drags on a ball object, using the second simultaneous finger as the
 * control finger. Each frame Update reads the touch count, records the first finger's start point
 * and its distance from the ball on screen, and then runs a small state machine on the second
 * finger: 0 idle, 1 swipe that kicks the ball when it reaches it, 2 drag that carries the ball
 * under the finger. The touch data and the swipe angle are public statics, so other scripts can
 * read them without holding a reference to this component.
 */
using UnityEngine;
using System;

[Serializable]
public class TouchControls_backup_v1 : MonoBehaviour
{
	 [NonSerialized]
	 public static Vector2 inicio_touch0;
	 [NonSerialized]
	 public static Vector2 inicio_touch1;
	 [NonSerialized]
	 public static Vector2 delta_touch0;
	 [NonSerialized]
	 public static Vector2 delta_touch1;
	 [NonSerialized]
	 public static Vector2 old_touch0;
	 [NonSerialized]
	 public static Vector2 old_touch1;
	 [NonSerialized]
	 public static float angulo0;
	 [NonSerialized]
	 public static float angulo1;
	 [NonSerialized]
	 public static int contador;
	 private float time_threshold0;
	 private float time_threshold1;
	 [NonSerialized]
	 public static Touch touch0;
	 [NonSerialized]
	 public static Touch touch1;
	 [NonSerialized]
	 public static float tiempo_swipe0;
	 [NonSerialized]
	 public static float tiempo_swipe1;
	 [NonSerialized]
	 public static float velocidad_swipe0;
	 [NonSerialized]
	 public static float velocidad_swipe1;
	 [NonSerialized]
	 public static string tipo_touch0;
	 [NonSerialized]
	 public static string tipo_touch1;
	 [NonSerialized]
	 public static bool release0;
	 [NonSerialized]
	 public static bool release1;
	 private int threshold_angulo;
	 private float dif_angulos;
	 public GameObject pelota;
	 private Vector3 pelota_screen;
	 private float dist_pelota0;
	 private float dist_pelota1;
	 private int estado;
	 private Vector3 pos_contacto;
	 private Vector3 fuerza_tiro;
	 public Camera camara;
	 private float diametro_pelota;
	 private float gambeta;
	 private Vector2 drag_offset;
	 private Vector2 pelota_offset;
	 /// <summary>
	 /// Resets the shared statics and the state machine to idle; the hit radius is set once here
	 /// and is not refreshed if the screen density changes later.
	 /// </summary>
	 public virtual void  Start (){
		delta_touch0 = new Vector2 (0, 0);
		delta_touch1 = new Vector2 (0, 0);
		tiempo_swipe0 = 0;
		tiempo_swipe1 = 0;
		angulo0 = 0;
		angulo1 = 0;
		release0 = false;
		release1 = false;
		time_threshold0 = 0;
		time_threshold1 = 0;
		threshold_angulo = 20;
		estado = 0;
		// Hit radius in pixels is half an inch of screen, e.g. 160 at 320 dpi. Globales.dpi is used
		// because Screen.dpi can be 0 on some devices, which would make the ball impossible to touch.
		diametro_pelota = Globales.dpi / 2;
		gambeta = 0.3f;
	}
	 public virtual void  Update (){
		contador = Input.touchCount;
		// Lifting every finger always ends any swipe or drag in progress.
		if (contador == 0) {
			estado = 0;
		}else {
			if (contador > 0) {
				// The first finger never changes estado, but its start distance (dist_pelota0)
				// later sets how low the kick contact point sits.
				touch0 = Input.GetTouch (0);
				if (touch0.phase == TouchPhase.Began) {
					inicio_touch0 = touch0.position;
					pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
					dist_pelota0 = Mathf.Sqrt ((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x) + (touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y));
					print ("Distancia a la pelota (ID0): " + dist_pelota0);
				}
				old_touch0 = touch0.position;
			}
			if (contador > 1) {
				touch1 = Input.GetTouch (1);
				if (touch1.phase == TouchPhase.Began) {
					inicio_touch1 = touch1.position;
					tiempo_swipe1 = 0;
					pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
					dist_pelota1 = Mathf.Sqrt ((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x) + (touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y));
					// A second finger that lands outside the hit radius starts a swipe; one that
					// lands inside grabs the ball for dragging.
					if (dist_pelota1 >= diametro_pelota) {
						estado = 1;
					}else {
						estado = 2;
						// Remembering where on the ball the finger grabbed keeps the ball from
						// jumping to centre itself under the finger while dragging.
						drag_offset.x = touch1.position.x - pelota_screen.x;
						drag_offset.y = touch1.position.y - pelota_screen.y;
					}
				}
				if (touch1.phase == TouchPhase.Moved) {
					pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
					dist_pelota1 = Mathf.Sqrt ((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x) + (touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y));
					if (estado == 1) {
						// Swipe time keeps growing while the finger moves, so a slower swipe
						// produces a weaker kick.
						tiempo_swipe1 += Time.deltaTime;
						// The kick fires on every Moved frame in which the finger is inside the
						// ball's radius, so a swipe across the ball can push it over several
						// frames.
						if (dist_pelota1 < diametro_pelota) {
							if (pelota.transform.position.y < 1.5f) {
								// The camera's height above the ball is used as depth, which puts
								// the point on the ball's plane when the camera looks straight
								// down.
								pos_contacto = camara.ScreenToWorldPoint (new Vector3 (touch1.position.x, touch1.position.y, camara.transform.position.y - pelota.transform.position.y));
								// If the first finger started within the radius, the ratio caps at
								// 1 and contact is 0.5 below the ball's centre; at twice the
								// radius it is 0.25 below.
								pos_contacto.y = pelota.transform.position.y - 0.5f * Mathf.Min(1, diametro_pelota / dist_pelota0);
								angulo1 = Mathf.Atan2 (inicio_touch1.x - touch1.position.x, inicio_touch1.y - touch1.position.y);
								angulo1 *= Mathf.Rad2Deg;
								// Horizontal force is the swipe vector from start to current
								// position, with screen x mapped to world x and screen y to world
								// z; the vertical part is the contact depth times 300.
								fuerza_tiro = new Vector3 (-(inicio_touch1.x - touch1.position.x), (pelota.transform.position.y - pos_contacto.y) * 300, -(inicio_touch1.y - touch1.position.y));
								// Example: a swipe of (100, 200) pixels taking 0.5 s is divided by
								// 2.905, giving about (34.4, y, 68.8).
								fuerza_tiro /= tiempo_swipe1 * 5.81f;
								pelota.rigidbody.AddForceAtPosition (fuerza_tiro, pos_contacto);
							}
						}
					}else {
						if (estado == 2) {
							// Dragging only takes effect while the ball is near the ground, so a
							// ball in the air cannot be grabbed.
							if (pelota.transform.position.y < 0.75f) {
								pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
								pos_contacto = camara.ScreenToWorldPoint (new Vector3 (touch1.position.x - drag_offset.x, touch1.position.y - drag_offset.y, camara.transform.position.y - pelota.transform.position.y));
								// Height is pinned at 0.51 so the dragged ball stays on the ground
								// plane.
								pelota.rigidbody.MovePosition (new Vector3 (pos_contacto.x, 0.51f, pos_contacto.z));
								pelota_offset = new Vector2 (touch1.position.x - drag_offset.x - pelota_screen.x, touch1.position.y - drag_offset.y - pelota_screen.y);
								// Rotating by the screen gap between the held point and the ball
								// gives the look of rolling.
								pelota.transform.Rotate (pelota_offset.x, 0, pelota_offset.y);
								// Clearing both velocities stops earlier physics motion from
								// carrying the ball away from the finger.
								pelota.rigidbody.velocity = new Vector3 (0, 0, 0);
								pelota.rigidbody.angularVelocity = new Vector3 (0, 0, 0);
							}
						}
					}
				}
				// Releasing the second finger ends the interaction even if the first finger is
				// still down.
				if (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled) {
					estado = 0;
				}
			}
		}
	}
}
