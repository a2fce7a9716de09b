/*
 * Draws a marker texture under each of the first four active touches on every GUI pass, with a
 * separate texture for each touch index. Sizes come from the aspect factors that Globales.Start
 * computes, so markers have zero size until it has run.
 */
using UnityEngine;

[System.Serializable]
public class GUI_prueba : UnityEngine.MonoBehaviour
{
public GUIStyle botStyle;

public Texture bot_touch0;

public Texture bot_touch1;

public Texture bot_touch2;

public Texture bot_touch3;

private Touch touch0;

private int contador;

public virtual void Start ()
{
}

public virtual void OnGUI ()
{
contador = Input.touchCount;
if ( contador > 0 )
{
touch0 = Input.GetTouch( 0 );
// Touch positions start at the bottom-left but GUI rects at the top-left, so y is flipped. With
// aspect factors of 1, a touch at (100, 200) on a 2048-high screen gives a 64x64 rect at (68,
// 1816), centred on the finger.
GUI.DrawTexture( new Rect( touch0.position.x - 32 * Globales.aspect_width, Screen.height - touch0.position.y - 32 * Globales.aspect_height, 64 * Globales.aspect_width, 64 * Globales.aspect_height ), bot_touch0 );
}
if ( contador > 1 )
{
touch0 = Input.GetTouch( 1 );
GUI.DrawTexture( new Rect( touch0.position.x - 32 * Globales.aspect_width, Screen.height - touch0.position.y - 32 * Globales.aspect_height, 64 * Globales.aspect_width, 64 * Globales.aspect_height ), bot_touch1 );
}
if ( contador > 2 )
{
touch0 = Input.GetTouch( 2 );
GUI.DrawTexture( new Rect( touch0.position.x - 32 * Globales.aspect_width, Screen.height - touch0.position.y - 32 * Globales.aspect_height, 64 * Globales.aspect_width, 64 * Globales.aspect_height ), bot_touch2 );
}
if ( contador > 3 )
{
touch0 = Input.GetTouch( 3 );
GUI.DrawTexture( new Rect( touch0.position.x - 32 * Globales.aspect_width, Screen.height - touch0.position.y - 32 * Globales.aspect_height, 64 * Globales.aspect_width, 64 * Globales.aspect_height ), bot_touch3 );
}
}

public virtual void Main ()
{
}

}
