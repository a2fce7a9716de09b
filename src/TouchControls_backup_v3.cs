/*
 * Turns touch input into kicks and dribbles on a ball with a physics body, once per frame in
 * Update, for three match modes chosen by Globales.tipojuego, and only while the game is unpaused
 * and Globales.estado_partida is "jugandose". Each touch is measured by its pixel distance from
 * the ball's screen position. A kicking finger that starts away from the ball arms a kick (state
 * 1) and pushes the ball when it swipes onto it, while one that starts on the ball drags it (state
 * 2). Mode 1 uses touch 0 as the standing finger and touch 1 as the kicking finger; modes 2 and 3
 * split touches between two players and track each player's fingers as indices into
 * Input.GetTouch, shifting them when a lower-indexed touch ends. Swipe start, timing and angle
 * live in public static fields that other code can read.
 */
using UnityEngine;

[System.Serializable]
public class TouchControls_backup_v3 : MonoBehaviour
{	
	/// <summary>
	/// The ball that all touches are measured against and pushed; its rigidbody receives every
	/// force applied here.
	/// </summary>
	public GameObject pelota;
	/// <summary>
	/// Ball centre in screen pixels from WorldToScreenPoint, refreshed before each distance test
	/// because the ball moves between frames.
	/// </summary>
	Vector3 pelota_screen;
	
	/// <summary>
	/// Mode 1 pixel distances from the ball's screen centre, for touch 0 (the standing finger) and
	/// touch 1 (the kicking finger).
	/// </summary>
	float dist_pelota0;
	float dist_pelota1;
	
	/// <summary>
	/// Modes 2 and 3 pixel distances per player; the fields ending in a belong to the standing
	/// finger, those ending in p to the kicking finger. The standing distance sets how low the
	/// contact point sits when that player kicks.
	/// </summary>
	float dist_pelota_P1a;
	float dist_pelota_P1p;
	float dist_pelota_P2a;
	float dist_pelota_P2p;

	/// <summary>
	/// Per-player finger state: 0 idle, 1 kick armed (the finger began off the ball), 2 dribbling
	/// (the finger began on the ball). It goes back to 0 when the kicking finger ends or all
	/// fingers lift.
	/// </summary>
	int estado1;
	int estado2;
	
	/// <summary>
	/// Screen position where each player's kicking swipe began; the vector from here to the current
	/// touch sets both the shot direction and the horizontal force.
	/// </summary>
	public static Vector2 inicio_touch_p1;
	public static Vector2 inicio_touch_p2;
	
	Vector3 pos_contacto;
	Vector3 fuerza_tiro;
	
	/// <summary>
	/// Swipe direction in degrees, recomputed at every kick push from Atan2 of (start minus
	/// current), taking x before y.
	/// </summary>
	public static float angulo_p1;
	public static float angulo_p2;
	
	public Camera camara;
	
	/// <summary>
	/// Touch count for this frame and the last touches read. In modes 2 and 3, touch0 holds each
	/// touch in turn inside the loop, so after Update it holds the highest-indexed touch of the
	/// frame.
	/// </summary>
	public static int contador;
	public static Touch touch0;
	public static Touch touch1;
	public static Touch touch2;
	public static Touch touch3;
	
	/// <summary>
	/// Pixel threshold set to half of Globales.dpi in Start. A touch counts as on the ball when its
	/// distance from the ball's screen centre is below this value. gambeta scales the per-frame
	/// dribble force.
	/// </summary>
	float diametro_pelota;
	float gambeta;
	
	/// <summary>
	/// Time the kicking finger has spent moving since it began, summed from Time.deltaTime on Moved
	/// frames only. A quicker swipe gives a smaller divisor and so a harder shot.
	/// </summary>
	public static float tiempo_swipe_p1;
	public static float tiempo_swipe_p2;
	
	/// <summary>
	/// Finger offset from the ball centre at the moment a dribble began. It is subtracted each
	/// frame, so the ball is pulled only by how far the finger has drifted from its grip point, not
	/// by where on the ball it first touched.
	/// </summary>
	Vector2 drag_offset_p1;
	Vector2 drag_offset_p2;
	Vector2 pelota_offset;

