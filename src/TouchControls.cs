/*
 * Turns touches into forces on the pelota's rigidbody. Each frame it picks one of three control
 * schemes from Globales.tipojuego, and it does nothing while Globales.enpausa is set or
 * Globales.estado_partida is not "jugandose". In every scheme one finger only reports its screen
 * distance from the pelota, and another finger either swipes a shot or drags the pelota. Scheme 1
 * reads touch indices 0 and 1 for one player; schemes 2 and 3 track two players through the
 * pie_apoyo and pie_patea index slots. Start must run before Update, because it sets
 * diametro_pelota, the pixel radius every hit test uses, and empties all slots to -1.
 */
using UnityEngine;

[System.Serializable]
public class TouchControls : MonoBehaviour
{
    /// <summary>
    /// The pelota's transform is projected to the screen for every distance test, and its rigidbody
    /// receives every force applied here; it and camara are public so they can be assigned in the
    /// inspector.
    /// </summary>
    public GameObject pelota;
    /// <summary>
    /// Scratch projection of the pelota into screen pixels, recomputed before each use so it
    /// follows the pelota as it moves.
    /// </summary>
    private Vector3 pelota_screen;
    [System.NonSerialized]
    public static Vector2 inicio_touch_p1;
    [System.NonSerialized]
    public static Vector2 inicio_touch_p2;
    /// <summary>
    /// Tipojuego 1 only: pixel distance from touch 0 to the pelota. It sets the contact height and
    /// lift of the shot made by touch 1.
    /// </summary>
    private float dist_pelota0;
    /// <summary>
    /// Tipojuego 1 only: pixel distance from touch 1 to the pelota, used to decide drag versus shot
    /// at touch-down and to detect the swipe reaching the pelota.
    /// </summary>
    private float dist_pelota1;
    /// <summary>
    /// Tipojuego 2 and 3: distances from each player's pie_apoyo finger (a) and pie_patea finger
    /// (p) to the pelota. The a values feed shot height and lift, and the p values feed hit tests.
    /// </summary>
    private float dist_pelota_P1a;
    private float dist_pelota_P1p;
    private float dist_pelota_P2a;
    private float dist_pelota_P2p;
    [System.NonSerialized]
    public static int contador;
    /// <summary>
    /// Player 1's gesture state is set at touch-down, read on Moved, and cleared when the finger
    /// ends or no touches remain.
    /// </summary>
    private int estado1;// 0=parado, 1=en movimiento, 2=drageando
    private int estado2;// 0=parado, 1=en movimiento, 2=drageando
    [System.NonSerialized]
    public static Touch touch0;
    [System.NonSerialized]
    public static Touch touch1;
    [System.NonSerialized]
    public static Touch touch2;
    [System.NonSerialized]
    public static Touch touch3;
    private Vector3 pos_contacto;
    private Vector3 fuerza_tiro;
    [System.NonSerialized]
    public static float tiempo_swipe_p1;
    [System.NonSerialized]
    public static float tiempo_swipe_p2;
    public Camera camara;
    /// <summary>
    /// Pixel radius used in every hit test against the pelota's projected centre, in the same units
    /// as touch positions.
    /// </summary>
    private float diametro_pelota;
    /// <summary>
    /// Gain for the follow force while dragging; set once in Start.
    /// </summary>
    private float gambeta;
    /// <summary>
    /// Offset between the grab point and the pelota's centre at touch-down, so a drag pulls the
    /// pelota toward the finger minus this offset instead of snapping its centre under the finger.
    /// </summary>
    private Vector2 drag_offset_p1;
    private Vector2 drag_offset_p2;
    private Vector2 pelota_offset;

    /// <summary>
    /// Touch index of the finger holding this role for the player, or -1 when the slot is empty.
    /// </summary>
    private int pie_apoyo1; 
    private int pie_patea1;
    private int pie_apoyo2; 
    private int pie_patea2;   
    
    // Use this for initialization
    public virtual void Start()
    {

        // The swipe timers are static and shared by every instance, so clearing them here affects
        // all of them.
        tiempo_swipe_p1 = 0;
        tiempo_swipe_p2 = 0;
        estado1 = 0;
        estado2 = 0;
        // Gives a value in screen pixels. For example, alto_fisico 4 and dpi 300 give 4 × 0.065 ×
        // 300 = 78 pixels, and touches closer than that to the pelota's centre count as hitting
        // it.
        diametro_pelota = (Globales.alto_fisico * 0.065f) * Globales.dpi;
        // With 0.2, a 50-pixel gap between the finger and its grab point produces a force of 10 on
        // that axis each Moved frame.
        gambeta = 0.2f;
        // -1 marks an empty slot; any other value is an index into Input.GetTouch for the current
        // frame.
        pie_apoyo1 = -1;
        pie_patea1 = -1;
        pie_apoyo2 = -1;
        pie_patea2 = -1;

    }

