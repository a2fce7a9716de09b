/*
 * Handles the same two-finger ball control as the earlier variant, but kicks and drags are only
 * allowed in bands along the ball's z position, and dragging pushes the ball with forces instead
 * of moving it directly. The first finger only records its start point and its distance from the
 * ball. The second finger selects estado 2 when it lands on the ball and the ball is before
 * Globales.zona_patear.x. It selects estado 1 when it lands off the ball and the ball lies
 * strictly between zona_patear.x and zona_patear.y. Otherwise estado keeps its previous value.
 */
using UnityEngine;
using System;

[Serializable]
public class TouchControls_backup_v2 : MonoBehaviour
{
	 [NonSerialized]
	 public static Vector2 inicio_touch0;
	 [NonSerialized]
	 public static Vector2 inicio_touch1;
	 [NonSerialized]
	 public static float angulo1;
	 [NonSerialized]
	 public static int contador;
	 [NonSerialized]
	 public static Touch touch0;
	 [NonSerialized]
	 public static Touch touch1;
	 [NonSerialized]
	 public static Touch touch2;
	 [NonSerialized]
	 public static Touch touch3;
	 [NonSerialized]
	 public static float tiempo_swipe0;
	 [NonSerialized]
	 public static float tiempo_swipe1;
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
	 public virtual void  Start (){
		tiempo_swipe0 = 0;
		tiempo_swipe1 = 0;
		angulo1 = 0;
		estado = 0;
		diametro_pelota = Globales.dpi / 2;
		// A lower force factor than the earlier variant; it scales each drag push.
		gambeta = 0.2f;
	}
	 public virtual void  Update (){
	contador = Input.touchCount;
	 // No fingers means no interaction, whatever state the second finger left behind.
	 if (contador == 0) {
	  estado = 0;
	 } else {
	  if (contador > 0) {
	   touch0 = Input.GetTouch (0);
	   if (touch0.phase == TouchPhase.Began) {
	    inicio_touch0 = touch0.position;
	    pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
	    dist_pelota0 = Mathf.Sqrt ((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x) + (touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y));
	    print ("Distancia a la pelota (ID0): " + dist_pelota0);
	   }
	  }
	  if (contador > 1) {
	   touch1 = Input.GetTouch (1);
	   if (touch1.phase == TouchPhase.Began) {
	    inicio_touch1 = touch1.position;
	    tiempo_swipe1 = 0;
	    pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
	    dist_pelota1 = Mathf.Sqrt ((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x) + (touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y));
	    // Both z checks are strict, so a ball exactly at zona_patear.x is neither draggable nor
	    // kickable.
	    if (dist_pelota1 < diametro_pelota) {
	     if (pelota.transform.position.z < (Globales.zona_patear.x)) {
	      estado = 2;
	      drag_offset.x = touch1.position.x - pelota_screen.x;
	      drag_offset.y = touch1.position.y - pelota_screen.y;
	     }
	    } else {
	     if (pelota.transform.position.z > (Globales.zona_patear.x)) {
	      if (pelota.transform.position.z < (Globales.zona_patear.y)) {
	       estado = 1;
	      }
	     }
	    }
	   }
	   if (touch1.phase == TouchPhase.Moved) {
	    pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
	    dist_pelota1 = Mathf.Sqrt ((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x) + (touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y));
	    if (estado == 1) {
	     // The kick path matches the earlier variant: elapsed swipe time divides the force, and
	     // the contact height depends on the first finger's starting distance.
	     tiempo_swipe1 += Time.deltaTime;
	     if (dist_pelota1 < diametro_pelota) {
	      if (pelota.transform.position.y < 1.5f) {
	       pos_contacto = camara.ScreenToWorldPoint (new Vector3 (touch1.position.x, touch1.position.y, camara.transform.position.y - pelota.transform.position.y));
	       // Example: a first-finger start distance of twice the hit radius places the contact
	       // point 0.25 below the ball's centre.
	       pos_contacto.y = pelota.transform.position.y - 0.5f * Mathf.Min(1, diametro_pelota / dist_pelota0);
	       angulo1 = Mathf.Atan2 (inicio_touch1.x - touch1.position.x, inicio_touch1.y - touch1.position.y);
	       angulo1 *= Mathf.Rad2Deg;
	       fuerza_tiro = new Vector3 (-(inicio_touch1.x - touch1.position.x), (pelota.transform.position.y - pos_contacto.y) * 300, -(inicio_touch1.y - touch1.position.y));
	       // Example: a 0.2 s swipe divides the force by 1.162, so faster swipes kick harder.
	       fuerza_tiro /= (tiempo_swipe1 * 5.81f);
	       pelota.rigidbody.AddForceAtPosition (fuerza_tiro, pos_contacto);
	      }
	     }
	    } else {
	     if (estado == 2) {
	      if (pelota.transform.position.y < 0.75f) {
	       pelota_screen = camara.WorldToScreenPoint (pelota.transform.position);
	       
	       // The push is proportional to how far the finger has moved from the point it grabbed;
	       // at 0.2, a finger 50 pixels to the right of that point adds force 10 along world x.
	       pelota.rigidbody.AddForce ((touch1.position.x - pelota_screen.x - drag_offset.x)*gambeta, (0), (touch1.position.y - pelota_screen.y - drag_offset.y)*gambeta);
	       // The distance is measured to the ball's centre, ignoring the grab offset, to test
	       // whether the finger has slipped off the ball.
	       dist_pelota1 = Mathf.Sqrt ((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x) + (touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y));
	       if (dist_pelota1 > diametro_pelota) {
	        // When the finger leaves the radius the ball gets one push at full strength, five
	        // times the per-frame drag push, and dragging ends until a new touch begins.
	        pelota.rigidbody.AddForce (touch1.position.x - pelota_screen.x - drag_offset.x, (0), touch1.position.y - pelota_screen.y - drag_offset.y);
	        estado = 0;
	       }
	      }
	     }
	    }
	   }
	   // Releasing or cancelling the second finger always returns to idle.
	   if (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled) {
	    estado = 0;
	   }
	  }
	 }
}
}
