/*
 * Holds game-wide state in static fields that other scripts read and write, such as the scores,
 * match state and screen scale used by the goal triggers and the touch overlay. Awake keeps the
 * object across scene loads and sets the platform. Start then fills in screen metrics and match
 * defaults, and loads the effects volume, language and ten chapter values from PlayerPrefs,
 * writing defaults for missing keys and saving once at the end. Because the fields are static, a
 * second instance would reset them when its own Start runs.
 */
using UnityEngine;

[System.Serializable]
public class Globales : UnityEngine.MonoBehaviour
{
/* GLOBALES VARIABLES*/
[System.NonSerialized]
public static int tipojuego;

[System.NonSerialized]
public static int nivel;

[System.NonSerialized]
public static float volumen_efectos;

[System.NonSerialized]
public static string plataforma;

[System.NonSerialized]
public static bool enpausa;

[System.NonSerialized]
public static float aspect_width;

[System.NonSerialized]
public static float aspect_height;

[System.NonSerialized]
public static float dpi;

[System.NonSerialized]
public static float ancho_fisico;

[System.NonSerialized]
public static float alto_fisico;

[System.NonSerialized]
public static Vector2 zona_patear;

[System.NonSerialized]
public static int cerraduras;

[System.NonSerialized]
public static int cant_tiros;

[System.NonSerialized]
public static int tiros;

[System.NonSerialized]
public static bool gambeta;

[System.NonSerialized]
public static int timer_tipo;

[System.NonSerialized]
public static float timer;

[System.NonSerialized]
public static float tiempo_partida;

[System.NonSerialized]
public static string estado_partida;

[System.NonSerialized]
public static int marcador1;

[System.NonSerialized]
public static int marcador2;

[System.NonSerialized]
public static int goles_totales;

[System.NonSerialized]
public static int capitulo1;

[System.NonSerialized]
public static int capitulo2;

[System.NonSerialized]
public static int capitulo3;

[System.NonSerialized]
public static int capitulo4;

[System.NonSerialized]
public static int capitulo5;

[System.NonSerialized]
public static int capitulo6;

[System.NonSerialized]
public static int capitulo7;

[System.NonSerialized]
public static int capitulo8;

[System.NonSerialized]
public static int capitulo9;

[System.NonSerialized]
public static int capitulo10;

[System.NonSerialized]
public static string idioma;

[System.NonSerialized]
public static string idioma_shots;

[System.NonSerialized]
public static string idioma_unlimited;

[System.NonSerialized]
public static string idioma_dribbling;

[System.NonSerialized]
public static string idioma_allowed;

[System.NonSerialized]
public static string idioma_forbidden;

[System.NonSerialized]
public static string idioma_timer1;

[System.NonSerialized]
public static string idioma_timer2;

[System.NonSerialized]
public static string idioma_timer3;

[System.NonSerialized]
public static string idioma_pausa;

[System.NonSerialized]
public static string idioma_1player;

[System.NonSerialized]
public static string idioma_2gentlemen;

[System.NonSerialized]
public static string idioma_2animals;

[System.NonSerialized]
public static string idioma_chapter;

[System.NonSerialized]
public static string idioma_level;

[System.NonSerialized]
public static string idioma_player;

public virtual void Start ()
{
goles_totales = 5;
// A reported DPI of 72 or less (including 0), or of 600 or more, is treated as unusable, and the
// fixed 132 is kept instead.
dpi = 132;
if ( !( Screen.dpi <= 72 ) && !( Screen.dpi >= 600 ) )
{
dpi = Screen.dpi;
}
// These are scale factors against a 1536x2048 reference layout. On a 768x1024 screen both are 0.5,
// and GUI code multiplies its pixel sizes by them.
aspect_width = Screen.width / 1536f;
aspect_height = Screen.height / 2048f;
// This is the screen size in inches: for example, 768 pixels at 132 DPI gives about 5.8.
ancho_fisico = Screen.width / dpi;
alto_fisico = Screen.height / dpi;
// Each Start leaves the game paused and in the "jugandose" state, with cant_tiros at 999, tiros at
// 0 and gambeta true.
enpausa = true;
estado_partida = "jugandose";
zona_patear = new Vector2( 6, -6 );
cerraduras = 0;
cant_tiros = 999;
tiros = 0;
gambeta = true;
// Each saved setting follows the same pattern: it is read if the key exists; otherwise a default
// is used and stored, so the key exists on the next run.
if ( PlayerPrefs.HasKey( "volumenEfectos" ) )
{
volumen_efectos = PlayerPrefs.GetFloat( "volumenEfectos" );
}
else
{
volumen_efectos = 10;
PlayerPrefs.SetFloat( "volumenEfectos", 10 );
}
if ( PlayerPrefs.HasKey( "idiomaTextos" ) )
{
idioma = PlayerPrefs.GetString( "idiomaTextos" );
}
else
{
idioma = "english";
PlayerPrefs.SetString( "idiomaTextos", "english" );
}
// The HUD labels for the two languages of the tutorial texts.
if ( idioma == "english" )
{
// A stored language that is neither "english" nor "spanish" matches no branch and leaves every
// label null. The idioma_1player, idioma_2gentlemen and idioma_2animals fields are not set by this
// method.
idioma_chapter = "Chapter";
idioma_level = "Level";
idioma_shots = "Shots:";
idioma_unlimited = "Unlimited";
idioma_dribbling = "Dribbling:";
idioma_allowed = "Allowed";
idioma_forbidden = "Forbidden";
idioma_timer1 = "Time left";
idioma_timer2 = "Hold on";
idioma_timer3 = "Goal opens in";
idioma_pausa = "Pause";
idioma_player = "Player";
}
else if ( idioma == "spanish" )
{
idioma_chapter = "Capítulo";
idioma_level = "Nivel";
idioma_shots = "Tiros:";
idioma_unlimited = "Ilimitados";
idioma_dribbling = "Regate:";
idioma_allowed = "Permitido";
idioma_forbidden = "Prohibido";
idioma_timer1 = "Tiempo restante";
idioma_timer2 = "Resiste";
idioma_timer3 = "La meta se abre en";
idioma_pausa = "Pausa";
idioma_player = "Jugador";
}
// The ten chapter values each have their own key, cap1 to cap10, and default to 0 when absent.
if ( PlayerPrefs.HasKey( "cap1" ) )
{
capitulo1 = PlayerPrefs.GetInt( "cap1" );
}
else
{
capitulo1 = 0;
PlayerPrefs.SetInt( "cap1", 0 );
}
if ( PlayerPrefs.HasKey( "cap2" ) )
{
capitulo2 = PlayerPrefs.GetInt( "cap2" );
}
else
{
capitulo2 = 0;
PlayerPrefs.SetInt( "cap2", 0 );
}
if ( PlayerPrefs.HasKey( "cap3" ) )
{
capitulo3 = PlayerPrefs.GetInt( "cap3" );
}
else
{
capitulo3 = 0;
PlayerPrefs.SetInt( "cap3", 0 );
}
if ( PlayerPrefs.HasKey( "cap4" ) )
{
capitulo4 = PlayerPrefs.GetInt( "cap4" );
}
else
{
capitulo4 = 0;
PlayerPrefs.SetInt( "cap4", 0 );
}
if ( PlayerPrefs.HasKey( "cap5" ) )
{
capitulo5 = PlayerPrefs.GetInt( "cap5" );
}
else
{
capitulo5 = 0;
PlayerPrefs.SetInt( "cap5", 0 );
}
if ( PlayerPrefs.HasKey( "cap6" ) )
{
capitulo6 = PlayerPrefs.GetInt( "cap6" );
}
else
{
capitulo6 = 0;
PlayerPrefs.SetInt( "cap6", 0 );
}
if ( PlayerPrefs.HasKey( "cap7" ) )
{
capitulo7 = PlayerPrefs.GetInt( "cap7" );
}
else
{
capitulo7 = 0;
PlayerPrefs.SetInt( "cap7", 0 );
}
if ( PlayerPrefs.HasKey( "cap8" ) )
{
capitulo8 = PlayerPrefs.GetInt( "cap8" );
}
else
{
capitulo8 = 0;
PlayerPrefs.SetInt( "cap8", 0 );
}
if ( PlayerPrefs.HasKey( "cap9" ) )
{
capitulo9 = PlayerPrefs.GetInt( "cap9" );
}
else
{
capitulo9 = 0;
PlayerPrefs.SetInt( "cap9", 0 );
}
if ( PlayerPrefs.HasKey( "cap10" ) )
{
capitulo10 = PlayerPrefs.GetInt( "cap10" );
}
else
{
capitulo10 = 0;
PlayerPrefs.SetInt( "cap10", 0 );
}
// Writes all the defaults stored above to disk at once, so a first run keeps them even if the app
// ends abruptly later.
PlayerPrefs.Save();
}

public virtual void Awake ()
{
// Awake runs before Start, so plataforma is already set when this object's Start runs.
UnityEngine.Object.DontDestroyOnLoad( gameObject );
plataforma = "android";
}

public virtual void Main ()
{
}

}
