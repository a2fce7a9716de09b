// The start: plays the Cancha scene for a game mode and a level, fed by a touch script, and prints
// what a player would see and hear.
// Usage: dotnet run --project example -- <tipojuego> <nivel> <touch script>
using UnityEngine;

Guion guion = new Guion(File.ReadAllLines(args[2]));
PlayerPrefs.ruta = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
Motor.Iniciar(int.Parse(args[0]), int.Parse(args[1]));
Escribir("carga Cancha, nivel " + Globales.nivel + ": " + Activos());
string gui = "", estado = "", marcador = "0-0";
float ultimaGui = -1, ultimaPelota = -1;
while (Motor.tiempo < guion.fin + 3)
{
	guion.Aplicar(Motor.tiempo);
	string pedido = Motor.Cuadro();
	if (pedido == "Cancha") Escribir("carga Cancha, nivel " + Globales.nivel + ": " + Activos());
	foreach (AudioClip clip in AudioSource.tocados) Escribir("sonido " + clip.name);
	AudioSource.tocados.Clear();
	if (Globales.estado_partida != estado) Escribir("estado_partida " + (estado = Globales.estado_partida));
	if (Globales.marcador1 + "-" + Globales.marcador2 != marcador) Escribir("marcador " + (marcador = Globales.marcador1 + "-" + Globales.marcador2));
	string dibujo = string.Join(" ", GUI.dibujos.Select(d => d.tipo == "Label" ? "\"" + d.texto.Replace("\n", " ") + "\"" : d.tipo == "Button" ? "<" + d.texto + ">" : "[" + d.texto + "]"));
	if (dibujo != gui && Motor.tiempo - ultimaGui >= 0.25f) { Escribir("pantalla " + (gui = dibujo)); ultimaGui = Motor.tiempo; }
	if (Motor.tiempo - ultimaPelota >= 1) { Escribir("pelota " + Motor.cancha["Pelota"].transform.position); ultimaPelota = Motor.tiempo; }
	if (pedido == "MenuPrincipal") { Escribir("carga MenuPrincipal"); break; }
}
PlayerPrefs.Save();

void Escribir(string texto) { Console.WriteLine("[{0,6:F2}] {1}", Motor.tiempo, texto); }

string Activos() { return string.Join(", ", Motor.cancha.Values.Where(o => o.activeSelf).Select(o => o.name)); }