	/// <summary>
	/// Touch indices into Input.GetTouch for each player's standing and kicking finger in modes 2
	/// and 3, or -1 when the slot is empty. A player's first finger becomes the standing one and
	/// the second becomes the kicking one.
	/// </summary>
	int pie_apoyo1;
	int pie_patea1;
	int pie_apoyo2;
	int pie_patea2;
	
	/// <summary>
	/// Clears the swipe timers and states and marks all four finger slots empty (-1), which the
	/// mode 2 and 3 Began logic needs in order to assign standing and kicking fingers.
	/// </summary>
	public virtual void  Start (){
		tiempo_swipe_p1=0;
		tiempo_swipe_p2=0;
		
		angulo_p1=0;
		
		estado1=0;
		estado2=0;
		
		diametro_pelota=Globales.dpi/2;
		gambeta=0.2f;
	
		pie_apoyo1=-1;
		pie_patea1=-1;
		pie_apoyo2=-1;
		pie_patea2=-1;
	}

	/// <summary>
	/// Each branch runs only for its Globales.tipojuego value while the game is unpaused and in
	/// play. Otherwise touches are ignored, and all state, armed kicks included, is left as it was.
	/// </summary>
	public virtual void  Update (){
		if(Globales.tipojuego==1 && Globales.enpausa==false && Globales.estado_partida=="jugandose"){
			contador=Input.touchCount;
			
			// With no fingers down the kick state is cleared, so an armed kick never survives a
			// full lift.
			if(contador==0)estado1=0;
			else if(contador>0){
				touch0=Input.GetTouch(0);
				// Touch 0 only feeds dist_pelota0, which later sets the kick's contact height;
				// this touch never pushes the ball itself.
				if(touch0.phase==TouchPhase.Began){
					pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
					dist_pelota0=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
				}
				if(touch0.phase==TouchPhase.Moved){
					pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
					dist_pelota0=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
				}
			}
			
			// In this mode the kicking finger is always touch index 1, so a kick needs two fingers
			// down.
			if(contador>1){
				touch1=Input.GetTouch(1);
			
				if(touch1.phase==TouchPhase.Began){
					// A new kicking finger restarts the swipe, resetting its start point and timer
					// before the on-ball test.
					inicio_touch_p1=touch1.position;
					tiempo_swipe_p1=0;
					
					pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
					
					dist_pelota1=Mathf.Sqrt((touch1.position.x-pelota_screen.x)*(touch1.position.x-pelota_screen.x) + (touch1.position.y-pelota_screen.y)*(touch1.position.y-pelota_screen.y));					
					// Starting at least diametro_pelota away arms a kick, but only when the ball's
					// z lies strictly between Globales.zona_patear.y and Globales.zona_patear.x
					// and a shot is left. The shot is taken from Globales.cant_tiros at this
					// moment, whether or not the swipe later reaches the ball.
					if(dist_pelota1>=diametro_pelota){
						if(pelota.transform.position.z<Globales.zona_patear.x){
							if(pelota.transform.position.z>Globales.zona_patear.y){
								if(Globales.cant_tiros>0){
									estado1=1;
									Globales.cant_tiros--;
								}
							}
						}
					} else if(Globales.gambeta==true){
						// Starting on the ball drags it instead when Globales.gambeta is on; with
						// it off, estado1 is left unchanged.
						estado1=2;
					
						drag_offset_p1.x=touch1.position.x-pelota_screen.x;
						drag_offset_p1.y=touch1.position.y-pelota_screen.y;
					}
				}
				
				if(touch1.phase==TouchPhase.Moved) {
					// The distance is recomputed from the fresh ball screen position, so a swipe
					// that meets a moving ball is still detected.
					pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
					dist_pelota1=Mathf.Sqrt((touch1.position.x-pelota_screen.x)*(touch1.position.x-pelota_screen.x) + (touch1.position.y-pelota_screen.y)*(touch1.position.y-pelota_screen.y));
				
					// While a kick is armed the timer grows, and the push happens on any Moved
					// frame where the touch is within diametro_pelota of the ball and the ball is
					// below 1.5 units. estado1 stays at 1, so each further Moved frame over the
					// ball pushes again and adds to Globales.tiros again.
					if(estado1==1){
						tiempo_swipe_p1+=Time.deltaTime;
						if(dist_pelota1<diametro_pelota){
							if(pelota.transform.position.y<1.5f){
								// The depth passed in is the vertical gap between camera and ball,
								// so the touch lands at the ball's height only when the camera
								// looks straight down. The y value is then overwritten below.
								pos_contacto=camara.ScreenToWorldPoint(new Vector3(touch1.position.x,touch1.position.y,camara.transform.position.y-pelota.transform.position.y));
								// The contact point is placed below the ball centre by half the
								// ratio of the ball size to the standing finger's distance. For
								// example, with a size of 160 and the standing finger 320 px away,
								// it sits 0.25 below. A closer standing foot lowers the contact
								// point, down to the ball's bottom, giving more lift.
								pos_contacto.y=pelota.transform.position.y-0.5f*Mathf.Min(1,diametro_pelota/dist_pelota0);
								// The angle is measured from the downward screen direction: a
								// swipe straight down gives 0, straight up 180 and straight right
								// -90. A swipe from (100,100) to (160,400) gives about -168.7.
								angulo_p1=Mathf.Atan2(inicio_touch_p1.x-touch1.position.x,inicio_touch_p1.y-touch1.position.y);
								angulo_p1*=Mathf.Rad2Deg;
								
								// The horizontal force is current minus start, with screen x
								// mapped to world x and screen y to world z, so the ball goes the
								// way the finger moved. The upward part is 300 times how far the
								// contact point sits below the centre. Start (100,100), current
								// (160,400), 0.2 s and contact 0.25 below give (60, 75, 300)
								// divided by 1.162, about (51.6, 64.5, 258.2).
								fuerza_tiro=new Vector3(-(inicio_touch_p1.x-touch1.position.x),(pelota.transform.position.y-pos_contacto.y)*300,-(inicio_touch_p1.y-touch1.position.y));
								fuerza_tiro/=(tiempo_swipe_p1*5.81f);
								
								// The force is applied at the contact point rather than the
								// centre, so an off-centre point adds spin as well as push.
								pelota.rigidbody.AddForceAtPosition(fuerza_tiro,pos_contacto);
							
								Globales.tiros++;
							}
						}
					} else if(estado1==2){
						// Dribbling acts only while the ball is below 0.75 units. Each Moved frame
						// pulls the ball by 0.2 times the finger's drift from its grip point. For
						// example, a grip offset of (10, 0) with the finger now 50 px right of the
						// ball centre gives a force of 8 along x.
						if(pelota.transform.position.y<0.75f){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							pelota.rigidbody.AddForce((touch1.position.x-pelota_screen.x-drag_offset_p1.x)*gambeta,0,(touch1.position.y-pelota_screen.y-drag_offset_p1.y)*gambeta);
						
							dist_pelota1=Mathf.Sqrt((touch1.position.x-pelota_screen.x)*(touch1.position.x-pelota_screen.x) + (touch1.position.y-pelota_screen.y)*(touch1.position.y-pelota_screen.y));
							// Once the finger is more than diametro_pelota from the ball, the
							// dribble ends with one full, unscaled push along the same vector, and
							// the state returns to idle.
							if(dist_pelota1>diametro_pelota){
								pelota.rigidbody.AddForce(touch1.position.x-pelota_screen.x-drag_offset_p1.x,0,touch1.position.y-pelota_screen.y-drag_offset_p1.y);
								estado1=0;
							}
						}
					}
				}
			
				// Lifting or losing the kicking finger disarms it. A shot taken from cant_tiros at
				// Began is not given back.
				if(touch1.phase==TouchPhase.Ended||touch1.phase==TouchPhase.Canceled){
					estado1=0;
				}
			}
		} else if(Globales.tipojuego==2 && Globales.enpausa==false && Globales.estado_partida=="jugandose"){
			// Two-player mode: touches are split by screen half, with player 1 below the middle
			// and player 2 above. Nothing in this mode checks the kicking zone, cant_tiros or
			// Globales.gambeta.
			contador=Input.touchCount;
			
			// With no fingers down, both states and all four slots are cleared, so both players
			// start fresh on their next touches.
			if(contador==0){
				estado1=0;
				estado2=0;

				pie_apoyo1=-1;
				pie_apoyo2=-1;
				pie_patea1=-1;
				pie_patea2=-1;
			} else if(contador>0){
				
				// Every touch is handled in index order, and its index i is what the slots store.
				// Began, Moved and Ended are each tested for the same touch.
				for(int i=0;i<contador;i++){
					touch0=Input.GetTouch(i);
					
					if(touch0.phase==TouchPhase.Began){
						// Screen.height/2 is integer division, so on an odd height the middle row
						// goes to player 2.
						if(touch0.position.y<Screen.height/2){
							// A player's first finger is the standing one, and its distance is
							// kept for the contact-height formula. A third finger on the same
							// side, while both slots are full, is ignored.
							if(pie_apoyo1==-1){
								pie_apoyo1=i;
								
								pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
								dist_pelota_P1a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
							} else if(pie_patea1==-1){
								pie_patea1=i;
					
								inicio_touch_p1=touch0.position;
								tiempo_swipe_p1=0;
							
								pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							
								dist_pelota_P1p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
								// The second finger's role depends on where it starts: on the ball
								// it drags the ball using the stored grip offset, anywhere else it
								// arms a kick.
								if(dist_pelota_P1p<diametro_pelota){
									estado1=2;
									
									drag_offset_p1.x=touch0.position.x-pelota_screen.x;
									drag_offset_p1.y=touch0.position.y-pelota_screen.y;									
								} else {
									estado1=1;
								}
							}
						} else{
							// Player 2 mirrors player 1 with its own slots, state, swipe start and
							// timer.
							if(pie_apoyo2==-1){
								pie_apoyo2=i;
								
								pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
								dist_pelota_P2a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
							} else if(pie_patea2==-1){
								pie_patea2=i;
					
								inicio_touch_p2=touch0.position;
								tiempo_swipe_p2=0;
								

								pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							
								dist_pelota_P2p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
								if(dist_pelota_P2p<diametro_pelota){
									estado2=2;
									
									drag_offset_p2.x=touch0.position.x-pelota_screen.x;
									drag_offset_p2.y=touch0.position.y-pelota_screen.y;									
								} else {
									estado2=1;
								}
							}
						}	
					}
					
					// A moving touch matches at most one slot. A standing finger only refreshes
					// its distance, so moving it nearer or farther changes the lift of that
					// player's next kick.
					if(touch0.phase==TouchPhase.Moved){
						
						if(pie_apoyo1==i){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P1a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						} else if(pie_apoyo2==i){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P2a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						} else if(pie_patea1==i){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P1p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						
							// This is the same kick as in mode 1, but the swipe timer starts at
							// the kicking finger's own Began.
							if(estado1==1){
								tiempo_swipe_p1+=Time.deltaTime;
							
								if(dist_pelota_P1p<diametro_pelota){
									if(pelota.transform.position.y<1.5f){
										pos_contacto=camara.ScreenToWorldPoint(new Vector3(touch0.position.x,touch0.position.y,camara.transform.position.y-pelota.transform.position.y));
										// Unlike mode 1, the ratio is not capped at 1, so a
										// standing finger nearer than diametro_pelota lowers the
										// contact point further. A size of 160 with the standing
										// finger 80 px away puts the point 1.0 below the centre,
										// twice the capped maximum.
										pos_contacto.y=pelota.transform.position.y-0.5f*(diametro_pelota/dist_pelota_P1a);
										
										angulo_p1=Mathf.Atan2(inicio_touch_p1.x-touch0.position.x,inicio_touch_p1.y-touch0.position.y);
										angulo_p1*=Mathf.Rad2Deg;
										
										fuerza_tiro=new Vector3(-(inicio_touch_p1.x-touch0.position.x),(pelota.transform.position.y-pos_contacto.y)*300,-(inicio_touch_p1.y-touch0.position.y));
										fuerza_tiro/=(tiempo_swipe_p1*5.81f);
										
										pelota.rigidbody.AddForceAtPosition(fuerza_tiro,pos_contacto);
										
										Globales.tiros++;
									}
								}
							} else if(estado1==2){
								// Player 1 dribble, with the same height limit, gambeta factor and
								// release push as mode 1.
								if(pelota.transform.position.y<0.75f){
									pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
									pelota.rigidbody.AddForce((touch0.position.x-pelota_screen.x-drag_offset_p1.x)*gambeta,0,(touch0.position.y-pelota_screen.y-drag_offset_p1.y)*gambeta);
								
									dist_pelota_P1p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
									if(dist_pelota_P1p>diametro_pelota){
										pelota.rigidbody.AddForce(touch0.position.x-pelota_screen.x-drag_offset_p1.x,0,touch0.position.y-pelota_screen.y-drag_offset_p1.y);
										estado1=0;
									}
								}
							}
						} else if(pie_patea2==i){
							// Player 2's kicking finger uses dist_pelota_P2a for the contact
							// height, and angulo_p2, inicio_touch_p2 and tiempo_swipe_p2 for the
							// shot.
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P2p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						
							if(estado2==1){
								tiempo_swipe_p2+=Time.deltaTime;
							
								if(dist_pelota_P2p<diametro_pelota){
									if(pelota.transform.position.y<1.5f){
										pos_contacto=camara.ScreenToWorldPoint(new Vector3(touch0.position.x,touch0.position.y,camara.transform.position.y-pelota.transform.position.y));
										pos_contacto.y=pelota.transform.position.y-0.5f*(diametro_pelota/dist_pelota_P2a);
										
										angulo_p2=Mathf.Atan2(inicio_touch_p2.x-touch0.position.x,inicio_touch_p2.y-touch0.position.y);
										angulo_p2*=Mathf.Rad2Deg;
										
										fuerza_tiro=new Vector3(-(inicio_touch_p2.x-touch0.position.x),(pelota.transform.position.y-pos_contacto.y)*300,-(inicio_touch_p2.y-touch0.position.y));
										fuerza_tiro/=(tiempo_swipe_p2*5.81f);
										
										pelota.rigidbody.AddForceAtPosition(fuerza_tiro,pos_contacto);
																				
										Globales.tiros++;
									}
								}
							} else if(estado2==2){
								if(pelota.transform.position.y<0.75f){
									pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
									pelota.rigidbody.AddForce((touch0.position.x-pelota_screen.x-drag_offset_p2.x)*gambeta,0,(touch0.position.y-pelota_screen.y-drag_offset_p2.y)*gambeta);
								
									dist_pelota_P2p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
									if(dist_pelota_P2p>diametro_pelota){
										pelota.rigidbody.AddForce(touch0.position.x-pelota_screen.x-drag_offset_p2.x,0,touch0.position.y-pelota_screen.y-drag_offset_p2.y);
										estado2=0;
									}
								}
							}
						}
					}
				
					// When a standing finger ends and that player still has a kicking finger, the
					// kicker becomes the standing finger. Its state is kept, but as a standing
					// finger it only updates its distance, and the player's next new finger
					// becomes the kicker.
					if(touch0.phase==TouchPhase.Ended||touch0.phase==TouchPhase.Canceled){
						if(pie_apoyo1==i){
							pie_apoyo1=-1;
						
							if(pie_patea1!=-1){
								pie_apoyo1=pie_patea1;
								pie_patea1=-1;
							}
						}
						
						if(pie_apoyo2==i){
							pie_apoyo2=-1;
						
							if(pie_patea2!=-1){
								pie_apoyo2=pie_patea2;
								pie_patea2=-1;
							}
						}
						
						// A kicking finger that ends disarms that player's kick and frees the
						// slot.
						if(pie_patea1==i){
							estado1=0;
							pie_patea1=-1;
						}
						
						if(pie_patea2==i){
							estado2=0;
							pie_patea2=-1;
						}
						
						
						// When touch i ends, every touch with a higher index moves down by one on
						// later frames. This block shifts the stored indices to match. For
						// example, with fingers 0, 1 and 2 down, lifting finger 1 turns stored
						// index 2 into 1. The steps run from low to high so that each index moves
						// only one place, and indices above 3 are not handled.
						if(i==2){
							// Each step changes at most one slot, the first in the order
							// pie_apoyo1, pie_apoyo2, pie_patea1, pie_patea2 that holds the old
							// index.
							if(pie_apoyo1==3)
								pie_apoyo1=2;
							else if(pie_apoyo2==3)
								pie_apoyo2=2;
							else if(pie_patea1==3)
								pie_patea1=2;
							else if(pie_patea2==3)
								pie_patea2=2;
						} else if(i==1){
							if(pie_apoyo1==2)
								pie_apoyo1=1;
							else if(pie_apoyo2==2)
								pie_apoyo2=1;
							else if(pie_patea1==2)
								pie_patea1=1;
							else if(pie_patea2==2)
								pie_patea2=1;
							
							if(pie_apoyo1==3)
								pie_apoyo1=2;
							else if(pie_apoyo2==3)
								pie_apoyo2=2;
							else if(pie_patea1==3)
								pie_patea1=2;
							else if(pie_patea2==3)
								pie_patea2=2;
						} else if(i==0){
							if(pie_apoyo1==1)
								pie_apoyo1=0;
							else if(pie_apoyo2==1)
								pie_apoyo2=0;
							else if(pie_patea1==1)
								pie_patea1=0;
							else if(pie_patea2==1)
								pie_patea2=0;
							
							if(pie_apoyo1==2)
								pie_apoyo1=1;
							else if(pie_apoyo2==2)
								pie_apoyo2=1;
							else if(pie_patea1==2)
								pie_patea1=1;
							else if(pie_patea2==2)
								pie_patea2=1;
							
							if(pie_apoyo1==3)
								pie_apoyo1=2;
							else if(pie_apoyo2==3)
								pie_apoyo2=2;
							else if(pie_patea1==3)
								pie_patea1=2;
							else if(pie_patea2==3)
								pie_patea2=2;
						}
					}
				}
			}
		} else if(Globales.tipojuego==3 && Globales.enpausa==false && Globales.estado_partida=="jugandose"){
			// Two-player mode split by the ball instead of the screen middle. A touch that starts
			// below the ball's screen centre plus half of diametro_pelota goes to player 1, and
			// the rest go to player 2. Kick, dribble and release rules match mode 2.
			contador=Input.touchCount;
			
			if(contador==0){
				estado1=0;
				estado2=0;

				pie_apoyo1=-1;
				pie_apoyo2=-1;
				pie_patea1=-1;
				pie_patea2=-1;
			} else if(contador>0){
				
				for(int i=0;i<contador;i++){
					touch0=Input.GetTouch(i);
					
					if(touch0.phase==TouchPhase.Began){
						// The ball's screen position is taken once before the split, so the side
						// test and player 1's standing distance use the same point.
						pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
						if(touch0.position.y<pelota_screen.y+diametro_pelota/2){
							if(pie_apoyo1==-1){
								pie_apoyo1=i;
								
								dist_pelota_P1a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
							} else if(pie_patea1==-1){
								pie_patea1=i;
					
								inicio_touch_p1=touch0.position;
								tiempo_swipe_p1=0;
							
								pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							
								dist_pelota_P1p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
								if(dist_pelota_P1p<diametro_pelota){
									estado1=2;
									
									drag_offset_p1.x=touch0.position.x-pelota_screen.x;
									drag_offset_p1.y=touch0.position.y-pelota_screen.y;									
								} else {
									estado1=1;
								}
							}
						} else if(touch0.position.y>pelota_screen.y-diametro_pelota/2){
							if(pie_apoyo2==-1){
								pie_apoyo2=i;
								
								pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
								dist_pelota_P2a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
							} else if(pie_patea2==-1){
								pie_patea2=i;
					
								inicio_touch_p2=touch0.position;
								tiempo_swipe_p2=0;
							
								pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							
								dist_pelota_P2p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
								if(dist_pelota_P2p<diametro_pelota){
									estado2=2;
									
									drag_offset_p2.x=touch0.position.x-pelota_screen.x;
									drag_offset_p2.y=touch0.position.y-pelota_screen.y;									
								} else {
									estado2=1;
								}
							}
						}	
					}
					
					// Moved handling matches mode 2. Sides are fixed at Began and do not follow
					// the ball afterwards, although distances always use its current screen
					// position.
					if(touch0.phase==TouchPhase.Moved){
						
						if(pie_apoyo1==i){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P1a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						} else if(pie_apoyo2==i){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P2a=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						} else if(pie_patea1==i){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P1p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						
							if(estado1==1){
								tiempo_swipe_p1+=Time.deltaTime;
							
								if(dist_pelota_P1p<diametro_pelota){
									if(pelota.transform.position.y<1.5f){
										pos_contacto=camara.ScreenToWorldPoint(new Vector3(touch0.position.x,touch0.position.y,camara.transform.position.y-pelota.transform.position.y));
										pos_contacto.y=pelota.transform.position.y-0.5f*(diametro_pelota/dist_pelota_P1a);
										
										angulo_p1=Mathf.Atan2(inicio_touch_p1.x-touch0.position.x,inicio_touch_p1.y-touch0.position.y);
										angulo_p1*=Mathf.Rad2Deg;
										
										fuerza_tiro=new Vector3(-(inicio_touch_p1.x-touch0.position.x),(pelota.transform.position.y-pos_contacto.y)*300,-(inicio_touch_p1.y-touch0.position.y));
										fuerza_tiro/=(tiempo_swipe_p1*5.81f);
										
										pelota.rigidbody.AddForceAtPosition(fuerza_tiro,pos_contacto);
										
										Globales.tiros++;
									}
								}
							} else if(estado1==2){
								// Player 1 dribble: it acts only below 0.75 units and ends with a
								// full push once the finger is more than diametro_pelota from the
								// ball.
								if(pelota.transform.position.y<0.75f){
									pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
									pelota.rigidbody.AddForce((touch0.position.x-pelota_screen.x-drag_offset_p1.x)*gambeta,0,(touch0.position.y-pelota_screen.y-drag_offset_p1.y)*gambeta);
								
									dist_pelota_P1p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
									if(dist_pelota_P1p>diametro_pelota){
										pelota.rigidbody.AddForce(touch0.position.x-pelota_screen.x-drag_offset_p1.x,0,touch0.position.y-pelota_screen.y-drag_offset_p1.y);
										estado1=0;
									}
								}
							}
						} else if(pie_patea2==i){
							pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
							dist_pelota_P2p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
						
							// Player 2's kick timing uses tiempo_swipe_p2, reset at that finger's
							// Began, so each player's swipe speed is measured separately.
							if(estado2==1){
								tiempo_swipe_p2+=Time.deltaTime;
							
								if(dist_pelota_P2p<diametro_pelota){
									if(pelota.transform.position.y<1.5f){
										pos_contacto=camara.ScreenToWorldPoint(new Vector3(touch0.position.x,touch0.position.y,camara.transform.position.y-pelota.transform.position.y));
										pos_contacto.y=pelota.transform.position.y-0.5f*(diametro_pelota/dist_pelota_P2a);
										
										angulo_p2=Mathf.Atan2(inicio_touch_p2.x-touch0.position.x,inicio_touch_p2.y-touch0.position.y);
										angulo_p2*=Mathf.Rad2Deg;
										
										fuerza_tiro=new Vector3(-(inicio_touch_p2.x-touch0.position.x),(pelota.transform.position.y-pos_contacto.y)*300,-(inicio_touch_p2.y-touch0.position.y));
										fuerza_tiro/=(tiempo_swipe_p2*5.81f);
										
										pelota.rigidbody.AddForceAtPosition(fuerza_tiro,pos_contacto);
																				
										Globales.tiros++;
									}
								}
							} else if(estado2==2){
								if(pelota.transform.position.y<0.75f){
									pelota_screen=camara.WorldToScreenPoint(pelota.transform.position);
									pelota.rigidbody.AddForce((touch0.position.x-pelota_screen.x-drag_offset_p2.x)*gambeta,0,(touch0.position.y-pelota_screen.y-drag_offset_p2.y)*gambeta);
								
									dist_pelota_P2p=Mathf.Sqrt((touch0.position.x-pelota_screen.x)*(touch0.position.x-pelota_screen.x) + (touch0.position.y-pelota_screen.y)*(touch0.position.y-pelota_screen.y));
									if(dist_pelota_P2p>diametro_pelota){
										pelota.rigidbody.AddForce(touch0.position.x-pelota_screen.x-drag_offset_p2.x,0,touch0.position.y-pelota_screen.y-drag_offset_p2.y);
										estado2=0;
									}
								}
							}
						}
					}
				
					// Release bookkeeping matches mode 2: a lifted standing finger hands its slot
					// to the kicker, a lifted kicker disarms its player, and stored indices above
					// the ended one are shifted down.
					if(touch0.phase==TouchPhase.Ended||touch0.phase==TouchPhase.Canceled){
						if(pie_apoyo1==i){
							pie_apoyo1=-1;
						
							if(pie_patea1!=-1){
								pie_apoyo1=pie_patea1;
								pie_patea1=-1;
							}
						}
						
						if(pie_apoyo2==i){
							pie_apoyo2=-1;
						
							if(pie_patea2!=-1){
								pie_apoyo2=pie_patea2;
								pie_patea2=-1;
							}
						}
						
						if(pie_patea1==i){
							estado1=0;
							pie_patea1=-1;
						}
						
						if(pie_patea2==i){
							estado2=0;
							pie_patea2=-1;
						}
						
						
						// As in mode 2, only indices up to 3 are shifted, and each step changes at
						// most the first matching slot.
						if(i==2){
							if(pie_apoyo1==3)
								pie_apoyo1=2;
							else if(pie_apoyo2==3)
								pie_apoyo2=2;
							else if(pie_patea1==3)
								pie_patea1=2;
							else if(pie_patea2==3)
								pie_patea2=2;
						} else if(i==1){
							if(pie_apoyo1==2)
								pie_apoyo1=1;
							else if(pie_apoyo2==2)
								pie_apoyo2=1;
							else if(pie_patea1==2)
								pie_patea1=1;
							else if(pie_patea2==2)
								pie_patea2=1;
							
							if(pie_apoyo1==3)
								pie_apoyo1=2;
							else if(pie_apoyo2==3)
								pie_apoyo2=2;
							else if(pie_patea1==3)
								pie_patea1=2;
							else if(pie_patea2==3)
								pie_patea2=2;
						} else if(i==0){
							if(pie_apoyo1==1)
								pie_apoyo1=0;
							else if(pie_apoyo2==1)
								pie_apoyo2=0;
							else if(pie_patea1==1)
								pie_patea1=0;
							else if(pie_patea2==1)
								pie_patea2=0;
							
							if(pie_apoyo1==2)
								pie_apoyo1=1;
							else if(pie_apoyo2==2)
								pie_apoyo2=1;
							else if(pie_patea1==2)
								pie_patea1=1;
							else if(pie_patea2==2)
								pie_patea2=1;
							
							if(pie_apoyo1==3)
								pie_apoyo1=2;
							else if(pie_apoyo2==3)
								pie_apoyo2=2;
							else if(pie_patea1==3)
								pie_patea1=2;
							else if(pie_patea2==3)
								pie_patea2=2;
						}
					}
				}
			}
		}
	}
}