    // Update is called once per frame
    public virtual void Update()
    {       
        // Each tipojuego value runs its own block. Any other value, or enpausa set, skips input
        // entirely and leaves the estado and slot fields as they were.
        if (Globales.tipojuego == 1 && Globales.enpausa == false)
        {

            // Only the exact string "jugandose" enables input; C# string equality here is ordinal
            // and case-sensitive.
            if (Globales.estado_partida == "jugandose")
            {
                // Read once per frame; the branches below assume indices 0 and 1 exist only when
                // this count allows it.
                contador = Input.touchCount;
                if (contador == 0)
                {
                    // With no fingers down the gesture state is cleared, so the next gesture
                    // always starts from state 0.
                    estado1 = 0;
                }
                else if (contador > 0)
                {                            
                    // Touch 0 never applies force in this scheme; it only updates dist_pelota0.
                    // While the finger is stationary the last measured value is kept.
                    touch0 = Input.GetTouch(0);

                    if (touch0.phase == TouchPhase.Began)
                    {
                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                        // Euclidean distance in pixels between the finger and the pelota's
                        // projected centre.
                        dist_pelota0 = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));            
                    }   
                    if (touch0.phase == TouchPhase.Moved)
                    {                 
                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                        dist_pelota0 = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                    } 
                }
                // Only the second finger can shoot or drag, so a single finger never moves the
                // pelota in tipojuego 1.
                if (contador > 1)
                {
                    touch1 = Input.GetTouch(1);

                    if (touch1.phase == TouchPhase.Began)
                    {
                        // The touch-down point and a zeroed timer form the origin of this swipe.
                        inicio_touch_p1 = touch1.position;
                        tiempo_swipe_p1 = 0;
                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                        dist_pelota1 = Mathf.Sqrt(((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x)) + ((touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y)));
                        // Landing within diametro_pelota starts a drag, but only when
                        // Globales.gambeta is true. With it false, such a touch stays in state 0
                        // and can't shoot either, because arming a kick is the else of this test.
                        if (dist_pelota1 < diametro_pelota)
                        {
                            if (Globales.gambeta == true)
                            {
                                estado1 = 2;
                                drag_offset_p1.x = touch1.position.x - pelota_screen.x;
                                drag_offset_p1.y = touch1.position.y - pelota_screen.y;
                            }
                        }
                        else if (pelota.transform.position.z < Globales.zona_patear.x && pelota.transform.position.z > Globales.zona_patear.y && Globales.cant_tiros > 0)
                        {
                            // A kick is armed only when the pelota's z lies strictly between
                            // zona_patear.y and zona_patear.x and cant_tiros is positive. One shot
                            // is spent at touch-down, whether or not the swipe later reaches the
                            // pelota.
                            estado1 = 1; // Entonces estamos en la zona de patear
                            Globales.cant_tiros--;
                        }
                    }

                    if (touch1.phase == TouchPhase.Moved)
                    {
                        // Distance is refreshed on each Moved frame; the shot fires as soon as the
                        // swiping finger comes within diametro_pelota of the pelota's centre.
                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                        dist_pelota1 = Mathf.Sqrt(((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x)) + ((touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y)));
                        
                        if (estado1 == 1)// estado en movimiento, toca la pelota y esta en la zona de patear
                        {
                            // Contador del tiempo entre el inicio y el final del drageo
                            tiempo_swipe_p1 = tiempo_swipe_p1 + Time.deltaTime;

                            // zona de patear un tiro

                            if (dist_pelota1 < diametro_pelota)
                            {
                                // The shot is applied on every Moved frame that passes these
                                // tests. A slow swipe across the pelota therefore pushes it
                                // several times and adds to Globales.tiros each time. Once the
                                // pelota's y reaches 1.5, no further shot force is applied.
                                if (pelota.transform.position.y < 1.5f)
                                {
                                    // The depth passed is the camera's height above the pelota,
                                    // and ScreenToWorldPoint places the point that far along the
                                    // view. The point therefore sits level with the pelota when
                                    // the camera faces straight down, and its y is overwritten
                                    // just after.
                                    pos_contacto = camara.ScreenToWorldPoint(new Vector3(touch1.position.x, touch1.position.y, camara.transform.position.y - pelota.transform.position.y));
                                    // With d = dist_pelota0 / Globales.dpi, contact is 0.5 below
                                    // the pelota's position for d below 0.37 and level with it
                                    // above 1.5. Between those values it rises at 0.44247788 per
                                    // unit, which is 0.5 / 1.13, so both ends meet. Example: d =
                                    // 0.935 gives −0.5 + 0.565 × 0.4425 ≈ −0.25.
                                    if (dist_pelota0 / Globales.dpi < 0.37f)
                                    {
                                        pos_contacto.y = pelota.transform.position.y - 0.5f;
                                    }
                                    else if (dist_pelota0 / Globales.dpi > 1.5f)
                                    {
                                        pos_contacto.y = pelota.transform.position.y;
                                    }
                                    else
                                        pos_contacto.y = pelota.transform.position.y - 0.5f + (((dist_pelota0 / Globales.dpi) - 0.37f) * 0.44247788f);
                                    // Horizontal direction is the swipe so far, with screen x
                                    // mapped to world x and screen y to world z. A swipe from
                                    // (100,100) to (160,180) gives (60, 0, 80).
                                    fuerza_tiro = new Vector3(-(inicio_touch_p1.x - touch1.position.x), 0, -(inicio_touch_p1.y - touch1.position.y));
                                    // Lift is the swipe length times 1 − (d − 0.37) / 1.13. That
                                    // factor falls from 1 at d = 0.37 to 0 at d = 1.5, so a first
                                    // finger held closer to the pelota gives a higher shot. In the
                                    // example, length 100 and d = 0.935 give y = 50.
                                    fuerza_tiro.y = fuerza_tiro.magnitude * (1 - (((dist_pelota0 / Globales.dpi) - 0.37f) / 1.13f));
                                    // Dividing by six times the elapsed swipe time makes faster
                                    // swipes stronger. The timer already includes this frame's
                                    // deltaTime, so it is positive whenever deltaTime is. With
                                    // 0.05 s the example becomes about (200, 166.7, 266.7).
                                    fuerza_tiro = fuerza_tiro / (tiempo_swipe_p1 * 6);
                                    // At a dpi of 264 this leaves the force unchanged; other
                                    // values scale it in proportion to Globales.dpi.
                                    fuerza_tiro = fuerza_tiro * Globales.dpi / 264;

                                    // Applying the force at pos_contacto instead of the centre
                                    // also gives the rigidbody torque, so a low contact point adds
                                    // spin as well as push.
                                    pelota.rigidbody.AddForceAtPosition(fuerza_tiro, pos_contacto);
                                    // Estadistica
                                    Globales.tiros = Globales.tiros + 1;
                                }
                            }
                        }
                        else if (estado1 == 2)// estado para drageo
                        {

                            // Dragging acts only while the pelota is below 0.75. Above that the
                            // finger is ignored, but state 2 is kept, so the drag resumes once the
                            // pelota comes back down.
                            if (pelota.transform.position.y < 0.75f)
                            {
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                // Pushes the pelota toward the point where the grab offset would
                                // put it under the finger, with gain gambeta. A finger 30 pixels
                                // right of that point adds 30 × 0.2 = 6 on x this frame.
                                pelota.rigidbody.AddForce((touch1.position.x - pelota_screen.x - drag_offset_p1.x) * gambeta, 0, (touch1.position.y - pelota_screen.y - drag_offset_p1.y) * gambeta);
                                // Uses the projection just taken; AddForce does not move the
                                // transform until the physics step, so this measures the pelota's
                                // pre-force position.
                                dist_pelota1 = Mathf.Sqrt(((touch1.position.x - pelota_screen.x) * (touch1.position.x - pelota_screen.x)) + ((touch1.position.y - pelota_screen.y) * (touch1.position.y - pelota_screen.y)));
                                // Once the finger slips outside diametro_pelota, the same offset
                                // vector is applied again unscaled, five times the follow force at
                                // gambeta 0.2, as a release kick. State 0 then ends the drag until
                                // a new touch-down.
                                if (dist_pelota1 > diametro_pelota)
                                {
                                    pelota.rigidbody.AddForce(touch1.position.x - pelota_screen.x - drag_offset_p1.x, 0, touch1.position.y - pelota_screen.y - drag_offset_p1.y);
                                    estado1 = 0;
                                }
                            }
                        }
                    }

                    // Lifting or losing the second finger ends either gesture; a cant_tiros shot
                    // already spent at touch-down is not returned.
                    if (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled)
                    {
                        estado1 = 0;                       
                    }
                }
            }
        }
        else if (Globales.tipojuego == 2 && Globales.enpausa == false)
        {

            // Tipojuego 2 lets two players share the screen, each owning a pie_apoyo slot and a
            // pie_patea slot that hold touch indices.
            if (Globales.estado_partida == "jugandose")
            {
                contador = Input.touchCount;
                // With no touches, every slot is emptied and both states are cleared, which also
                // discards any slot left pointing at an index that no longer exists.
                if (contador == 0)
                {
                    estado1 = 0;
                    estado2 = 0;
                    pie_apoyo1 = -1;
                    pie_apoyo2 = -1;
                    pie_patea1 = -1;
                    pie_patea2 = -1;
                }
                else if (contador > 0)
                {
                    // Touches are visited in index order, and each touch is handled by its phase
                    // alone, so several players' fingers can act in the same frame.
                    for (int i = 0; i < contador; i++)
                    {
                        touch0 = Input.GetTouch(i);

                        if (touch0.phase == TouchPhase.Began)
                        {
                            // Touches below half of Screen.height (integer-divided) belong to
                            // player 1 and the rest to player 2. A role is assigned only at Began
                            // and is kept until the finger ends, even if the finger crosses the
                            // middle.
                            if (touch0.position.y < (Screen.height / 2))
                            {
                                // The first finger down in a half fills pie_apoyo1 and only
                                // supplies dist_pelota_P1a. A third finger in the same half, while
                                // both slots are full, gets no role.
                                if (pie_apoyo1 == -1)
                                {
                                    pie_apoyo1 = i;
                                    pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                    dist_pelota_P1a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                }
                                else if (pie_patea1 == -1)
                                {
                                    // The second finger becomes the kicker. Unlike tipojuego 1,
                                    // there is no zona_patear, cant_tiros or Globales.gambeta
                                    // check: touching the pelota always drags, and touching
                                    // elsewhere always arms a shot.
                                    pie_patea1 = i;

                                    inicio_touch_p1 = touch0.position;
                                    tiempo_swipe_p1 = 0;
                                    pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                    dist_pelota_P1p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                    if (dist_pelota_P1p < diametro_pelota)
                                    {
                                        estado1 = 2;
                                        drag_offset_p1.x = touch0.position.x - pelota_screen.x;
                                        drag_offset_p1.y = touch0.position.y - pelota_screen.y;
                                    }
                                    else
                                        estado1 = 1;
                                }
                            }
                            else
                            {
                                // Player 2's fingers are assigned the same way, using the _p2 and
                                // P2 fields.
                                if (pie_apoyo2 == -1)
                                {
                                    pie_apoyo2 = i;
                                    pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                    dist_pelota_P2a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                }
                                else if (pie_patea2 == -1)
                                {
                                    pie_patea2 = i;
                                    inicio_touch_p2 = touch0.position;
                                    tiempo_swipe_p2 = 0;
                                    pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                    dist_pelota_P2p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                    if (dist_pelota_P2p < diametro_pelota)
                                    {
                                        estado2 = 2;
                                        drag_offset_p2.x = touch0.position.x - pelota_screen.x;
                                        drag_offset_p2.y = touch0.position.y - pelota_screen.y;
                                    }
                                    else
                                        estado2 = 1;
                                }    
                            }
                        }             

                        // The else-if chain matches the touch index against the slots in a fixed
                        // order, so each index drives at most one role per frame.
                        if (touch0.phase == TouchPhase.Moved)
                        {         
                            // Support fingers only refresh their distance; the matching player's
                            // next shot frame reads it.
                            if (pie_apoyo1 == i)
                            {
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P1a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                            }
                            else if (pie_apoyo2 == i)
                            {          
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P2a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                            }
                            else if (pie_patea1 == i)
                            {
                                // Shot and drag follow the tipojuego 1 rules with touch0 as the
                                // kicking finger, but contact height and lift come from
                                // dist_pelota_P1a, the player's own support finger.
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P1p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
             

                                if (estado1 == 1)// estado en movimiento, toca la pelota y esta en la zona de patear
                                {
                                    // Contador del tiempo entre el inicio y el final del drageo
                                    tiempo_swipe_p1 = tiempo_swipe_p1 + Time.deltaTime;

                                    // zona de patear un tiro

                                    if (dist_pelota_P1p < diametro_pelota)
                                    {
                                        if (pelota.transform.position.y < 1.5f)
                                        {
                                            pos_contacto = camara.ScreenToWorldPoint(new Vector3(touch0.position.x, touch0.position.y, camara.transform.position.y - pelota.transform.position.y));
                                            // Only player 1's support distance is read here, so
                                            // player 2's fingers never change player 1's shot
                                            // height or lift.
                                            if (dist_pelota_P1a / Globales.dpi < 0.37f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y - 0.5f;
                                            }
                                            else if (dist_pelota_P1a / Globales.dpi > 1.5f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y;
                                            }
                                            else
                                                pos_contacto.y = pelota.transform.position.y - 0.5f + (((dist_pelota_P1a / Globales.dpi) - 0.37f) * 0.44247788f);
                                            // Each player keeps a separate swipe origin and timer,
                                            // so both players can shoot in the same frame without
                                            // disturbing each other.
                                            fuerza_tiro = new Vector3(-(inicio_touch_p1.x - touch0.position.x), 0, -(inicio_touch_p1.y - touch0.position.y));
                                            fuerza_tiro.y = fuerza_tiro.magnitude * (1 - (((dist_pelota_P1a / Globales.dpi) - 0.37f) / 1.13f));
                                            fuerza_tiro = fuerza_tiro / (tiempo_swipe_p1 * 6);
                                            fuerza_tiro = fuerza_tiro * Globales.dpi / 264;

                                            // Shots by both players add to the same Globales.tiros
                                            // counter.
                                            pelota.rigidbody.AddForceAtPosition(fuerza_tiro, pos_contacto);
                                            // Estadistica
                                            Globales.tiros = Globales.tiros + 1;
                                        }
                                    }
                                }
                                else if (estado1 == 2)// estado para drageo
                                {

                                    // Same drag rules as tipojuego 1, including the 0.75 height
                                    // limit and the unscaled release kick when the finger leaves
                                    // the pelota.
                                    if (pelota.transform.position.y < 0.75f)
                                    {
                                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                        pelota.rigidbody.AddForce((touch0.position.x - pelota_screen.x - drag_offset_p1.x) * gambeta, 0, (touch0.position.y - pelota_screen.y - drag_offset_p1.y) * gambeta);
                                        dist_pelota_P1p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                        if (dist_pelota_P1p > diametro_pelota)
                                        {
                                            pelota.rigidbody.AddForce(touch0.position.x - pelota_screen.x - drag_offset_p1.x, 0, touch0.position.y - pelota_screen.y - drag_offset_p1.y);
                                            estado1 = 0;
                                        }
                                    }
                                }
                            }
                            else if (pie_patea2 == i)
                            {
                                // Player 2 mirrors player 1 using estado2, inicio_touch_p2,
                                // tiempo_swipe_p2, drag_offset_p2 and dist_pelota_P2a.
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P2p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));

                                if (estado2 == 1)// estado en movimiento, toca la pelota y esta en la zona de patear
                                {
                                    // Contador del tiempo entre el inicio y el final del drageo
                                    tiempo_swipe_p2 = tiempo_swipe_p2 + Time.deltaTime;

                                    // zona de patear un tiro

                                    if (dist_pelota_P2p < diametro_pelota)
                                    {
                                        if (pelota.transform.position.y < 1.5f)
                                        {
                                            pos_contacto = camara.ScreenToWorldPoint(new Vector3(touch0.position.x, touch0.position.y, camara.transform.position.y - pelota.transform.position.y));
                                            if (dist_pelota_P2a / Globales.dpi < 0.37f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y - 0.5f;
                                            }
                                            else if (dist_pelota_P2a / Globales.dpi > 1.5f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y;
                                            }
                                            else
                                                pos_contacto.y = pelota.transform.position.y - 0.5f + (((dist_pelota_P2a / Globales.dpi) - 0.37f) * 0.44247788f);
                                            // No sign is flipped for player 2: the same screen
                                            // swipe produces the same world direction for either
                                            // player.
                                            fuerza_tiro = new Vector3(-(inicio_touch_p2.x - touch0.position.x), 0, -(inicio_touch_p2.y - touch0.position.y));
                                            fuerza_tiro.y = fuerza_tiro.magnitude * (1 - (((dist_pelota_P2a / Globales.dpi) - 0.37f) / 1.13f));
                                            fuerza_tiro = fuerza_tiro / (tiempo_swipe_p2 * 6);
                                            fuerza_tiro = fuerza_tiro * Globales.dpi / 264;

                                            pelota.rigidbody.AddForceAtPosition(fuerza_tiro, pos_contacto);
                                            // Estadistica
                                            Globales.tiros = Globales.tiros + 1;
                                        }
                                    }
                                }
                                else if (estado2 == 2)// estado para drageo
                                {
                                    // Player 2's drag, with its own grab offset and the shared
                                    // gambeta gain.
                                    if (pelota.transform.position.y < 0.75f)
                                    {
                                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                        pelota.rigidbody.AddForce((touch0.position.x - pelota_screen.x - drag_offset_p2.x) * gambeta, 0, (touch0.position.y - pelota_screen.y - drag_offset_p2.y) * gambeta);
                                        dist_pelota_P2p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                        if (dist_pelota_P2p > diametro_pelota)
                                        {
                                            pelota.rigidbody.AddForce(touch0.position.x - pelota_screen.x - drag_offset_p2.x, 0, touch0.position.y - pelota_screen.y - drag_offset_p2.y);
                                            estado2 = 0;
                                        }
                                    }
                                }
                            }                    
                        }

                        // Slot updates run as separate ifs: support slots first, then kickers,
                        // then the index shift for the touches still held.
                        if (touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled)
                        {
                            // If the support finger lifts while a kicker is held, the kicker is
                            // promoted to support and the kick slot is emptied. estado1 is left as
                            // it was; the next kicking touch-down sets it again.
                            if (pie_apoyo1 == i)
                            {
                                pie_apoyo1 = -1;
                                if (pie_patea1 != -1){
                                    pie_apoyo1 = pie_patea1;
                                    pie_patea1 = -1;
                                }
                            }
                            if (pie_apoyo2 == i)
                            {
                                pie_apoyo2 = -1;
                                if (pie_patea2 != -1){
                                    pie_apoyo2 = pie_patea2;
                                    pie_patea2 = -1;
                                }
                            }
                            // Ending the kicker clears its state, whether it was swiping or
                            // dragging; the swipe timer is only reset when the next kick begins.
                            if (pie_patea1 == i)
                            {
                                estado1 = 0;
                                pie_patea1 = -1;
                            }
                            if (pie_patea2 == i)
                            {
                                estado2 = 0;
                                pie_patea2 = -1;
                            }
                            // Indices above the one that ended are shifted down by one, lowest
                            // first, so each stays matched to its finger. Only indices up to 3 are
                            // handled, so a fifth touch is not tracked. Each if/else chain moves
                            // at most one slot per level.
                            if (i == 2)
                            {
                                // Touch 2 ended, so only a slot at index 3 needs to move down.
                                if (pie_apoyo1 == 3)
                                    pie_apoyo1 = 2;
                                else if (pie_apoyo2 == 3)
                                    pie_apoyo2 = 2;
                                else if (pie_patea1 == 3)
                                    pie_patea1 = 2;
                                else if (pie_patea2 == 3)
                                    pie_patea2 = 2;
                            }
                            else if (i == 1)
                            {
                                // Index 2 is moved before index 3. Doing 3→2 first would let the
                                // slot just moved to 2 be shifted again to 1.
                                if(pie_apoyo1 == 2)
                                    pie_apoyo1 = 1;
                                else if (pie_apoyo2 == 2)
                                    pie_apoyo2 = 1;
                                else if (pie_patea1 == 2)
                                    pie_patea1 = 1;
                                else if (pie_patea2 == 2)
                                    pie_patea2 = 1;

                                if (pie_apoyo1 == 3)
                                    pie_apoyo1 = 2;
                                else if (pie_apoyo2 == 3)
                                    pie_apoyo2 = 2;
                                else if (pie_patea1 == 3)
                                    pie_patea1 = 2;
                                else if (pie_patea2 == 3)
                                    pie_patea2 = 2;
                            }
                            else if (i == 0)
                            {
                                // Example: apoyo1 = 0, patea1 = 1, apoyo2 = 2, and touch 0 ends.
                                // Promotion makes apoyo1 = 1 and patea1 = -1. Then apoyo1 goes
                                // from 1 to 0 and apoyo2 from 2 to 1, matching the two touches
                                // that remain.
                                if (pie_apoyo1 == 1)
                                    pie_apoyo1 = 0;
                                else if (pie_apoyo2 == 1)
                                    pie_apoyo2 = 0;
                                else if (pie_patea1 == 1)
                                    pie_patea1 = 0;
                                else if (pie_patea2 == 1)
                                    pie_patea2 = 0;

                                if (pie_apoyo1 == 2)
                                    pie_apoyo1 = 1;
                                else if (pie_apoyo2 == 2)
                                    pie_apoyo2 = 1;
                                else if (pie_patea1 == 2)
                                    pie_patea1 = 1;
                                else if (pie_patea2 == 2)
                                    pie_patea2 = 1;

                                if (pie_apoyo1 == 3)
                                    pie_apoyo1 = 2;
                                else if (pie_apoyo2 == 3)
                                    pie_apoyo2 = 2;
                                else if (pie_patea1 == 3)
                                    pie_patea1 = 2;
                                else if (pie_patea2 == 3)
                                    pie_patea2 = 2;
                            }
                        }
                    }
                }
            }
        }
        else if (Globales.tipojuego == 3 && Globales.enpausa == false)
        {
            // Tipojuego 3 uses the same slots and gestures as tipojuego 2, but splits the players
            // at the pelota's projected position instead of the middle of the screen.
            if (Globales.estado_partida == "jugandose")
            {
                contador = Input.touchCount;
                // With no touches, all slots and both states reset, as in tipojuego 2.
                if (contador == 0)
                {
                    estado1 = 0;
                    estado2 = 0;
                    pie_apoyo1 = -1;
                    pie_apoyo2 = -1;
                    pie_patea1 = -1;
                    pie_patea2 = -1;
                }
                else if (contador > 0)
                {
                    // Touches are visited in index order, and touch0 is reused for the current
                    // one.
                    for (int i = 0; i < contador; i++)
                    {
                        touch0 = Input.GetTouch(i);

                        if (touch0.phase == TouchPhase.Began)
                        {
                            // Projected once per touch-down and reused for player 1's support
                            // distance below.
                            pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                            // Touches lower than the pelota's centre plus half of diametro_pelota
                            // belong to player 1. The dividing line moves as the pelota moves on
                            // screen, but roles already assigned don't change.
                            if (touch0.position.y < (pelota_screen.y + (diametro_pelota / 2)))
                            {
                                if (pie_apoyo1 == -1)
                                {
                                    pie_apoyo1 = i;
                                    dist_pelota_P1a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                }
                                else if (pie_patea1 == -1)
                                {
                                    // The second finger in player 1's region becomes the kicker,
                                    // with the same drag-or-shot choice and no shot limit.
                                    pie_patea1 = i;
                                    inicio_touch_p1 = touch0.position;
                                    tiempo_swipe_p1 = 0;
                                    pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                    dist_pelota_P1p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                    if (dist_pelota_P1p < diametro_pelota)
                                    {
                                        estado1 = 2;
                                        drag_offset_p1.x = touch0.position.x - pelota_screen.x;
                                        drag_offset_p1.y = touch0.position.y - pelota_screen.y;
                                    }
                                    else
                                        estado1 = 1;
                                }
                            }
                            else
                            {
                                // Remaining touches go to player 2 when they are above the
                                // pelota's centre minus half of diametro_pelota.
                                if (touch0.position.y > (pelota_screen.y - (diametro_pelota / 2)))
                                {
                                    // Player 2's first finger fills the support slot and only
                                    // supplies dist_pelota_P2a.
                                    if (pie_apoyo2 == -1)
                                    {
                                        pie_apoyo2 = i;
                                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                        dist_pelota_P2a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                    }
                                    else if (pie_patea2 == -1)
                                    {
                                        // Player 2's kicker records its own swipe origin and
                                        // timer.
                                        pie_patea2 = i;
                                        inicio_touch_p2 = touch0.position;
                                        tiempo_swipe_p2 = 0;
                                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                        dist_pelota_P2p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                        if (dist_pelota_P2p < diametro_pelota)
                                        {
                                            estado2 = 2;
                                            drag_offset_p2.x = touch0.position.x - pelota_screen.x;
                                            drag_offset_p2.y = touch0.position.y - pelota_screen.y;
                                        }
                                        else
                                            estado2 = 1;
                                    }
                                }
                            }
                        }

                        // Moved touches are routed by slot index exactly as in tipojuego 2.
                        if (touch0.phase == TouchPhase.Moved)
                        {
                            if (pie_apoyo1 == i)
                            {
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P1a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                            }
                            else if (pie_apoyo2 == i)
                            {
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P2a = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                            }
                            else if (pie_patea1 == i)
                            {
                                // Player 1's shot and drag use the same formulas as the other
                                // schemes, with dist_pelota_P1a setting height and lift.
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P1p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));


                                if (estado1 == 1)// estado en movimiento, toca la pelota y esta en la zona de patear
                                {
                                    // Contador del tiempo entre el inicio y el final del drageo
                                    tiempo_swipe_p1 = tiempo_swipe_p1 + Time.deltaTime;

                                    // zona de patear un tiro

                                    if (dist_pelota_P1p < diametro_pelota)
                                    {
                                        if (pelota.transform.position.y < 1.5f)
                                        {
                                            pos_contacto = camara.ScreenToWorldPoint(new Vector3(touch0.position.x, touch0.position.y, camara.transform.position.y - pelota.transform.position.y));
                                            // Contact height is clamped between 0.5 below and
                                            // level with the pelota's position, as in the other
                                            // schemes.
                                            if (dist_pelota_P1a / Globales.dpi < 0.37f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y - 0.5f;
                                            }
                                            else if (dist_pelota_P1a / Globales.dpi > 1.5f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y;
                                            }
                                            else
                                                pos_contacto.y = pelota.transform.position.y - 0.5f + (((dist_pelota_P1a / Globales.dpi) - 0.37f) * 0.44247788f);
                                            // The swipe vector runs from inicio_touch_p1 to the
                                            // current finger position.
                                            fuerza_tiro = new Vector3(-(inicio_touch_p1.x - touch0.position.x), 0, -(inicio_touch_p1.y - touch0.position.y));
                                            fuerza_tiro.y = fuerza_tiro.magnitude * (1 - (((dist_pelota_P1a / Globales.dpi) - 0.37f) / 1.13f));
                                            fuerza_tiro = fuerza_tiro / (tiempo_swipe_p1 * 6);
                                            fuerza_tiro = fuerza_tiro * Globales.dpi / 264;

                                            pelota.rigidbody.AddForceAtPosition(fuerza_tiro, pos_contacto);
                                            // Estadistica
                                            Globales.tiros = Globales.tiros + 1;
                                        }
                                    }
                                }
                                else if (estado1 == 2)// estado para drageo
                                {

                                    // Drag acts only below 0.75, pulling toward the finger minus
                                    // the grab offset.
                                    if (pelota.transform.position.y < 0.75f)
                                    {
                                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                        pelota.rigidbody.AddForce((touch0.position.x - pelota_screen.x - drag_offset_p1.x) * gambeta, 0, (touch0.position.y - pelota_screen.y - drag_offset_p1.y) * gambeta);
                                        dist_pelota_P1p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                        if (dist_pelota_P1p > diametro_pelota)
                                        {
                                            pelota.rigidbody.AddForce(touch0.position.x - pelota_screen.x - drag_offset_p1.x, 0, touch0.position.y - pelota_screen.y - drag_offset_p1.y);
                                            estado1 = 0;
                                        }
                                    }
                                }
                            }
                            else if (pie_patea2 == i)
                            {
                                // Player 2 mirrors player 1 with its own state, origin, timer and
                                // offset.
                                pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                dist_pelota_P2p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));

                                if (estado2 == 1)// estado en movimiento, toca la pelota y esta en la zona de patear
                                {
                                    // Contador del tiempo entre el inicio y el final del drageo
                                    tiempo_swipe_p2 = tiempo_swipe_p2 + Time.deltaTime;

                                    // zona de patear un tiro

                                    if (dist_pelota_P2p < diametro_pelota)
                                    {
                                        if (pelota.transform.position.y < 1.5f)
                                        {
                                            pos_contacto = camara.ScreenToWorldPoint(new Vector3(touch0.position.x, touch0.position.y, camara.transform.position.y - pelota.transform.position.y));
                                            // Player 2's height and lift come from its own support
                                            // finger.
                                            if (dist_pelota_P2a / Globales.dpi < 0.37f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y - 0.5f;
                                            }
                                            else if (dist_pelota_P2a / Globales.dpi > 1.5f)
                                            {
                                                pos_contacto.y = pelota.transform.position.y;
                                            }
                                            else
                                                pos_contacto.y = pelota.transform.position.y - 0.5f + (((dist_pelota_P2a / Globales.dpi) - 0.37f) * 0.44247788f);
                                            // The same screen direction gives the same world
                                            // direction for either player.
                                            fuerza_tiro = new Vector3(-(inicio_touch_p2.x - touch0.position.x), 0, -(inicio_touch_p2.y - touch0.position.y));
                                            fuerza_tiro.y = fuerza_tiro.magnitude * (1 - (((dist_pelota_P2a / Globales.dpi) - 0.37f) / 1.13f));
                                            fuerza_tiro = fuerza_tiro / (tiempo_swipe_p2 * 6);
                                            fuerza_tiro = fuerza_tiro * Globales.dpi / 264;

                                            pelota.rigidbody.AddForceAtPosition(fuerza_tiro, pos_contacto);
                                            // Estadistica
                                            Globales.tiros = Globales.tiros + 1;
                                        }
                                    }
                                }
                                else if (estado2 == 2)// estado para drageo
                                {
                                    // Player 2's drag follows the same rules and also releases
                                    // once the finger leaves diametro_pelota.
                                    if (pelota.transform.position.y < 0.75f)
                                    {
                                        pelota_screen = camara.WorldToScreenPoint(pelota.transform.position);
                                        pelota.rigidbody.AddForce((touch0.position.x - pelota_screen.x - drag_offset_p2.x) * gambeta, 0, (touch0.position.y - pelota_screen.y - drag_offset_p2.y) * gambeta);
                                        dist_pelota_P2p = Mathf.Sqrt(((touch0.position.x - pelota_screen.x) * (touch0.position.x - pelota_screen.x)) + ((touch0.position.y - pelota_screen.y) * (touch0.position.y - pelota_screen.y)));
                                        if (dist_pelota_P2p > diametro_pelota)
                                        {
                                            pelota.rigidbody.AddForce(touch0.position.x - pelota_screen.x - drag_offset_p2.x, 0, touch0.position.y - pelota_screen.y - drag_offset_p2.y);
                                            estado2 = 0;
                                        }
                                    }
                                }
                            }
                        }

                        // Ending a finger frees its slot, promotes a held kicker to support if
                        // needed, and then shifts higher indices.
                        if (touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled)
                        {
                            // The kicker is promoted when the support finger lifts; estado1 keeps
                            // its value until the next kick touch-down.
                            if (pie_apoyo1 == i)
                            {
                                pie_apoyo1 = -1;
                                if (pie_patea1 != -1)
                                {
                                    pie_apoyo1 = pie_patea1;
                                    pie_patea1 = -1;
                                }
                            }
                            if (pie_apoyo2 == i)
                            {
                                pie_apoyo2 = -1;
                                if (pie_patea2 != -1)
                                {
                                    pie_apoyo2 = pie_patea2;
                                    pie_patea2 = -1;
                                }
                            }
                            // Ending player 1's kicker clears estado1.
                            if (pie_patea1 == i)
                            {
                                estado1 = 0;
                                pie_patea1 = -1;
                            }
                            if (pie_patea2 == i)
                            {
                                estado2 = 0;
                                pie_patea2 = -1;
                            }
                            // Index shifting works as in tipojuego 2: touch 2 ending only moves a
                            // slot at index 3.
                            if (i == 2)
                            {
                                if (pie_apoyo1 == 3)
                                    pie_apoyo1 = 2;
                                else if (pie_apoyo2 == 3)
                                    pie_apoyo2 = 2;
                                else if (pie_patea1 == 3)
                                    pie_patea1 = 2;
                                else if (pie_patea2 == 3)
                                    pie_patea2 = 2;
                            }
                            else if (i == 1)
                            {
                                // Example: patea2 = 2, apoyo2 = 3, and touch 1 ends. The first
                                // chain moves patea2 to 1, and the second moves apoyo2 to 2.
                                if (pie_apoyo1 == 2)
                                    pie_apoyo1 = 1;
                                else if (pie_apoyo2 == 2)
                                    pie_apoyo2 = 1;
                                else if (pie_patea1 == 2)
                                    pie_patea1 = 1;
                                else if (pie_patea2 == 2)
                                    pie_patea2 = 1;

                                if (pie_apoyo1 == 3)
                                    pie_apoyo1 = 2;
                                else if (pie_apoyo2 == 3)
                                    pie_apoyo2 = 2;
                                else if (pie_patea1 == 3)
                                    pie_patea1 = 2;
                                else if (pie_patea2 == 3)
                                    pie_patea2 = 2;
                            }
                            else if (i == 0)
                            {
                                // Touch 0 ended, so every higher index steps down by one, lowest
                                // first, covering up to three other tracked fingers.
                                if (pie_apoyo1 == 1)
                                    pie_apoyo1 = 0;
                                else if (pie_apoyo2 == 1)
                                    pie_apoyo2 = 0;
                                else if (pie_patea1 == 1)
                                    pie_patea1 = 0;
                                else if (pie_patea2 == 1)
                                    pie_patea2 = 0;

                                if (pie_apoyo1 == 2)
                                    pie_apoyo1 = 1;
                                else if (pie_apoyo2 == 2)
                                    pie_apoyo2 = 1;
                                else if (pie_patea1 == 2)
                                    pie_patea1 = 1;
                                else if (pie_patea2 == 2)
                                    pie_patea2 = 1;

                                if (pie_apoyo1 == 3)
                                    pie_apoyo1 = 2;
                                else if (pie_apoyo2 == 3)
                                    pie_apoyo2 = 2;
                                else if (pie_patea1 == 3)
                                    pie_patea1 = 2;
                                else if (pie_patea2 == 3)
                                    pie_patea2 = 2;
                            }
                        }
                    }
                }
            }
        }

    }
}
