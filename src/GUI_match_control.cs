/*
 * Runs one match scene's heads-up display and its win, loss and timeout rules, sharing all match
 * state with the rest of the game through static Globales fields. Start resets the scores and sets
 * Globales.tiempo_partida negative. Update advances that clock through a pre-kickoff countdown,
 * then drains the level timer and moves Globales.estado_partida from "jugandose" to a result on
 * timeout, on reaching the goal total or on running out of shots. OnGUI reads that state on each
 * GUI event to draw the level info or player scores, the result menus, the tutorial card, the
 * 3-2-1 countdown and the pause menu, and its buttons reload scenes or change the pause state.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GUI_match_control : MonoBehaviour
{
	/// <summary>
	/// Shared style for every label and button drawn here; Start enlarges its font to 30 on iphone
	/// screens above 200 dpi.
	/// </summary>
	public GUIStyle botStyle;

	/// <summary>
	/// Countdown images that Conteo shows while Globales.tiempo_partida is in (-5,-3), (-3,-1) and
	/// (-1,1) respectively.
	/// </summary>
	public Texture conteo3;

	public Texture conteo2;

	public Texture conteo1;

	/// <summary>
	/// Thumb images for the result panels: pulgar_arriba in MenuGanador and MenuPierde2,
	/// pulgar_abajo in MenuPerdedor and MenuPierde1, and the two 2 variants only on the upper panel
	/// of the two-player screens.
	/// </summary>
	public Texture pulgar_arriba;

	public Texture pulgar_abajo;

	public Texture pulgar_arriba2;

	public Texture pulgar_abajo2;

	public Texture flotante_back;

	public Texture pausa_back;

	public Texture texto_back;

	public Texture bot_pausa;

	public Texture bot_resume;

	public Texture bot_restart;

	public Texture bot_mainmenu;

	public Texture bot_next;

	public Texture tilde;

	/// <summary>
	/// Level time left, copied from Globales.timer in Start and drained by Update in scaled seconds
	/// only after kickoff, while unpaused and while the match is live; clamped at 0.
	/// </summary>
	private float tiempo_temp;

	/// <summary>
	/// Timer text rebuilt by InfoGUI on each pass; aux1 and aux2 hold its whole-second and
	/// hundredths parts.
	/// </summary>
	private string tiempo_mostrar;

	private int aux1;

	private int aux2;

	/// <summary>
	/// Scratch position and rotation for the GUI matrix that InfoGUI2 rotates and then restores.
	/// </summary>
	private Vector3 pos;

	private Quaternion quat;

	/// <summary>
	/// Frames since Escape paused the game, or -1 when not counting. Update adds 1 per frame up to
	/// 500 whatever the timeScale, and MenuPausa lets Escape exit only once it passes 50, so the
	/// same held Escape press that paused does not also leave to the main menu.
	/// </summary>
	private float contador_back;

	/// <summary>
	/// Tutorial card text chosen in Start from language and level; it is set only for levels 1 to
	/// 10 in english or spanish.
	/// </summary>
	private string texto;

	public GameObject pelota;

	public AudioClip clipAdelante;

	public AudioClip clipSilbato;

	public AudioClip clipGana;

	public AudioClip clipPierde;

	/// <summary>
	/// Makes a result menu play its sound only on the first frame it is shown; reset in Start, so
	/// once per scene load.
	/// </summary>
	private bool gana_pierde_play;

	/// <summary>
	/// Chapter-relative level and chapter number, written by InfoGUI and read by
	/// ActualizarCapitulos.
	/// </summary>
	private int nivel_temp;

	private int cap_temp;

	/// <summary>
	/// Keeps Conteo from restarting the whistle on every frame of the final countdown second.
	/// </summary>
	private bool silbato_tocado;

	/// <summary>
	/// Game time spent with no shots left in a tipojuego 1 match; Update declares a loss once it
	/// passes 7.
	/// </summary>
	private float timer_cant_tiros;

	/// <summary>
	/// Swaps this object's AudioSource clip and plays it, so each call cuts off whatever this
	/// source was playing before.
	/// </summary>
	public virtual void PlayAudioClip(AudioClip clip)
	{
		base.audio.clip = clip;
		base.audio.Play();
	}

	public virtual void Start()
	{
		if (Globales.plataforma == "iphone" && !(Globales.dpi <= 200))
		{
			botStyle.fontSize = 30;
		}
		// The countdown runs from -5 up to 0. Matches with tipojuego 1 on levels 1 to 10 start at
		// -10 instead, a value Update never advances, which holds the match on the tutorial card
		// until TextoTutorial sets -5.
		Globales.tiempo_partida = -5;
		if (Globales.tipojuego == 1 && Globales.nivel <= 10)
		{
			Globales.tiempo_partida = -10;
		}
		// Starting paused means Update advances tiempo_partida only through its countdown branch;
		// it clears enpausa once the value passes 0.
		Globales.enpausa = true;
		tiempo_temp = Globales.timer;
		// Game time runs at double speed, and deltaTime is scaled with it, so the 5-unit countdown
		// lasts 2.5 real seconds.
		Time.timeScale = 2f;
		Globales.marcador1 = 0;
		Globales.marcador2 = 0;
		// -1 keeps the Escape exit counter idle until Escape pauses the match.
		contador_back = -1f;
		gana_pierde_play = false;
		silbato_tocado = false;
		timer_cant_tiros = 0f;
		// Each level from 1 to 10 has one english and one spanish card; any other language or
		// level leaves texto unset.
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 1)
			{
				texto = "Welcome to Finger Soccer Mini!\nTo play this game your hand must be transformed into a TWO FINGERED PLAYER:\n1) Place your INDEX FINGER near the ball, it will be the KICKSTAND.\n2) Your MIDDLE FINGER will be the ACTION leg, use it to swipe the ball aiming at the goal!";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 1)
		{
			texto = "Bienvenido a Finger Soccer Mini!\nPara poder jugar tu mano debe transformarse en un JUGADOR DE DOS DEDOS.\n1) Coloca tu DEDO INDICE cerca del balón, ya que será el PIE DE APOYO.\n2) Tu DEDO MAYOR será el PIE DE ACCION, úsalo para golpear el balón apuntando a la meta!";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 2)
			{
				texto = "Now let's add a LOW HURDLE. To pass it over you must shoot the ball with height.\nTo do that, make sure you put your KICKSTAND FINGER close to the ball, without touching it, and then perform the shoot with your ACTION FINGER.";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 2)
		{
			texto = "Ahora agregaremos una VALLA BAJA. Para pasar el balón por encima de ella necesitas darle altura.\nPara ello asegurate de colocar tu DEDO DE APOYO cerca del balón, sin tocarlo, y luego realiza el tiro con tu DEDO DE ACCION.";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 3)
			{
				texto = "Now you can see a TALL HURDLE, and you should pass the ball under it: make sure you put your KICKSTAND FINGER away from the ball, so when you kick it, it won't gain height.";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 3)
		{
			texto = "Ahora puedes ver una VALLA ALTA, y deberías pasar el balón por debajo de ella: asegúrate de colocar tu DEDO DE APOYO lejos del balón, para que al patearlo éste no gane altura.";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 4)
			{
				texto = "Let's learn how to DRIBBLE!\nYou must still use your KICKSTAND FINGER first, then place your ACTION FINGER over the ball and move it slowly.\nYou can dribble all you want, but you can only kick the ball if it's placed between those GREEN LINES.";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 4)
		{
			texto = "Vamos a aprender a REGATEAR!\nComo siempre debes colocar tu DEDO DE APOYO primero, luego coloca tu DEDO DE ACCION sobre el balón y muevelo lentamente.\nPuedes regatear todo lo que quieras, pero solo podrás patear el balón si se ubica entre esas LINEAS VERDES.";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 5)
			{
				texto = "Let's create a worthy ADVERSARY for you. He won't move as he is too stubborn.\nDRIBBLE him and then shoot!";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 5)
		{
			texto = "Vamos a crear un ADVERSARIO digno para ti. El no se moverá ya que es muy obstinado.\nESQUIVALO con un regate y luego dispara!";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 6)
			{
				texto = "Here's a tricky one: the red guy is supposed to be a GOALKEEPER.\nJust DRIBBLE the ball a little bit forward and KICK IT.\nOh, and do it quickly: as you can see on the top-right corner of the screen, the TIMER will soon reach zero and you're gonna lose!";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 6)
		{
			texto = "Aquí se pone difícil: el tipejo rojo supuestamente es un GUARDAMETA.\nTan solo REGATEA el balón hacia delante y PATEALO.\nOh, y hazlo rápido: como puedes ver en la esquina superior derecha de la pantalla, el TIMER pronto llegará a cero y entonces perderás!";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 7)
			{
				texto = "Pay attention to the upper-right corner of the screen once again: this time you are NOT ALLOWED TO DRIBBLE, and you only have ONE SHOT to reach the goal.\nAim carefully!";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 7)
		{
			texto = "Presta atención una vez más a la parte superior derecha de la pantalla: esta vez NO SE TE PERMITE REGATEAR, y sólo tienes UN TIRO para alcanzar la meta.\nApunta con cuidado!";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 8)
			{
				texto = "What now? The goal is BLOCKED!\nYou'll have to DRIBBLE or SHOOT the ball backwards until it reaches the RED CIRCLE, and so the goal will be open again.";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 8)
		{
			texto = "Y ahora qué? La meta está BLOQUEADA!\nTendrás que REGATEAR o PATEAR el balón hacia atrás hasta alcanzar el CIRCULO ROJO, así abrirás la meta.";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 9)
			{
				texto = "Check the timer: you have 30 SECONDS to shoot those obstacles down and OPEN THE GOAL. Do it quickly and do it with strength, as a little touch to the obstacles won't be enough to deactivate them.";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 9)
		{
			texto = "Verifica el timer: tienes 30 SEGUNDOS para golpear los obstáculos y así ABRIR LA META. Hazlo rápido y hazlo con fuerza, ya que un toque muy débil no será suficiente para desactivarlos.";
		}
		if (Globales.idioma == "english")
		{
			if (Globales.nivel == 10)
			{
				texto = "Well this is too cruel: ONE SPIN is trying to stop you!\nDon't let it touch the ball, so DRIBBLE it until the TIMER reaches zero.";
			}
		}
		else if (Globales.idioma == "spanish" && Globales.nivel == 10)
		{
			texto = "Bueno, esto es muy cruel: UN TROMPO está tratando de detenerte!\nNo dejes que toque el balón, así que REGATEALO hasta que el TIMER llegue a cero.";
		}
	}

	public virtual void InfoGUI()
	{
		// Chapters hold 10 levels: level 23 gives (22/10)+1 = chapter 3, and level 20 gives
		// (19/10)+1 = chapter 2.
		cap_temp = (int)(Mathf.Floor((Globales.nivel - 1) / 10) + 1);
		GUI.Label(new Rect(Globales.aspect_width * 163, Globales.aspect_height * 30, Globales.aspect_width * 450, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_chapter, " "), cap_temp), botStyle);
		// Position within the chapter is nivel minus its tens: 23 - 20 = 3, while 20 - 20 = 0 is
		// mapped to 10 below, so a chapter's last level reads as 10.
		nivel_temp = (int)(Globales.nivel - Mathf.Floor(Globales.nivel / 10) * 10);
		if (nivel_temp == 0)
		{
			nivel_temp = 10;
		}
		GUI.Label(new Rect(Globales.aspect_width * 163, Globales.aspect_height * 80, Globales.aspect_width * 450, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_level, " "), nivel_temp), botStyle);
		// A shot count of 50 or more is displayed as unlimited.
		if (Globales.cant_tiros < 50)
		{
			GUI.Label(new Rect(Globales.aspect_width * 1086, Globales.aspect_height * 10, Globales.aspect_width * 450, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_shots, " "), Globales.cant_tiros), botStyle);
		}
		else
		{
			GUI.Label(new Rect(Globales.aspect_width * 1086, Globales.aspect_height * 10, Globales.aspect_width * 450, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_shots, " "), Globales.idioma_unlimited), botStyle);
		}
		if (Globales.gambeta)
		{
			GUI.Label(new Rect(Globales.aspect_width * 1071, Globales.aspect_height * 60, Globales.aspect_width * 465, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_dribbling, " "), Globales.idioma_allowed), botStyle);
		}
		else
		{
			GUI.Label(new Rect(Globales.aspect_width * 1071, Globales.aspect_height * 60, Globales.aspect_width * 465, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_dribbling, " "), Globales.idioma_forbidden), botStyle);
		}
		// Formats as whole seconds, a colon and hundredths: 3.25 gives aux1 3 and aux2 325 - 300 =
		// 25, so "3:25". The hundredths are not zero-padded, and zero or below shows 00:00.
		if (!(tiempo_temp <= 0))
		{
			aux1 = (int)Mathf.Abs(tiempo_temp);
			aux2 = (int)(tiempo_temp * 100 - aux1 * 100);
			tiempo_mostrar = RuntimeServices.op_Addition(RuntimeServices.op_Addition(aux1.ToString(), ":"), aux2.ToString());
		}
		else
		{
			tiempo_mostrar = "00:00";
		}
		// The heading depends on timer_tipo 1, 2 or 3, the same three cases Update handles at
		// zero; any other value shows no timer.
		if (Globales.timer_tipo == 1)
		{
			GUI.Label(new Rect(Globales.aspect_width * 1056, Globales.aspect_height * 110, Globales.aspect_width * 480, Globales.aspect_width * 100), Globales.idioma_timer1, botStyle);
			GUI.Label(new Rect(Globales.aspect_width * 1041, Globales.aspect_height * 160, Globales.aspect_width * 480, Globales.aspect_width * 100), tiempo_mostrar, botStyle);
		}
		else if (Globales.timer_tipo == 2)
		{
			GUI.Label(new Rect(Globales.aspect_width * 1056, Globales.aspect_height * 110, Globales.aspect_width * 480, Globales.aspect_width * 100), Globales.idioma_timer2, botStyle);
			GUI.Label(new Rect(Globales.aspect_width * 1041, Globales.aspect_height * 160, Globales.aspect_width * 480, Globales.aspect_width * 100), tiempo_mostrar, botStyle);
		}
		else if (Globales.timer_tipo == 3)
		{
			GUI.Label(new Rect(Globales.aspect_width * 1056, Globales.aspect_height * 110, Globales.aspect_width * 480, Globales.aspect_width * 100), Globales.idioma_timer3, botStyle);
			GUI.Label(new Rect(Globales.aspect_width * 1041, Globales.aspect_height * 160, Globales.aspect_width * 480, Globales.aspect_width * 100), tiempo_mostrar, botStyle);
		}
	}

	public virtual void InfoGUI2()
	{
		pos = new Vector3(0, 0, 0);
		quat = Quaternion.identity;
		quat.eulerAngles = new Vector3(0, 0, -90);
		// Rotating the GUI matrix -90 degrees about the screen origin swaps the roles of the axes,
		// so these label rects take x from aspect_height (negative) and y from aspect_width.
		GUI.matrix = Matrix4x4.TRS(pos, quat, Vector3.one);
		GUI.Label(new Rect(Globales.aspect_height * -1497, Globales.aspect_width * 86, Globales.aspect_height * 300, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_player, " 1: "), Globales.marcador1.ToString()), botStyle);
		GUI.Label(new Rect(Globales.aspect_height * -662, Globales.aspect_width * 86, Globales.aspect_height * 300, Globales.aspect_width * 100), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globales.idioma_player, " 2: "), Globales.marcador2.ToString()), botStyle);
		// Restore an unrotated matrix so that Conteo and the pause menu, drawn later in OnGUI, are
		// not rotated.
		quat.eulerAngles = new Vector3(0, 0, 0);
		GUI.matrix = Matrix4x4.TRS(pos, quat, Vector3.one);
	}

	public virtual void Conteo()
	{
		Color color = default(Color);
		// Open intervals: (-5,-3) shows the 3 and (-3,-1) shows the 2, so the held tutorial value
		// of -10 draws no count.
		if (!(Globales.tiempo_partida <= -5) && !(Globales.tiempo_partida >= -3))
		{
			GUI.DrawTexture(new Rect(652 * Globales.aspect_width, 400 * Globales.aspect_height, 288 * Globales.aspect_width, 360 * Globales.aspect_width), conteo3);
		}
		else
		{
			if (!(Globales.tiempo_partida <= -3) && !(Globales.tiempo_partida >= -1))
			{
				GUI.DrawTexture(new Rect(660 * Globales.aspect_width, 400 * Globales.aspect_height, 216 * Globales.aspect_width, 360 * Globales.aspect_width), conteo2);
			}
		}
		// The 1 stays from -1 until 1, past kickoff at 0.
		if (!(Globales.tiempo_partida <= -1) && !(Globales.tiempo_partida >= 1))
		{
			// After kickoff the 1 fades out with alpha = 1 - tiempo_partida, so at 0.25 it is
			// drawn at 0.75 opacity and reaches transparent at 1.
			if (!(Globales.tiempo_partida <= 0))
			{
				color = GUI.color;
				color.a = 1 - Globales.tiempo_partida;
				GUI.color = color;
			}
			GUI.DrawTexture(new Rect(662 * Globales.aspect_width, 400 * Globales.aspect_height, 212 * Globales.aspect_width, 360 * Globales.aspect_width), conteo1);
			// Restore full opacity so later drawing in this OnGUI pass is not faded.
			color = GUI.color;
			color.a = 1;
			GUI.color = color;
			if (!silbato_tocado)
			{
				PlayAudioClip(clipSilbato);
				silbato_tocado = true;
			}
		}
		// In two-player matches the whistle is rearmed whenever tiempo_partida is below -3, so a
		// countdown starting there whistles again when it reaches -1; with tipojuego 1 it whistles
		// once per scene load.
		if (Globales.tipojuego > 1 && !(Globales.tiempo_partida >= -3))
		{
			silbato_tocado = false;
		}
	}

	public virtual void MenuPausa()
	{
		GUI.DrawTexture(new Rect(562 * Globales.aspect_width, 846 * Globales.aspect_height, 412 * Globales.aspect_width, 284 * Globales.aspect_width), pausa_back);
		// Resume restores double speed and sets the Escape counter back to idle.
		if (GUI.Button(new Rect(726 * Globales.aspect_width, 886 * Globales.aspect_height, 84 * Globales.aspect_width, 108 * Globales.aspect_width), bot_resume, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Globales.enpausa = false;
			Time.timeScale = 2f;
			contador_back = -1f;
		}
		if (GUI.Button(new Rect(592 * Globales.aspect_width, 1017 * Globales.aspect_height, 60 * Globales.aspect_width, 64 * Globales.aspect_width), bot_restart, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("Cancha");
		}
		GUI.Label(new Rect(Globales.aspect_width * 705, Globales.aspect_height * 1030, Globales.aspect_width * 159, Globales.aspect_width * 54), Globales.idioma_pausa, botStyle);
		if (GUI.Button(new Rect(866 * Globales.aspect_width, 1023 * Globales.aspect_height, 68 * Globales.aspect_width, 52 * Globales.aspect_width), bot_mainmenu, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("MenuPrincipal");
		}
		// Escape exits only when contador_back is above 50, which happens only after pausing with
		// Escape; after a button pause it stays -1 and Escape does nothing here.
		if (Input.GetKey(KeyCode.Escape) && !(contador_back <= 50))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("MenuPrincipal");
		}
	}

	/// <summary>
	/// Saves progress for the chapter that InfoGUI computed earlier in the same OnGUI pass. It
	/// raises that chapter's stored value to the next level number and writes it to PlayerPrefs key
	/// capN only when higher, so replaying an earlier level never lowers it. Example: level 23
	/// gives chapter 3 and nivel_temp 3 then 4, so capitulo3 becomes at least 4; level 20 stores
	/// 11. Chapters above 10 are ignored.
	/// </summary>
	public virtual void ActualizarCapitulos()
	{
		nivel_temp++;
		if (cap_temp == 1)
		{
			if (Globales.capitulo1 < nivel_temp)
			{
				Globales.capitulo1 = nivel_temp;
				PlayerPrefs.SetInt("cap1", Globales.capitulo1);
			}
		}
		else if (cap_temp == 2)
		{
			if (Globales.capitulo2 < nivel_temp)
			{
				Globales.capitulo2 = nivel_temp;
				PlayerPrefs.SetInt("cap2", Globales.capitulo2);
			}
		}
		else if (cap_temp == 3)
		{
			if (Globales.capitulo3 < nivel_temp)
			{
				Globales.capitulo3 = nivel_temp;
				PlayerPrefs.SetInt("cap3", Globales.capitulo3);
			}
		}
		else if (cap_temp == 4)
		{
			if (Globales.capitulo4 < nivel_temp)
			{
				Globales.capitulo4 = nivel_temp;
				PlayerPrefs.SetInt("cap4", Globales.capitulo4);
			}
		}
		else if (cap_temp == 5)
		{
			if (Globales.capitulo5 < nivel_temp)
			{
				Globales.capitulo5 = nivel_temp;
				PlayerPrefs.SetInt("cap5", Globales.capitulo5);
			}
		}
		else if (cap_temp == 6)
		{
			if (Globales.capitulo6 < nivel_temp)
			{
				Globales.capitulo6 = nivel_temp;
				PlayerPrefs.SetInt("cap6", Globales.capitulo6);
			}
		}
		else if (cap_temp == 7)
		{
			if (Globales.capitulo7 < nivel_temp)
			{
				Globales.capitulo7 = nivel_temp;
				PlayerPrefs.SetInt("cap7", Globales.capitulo7);
			}
		}
		else if (cap_temp == 8)
		{
			if (Globales.capitulo8 < nivel_temp)
			{
				Globales.capitulo8 = nivel_temp;
				PlayerPrefs.SetInt("cap8", Globales.capitulo8);
			}
		}
		else if (cap_temp == 9)
		{
			if (Globales.capitulo9 < nivel_temp)
			{
				Globales.capitulo9 = nivel_temp;
				PlayerPrefs.SetInt("cap9", Globales.capitulo9);
			}
		}
		else if (cap_temp == 10)
		{
			if (Globales.capitulo10 < nivel_temp)
			{
				Globales.capitulo10 = nivel_temp;
				PlayerPrefs.SetInt("cap10", Globales.capitulo10);
			}
		}
	}

	public virtual void MenuGanador()
	{
		// The win sound plays once per scene load; gana_pierde_play is shared with the other
		// result menus.
		if (!gana_pierde_play)
		{
			gana_pierde_play = true;
			PlayAudioClip(clipGana);
		}
		GUI.DrawTexture(new Rect(562 * Globales.aspect_width, 674 * Globales.aspect_height, 412 * Globales.aspect_width, 540 * Globales.aspect_width), flotante_back);
		GUI.DrawTexture(new Rect(645 * Globales.aspect_width, 739 * Globales.aspect_height, 248 * Globales.aspect_width, 300 * Globales.aspect_width), pulgar_arriba);
		// Every exit from the win menu, including restart and main menu, saves progress first.
		if (GUI.Button(new Rect(600 * Globales.aspect_width, 1095 * Globales.aspect_height, 60 * Globales.aspect_width, 64 * Globales.aspect_width), bot_restart, botStyle))
		{
			ActualizarCapitulos();
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("Cancha");
		}
		if (GUI.Button(new Rect(742 * Globales.aspect_width, 1102 * Globales.aspect_height, 68 * Globales.aspect_width, 52 * Globales.aspect_width), bot_mainmenu, botStyle))
		{
			ActualizarCapitulos();
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("MenuPrincipal");
		}
		// The next button is offered only up to level 99, so it never advances past level 100.
		if (Globales.nivel <= 99)
		{
			if (GUI.Button(new Rect(880 * Globales.aspect_width, 1093 * Globales.aspect_height, 56 * Globales.aspect_width, 68 * Globales.aspect_width), bot_next, botStyle))
			{
				ActualizarCapitulos();
				PlayAudioClip(clipAdelante);
				// The shared level advances before the reload, so the reloaded scene starts the
				// next level.
				Globales.nivel++;
				Application.LoadLevel("Cancha");
			}
		}
	}

	public virtual void MenuPerdedor()
	{
		// No exit from this menu calls ActualizarCapitulos, so a loss saves no progress.
		if (!gana_pierde_play)
		{
			gana_pierde_play = true;
			PlayAudioClip(clipPierde);
		}
		GUI.DrawTexture(new Rect(562 * Globales.aspect_width, 674 * Globales.aspect_height, 412 * Globales.aspect_width, 540 * Globales.aspect_width), flotante_back);
		GUI.DrawTexture(new Rect(645 * Globales.aspect_width, 739 * Globales.aspect_height, 252 * Globales.aspect_width, 284 * Globales.aspect_width), pulgar_abajo);
		if (GUI.Button(new Rect(600 * Globales.aspect_width, 1095 * Globales.aspect_height, 60 * Globales.aspect_width, 64 * Globales.aspect_width), bot_restart, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("Cancha");
		}
		if (GUI.Button(new Rect(871 * Globales.aspect_width, 1102 * Globales.aspect_height, 68 * Globales.aspect_width, 52 * Globales.aspect_width), bot_mainmenu, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("MenuPrincipal");
		}
	}

	/// <summary>
	/// Two-player result for estado ganoP2: a lower panel with pulgar_abajo and the restart and
	/// main-menu buttons, and an upper panel with pulgar_arriba2. It plays the win sound as well.
	/// </summary>
	public virtual void MenuPierde1()
	{
		if (!gana_pierde_play)
		{
			gana_pierde_play = true;
			PlayAudioClip(clipGana);
		}
		GUI.DrawTexture(new Rect(562 * Globales.aspect_width, 1171 * Globales.aspect_height, 412 * Globales.aspect_width, 540 * Globales.aspect_width), flotante_back);
		GUI.DrawTexture(new Rect(645 * Globales.aspect_width, 1236 * Globales.aspect_height, 252 * Globales.aspect_width, 284 * Globales.aspect_width), pulgar_abajo);
		if (GUI.Button(new Rect(600 * Globales.aspect_width, 1592 * Globales.aspect_height, 60 * Globales.aspect_width, 64 * Globales.aspect_width), bot_restart, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("Cancha");
		}
		if (GUI.Button(new Rect(871 * Globales.aspect_width, 1599 * Globales.aspect_height, 68 * Globales.aspect_width, 52 * Globales.aspect_width), bot_mainmenu, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("MenuPrincipal");
		}
		GUI.DrawTexture(new Rect(562 * Globales.aspect_width, 351 * Globales.aspect_height, 412 * Globales.aspect_width, 540 * Globales.aspect_width), flotante_back);
		GUI.DrawTexture(new Rect(645 * Globales.aspect_width, 493 * Globales.aspect_height, 248 * Globales.aspect_width, 300 * Globales.aspect_width), pulgar_arriba2);
	}

	/// <summary>
	/// Two-player result for ganoP1, laid out like MenuPierde1: pulgar_arriba on the lower panel
	/// with the buttons and pulgar_abajo2 on the upper one.
	/// </summary>
	public virtual void MenuPierde2()
	{
		if (!gana_pierde_play)
		{
			gana_pierde_play = true;
			PlayAudioClip(clipGana);
		}
		GUI.DrawTexture(new Rect(562 * Globales.aspect_width, 1171 * Globales.aspect_height, 412 * Globales.aspect_width, 540 * Globales.aspect_width), flotante_back);
		GUI.DrawTexture(new Rect(645 * Globales.aspect_width, 1235 * Globales.aspect_height, 248 * Globales.aspect_width, 300 * Globales.aspect_width), pulgar_arriba);
		if (GUI.Button(new Rect(600 * Globales.aspect_width, 1592 * Globales.aspect_height, 60 * Globales.aspect_width, 64 * Globales.aspect_width), bot_restart, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("Cancha");
		}
		if (GUI.Button(new Rect(871 * Globales.aspect_width, 1599 * Globales.aspect_height, 68 * Globales.aspect_width, 52 * Globales.aspect_width), bot_mainmenu, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Application.LoadLevel("MenuPrincipal");
		}
		GUI.DrawTexture(new Rect(562 * Globales.aspect_width, 351 * Globales.aspect_height, 412 * Globales.aspect_width, 540 * Globales.aspect_width), flotante_back);
		GUI.DrawTexture(new Rect(645 * Globales.aspect_width, 470 * Globales.aspect_height, 252 * Globales.aspect_width, 284 * Globales.aspect_width), pulgar_abajo2);
	}

	public virtual void Update()
	{
		// Live play advances the match clock. While paused it still advances during the countdown
		// from -5 up to 0, but a value below -5, such as the tutorial's -10, stays frozen.
		if (!Globales.enpausa && Globales.estado_partida == "jugandose")
		{
			Globales.tiempo_partida += Time.deltaTime;
		}
		else if (Globales.enpausa && !(Globales.tiempo_partida >= 0) && !(Globales.tiempo_partida < -5))
		{
			Globales.tiempo_partida += Time.deltaTime;
		}
		// Kickoff: the first frame the clock lands in (0,1) unpauses the match.
		if (!(Globales.tiempo_partida <= 0) && !(Globales.tiempo_partida >= 1))
		{
			Globales.enpausa = false;
		}
		// The level timer drains only after kickoff, while unpaused and while the match is live.
		if (!(Globales.tiempo_partida <= 0) && !Globales.enpausa && Globales.estado_partida == "jugandose")
		{
			tiempo_temp -= Time.deltaTime;
		}
		// The clamp makes the exact-zero test below hold; with Globales.timer at zero or below it
		// holds from the first frame.
		if (!(tiempo_temp >= 0))
		{
			tiempo_temp = 0;
		}
		// Timeout outcome by timer_tipo: 1 loses, 2 sets ganoP1 and 3 sets Globales.cerraduras to
		// 0. This runs on every frame while the timer sits at 0, without checking estado_partida.
		if (tiempo_temp == 0)
		{
			if (Globales.timer_tipo == 1)
			{
				Globales.estado_partida = "perdida";
			}
			else if (Globales.timer_tipo == 2)
			{
				Globales.estado_partida = "ganoP1";
			}
			else if (Globales.timer_tipo == 3)
			{
				Globales.cerraduras = 0;
			}
		}
		// Two-player: the first score to equal goles_totales wins, and player 1 is tested first.
		if (Globales.tipojuego != 1 && Globales.estado_partida == "jugandose")
		{
			if (Globales.marcador1 == Globales.goles_totales)
			{
				Globales.estado_partida = "ganoP1";
			}
			else if (Globales.marcador2 == Globales.goles_totales)
			{
				Globales.estado_partida = "ganoP2";
			}
		}
		// Out of shots with tipojuego 1: the loss comes only after 7 more seconds of game time
		// (3.5 real at double speed), and only if the match is still live, so any change of
		// estado_partida within that wait prevents it.
		if (Globales.tipojuego == 1 && Globales.cant_tiros <= 0 && Globales.estado_partida == "jugandose")
		{
			timer_cant_tiros += Time.deltaTime;
			if (!(timer_cant_tiros <= 7))
			{
				Globales.estado_partida = "perdida";
			}
		}
		// Counts frames, not time, so it keeps running while timeScale is 0 in the pause menu; it
		// stops at 500 and stays idle at -1.
		if (!(contador_back < 0) && !(contador_back >= 500))
		{
			contador_back += 1f;
		}
	}

	/// <summary>
	/// The whole card is a button. Clicking it sets the clock to -5, which both hides the card,
	/// since OnGUI shows it only at exactly -10, and lets Update start the countdown.
	/// </summary>
	public virtual void TextoTutorial()
	{
		if (GUI.Button(new Rect(339 * Globales.aspect_width, 1200 * Globales.aspect_height, 860 * Globales.aspect_width, 512 * Globales.aspect_width), texto_back, botStyle))
		{
			PlayAudioClip(clipAdelante);
			Globales.tiempo_partida = -5;
		}
		GUI.Label(new Rect(Globales.aspect_width * 362, Globales.aspect_height * 1212, Globales.aspect_width * 813, Globales.aspect_height * 471), texto, botStyle);
		GUI.DrawTexture(new Rect(1135 * Globales.aspect_width, 1607 * Globales.aspect_height, 84 * Globales.aspect_width, 68 * Globales.aspect_height), tilde);
	}

	/// <summary>
	/// IMGUI draws later calls on top, so this order sets the layering: info first, then result
	/// menus, tutorial, countdown, and pause controls last.
	/// </summary>
	public virtual void OnGUI()
	{
		if (Globales.tipojuego == 1)
		{
			// InfoGUI must precede MenuGanador, because it refreshes cap_temp and nivel_temp,
			// which ActualizarCapitulos reads.
			InfoGUI();
			if (Globales.estado_partida == "ganoP1")
			{
				MenuGanador();
			}
			else if (Globales.estado_partida == "perdida")
			{
				MenuPerdedor();
			}
			// Exact comparison works here because -10 is assigned directly and Update never moves
			// it.
			if (Globales.tiempo_partida == -10)
			{
				TextoTutorial();
			}
		}
		else
		{
			// Two-player matches show rotated player scores instead of level info, and pick the
			// result menu by winner: ganoP1 gives MenuPierde2 and ganoP2 gives MenuPierde1.
			InfoGUI2();
			if (Globales.estado_partida == "ganoP1")
			{
				MenuPierde2();
			}
			else if (Globales.estado_partida == "ganoP2")
			{
				MenuPierde1();
			}
		}
		Conteo();
		// Pausing is only possible during live play once the first second after kickoff is past,
		// since Update ends any pause within that second, so a countdown or result screen cannot be
		// paused.
		if (!(Globales.tiempo_partida < 1) && !Globales.enpausa && Globales.estado_partida == "jugandose")
		{
			if (GUI.Button(new Rect(42 * Globales.aspect_width, 32 * Globales.aspect_height, 88 * Globales.aspect_width, 88 * Globales.aspect_width), bot_pausa, botStyle))
			{
				// A timeScale of 0 makes deltaTime 0, which stops both clocks; this button leaves
				// contador_back at -1.
				PlayAudioClip(clipAdelante);
				Globales.enpausa = true;
				Time.timeScale = 0;
			}
			// Escape pauses in the same way, but it also starts the frame counter that MenuPausa
			// uses for its Escape exit.
			if (Input.GetKey(KeyCode.Escape))
			{
				PlayAudioClip(clipAdelante);
				Globales.enpausa = true;
				Time.timeScale = 0;
				contador_back = 0;
			}
		}
		// The pause menu shows only after kickoff, so the pre-kickoff pause set in Start never
		// displays it.
		if (!(Globales.tiempo_partida <= 0) && Globales.enpausa)
		{
			MenuPausa();
		}
	}

	public virtual void Main()
	{
	}
}
