/*
 * A goal trigger. In game type 1, a goal during play becomes a player-one win. In any other type
 * it scores for player one, and while the score is below goles_totales it re-centres and stops the
 * ball and sets tiempo_partida to -5.
 */
using UnityEngine;

[System.Serializable]
public class Gol1 : UnityEngine.MonoBehaviour
{
public virtual void OnTriggerEnter ( Collider other )
{
if ( Globales.tipojuego == 1 )
{
if ( Globales.estado_partida == "jugandose" )
{
Globales.estado_partida = "ganoP1";
}
}
else
{
if ( Globales.estado_partida == "jugandose" )
{
Globales.marcador1++;
}
if ( Globales.marcador1 < Globales.goles_totales )
{
Globales.tiempo_partida = -5;
other.gameObject.transform.position = new Vector3( 0, 6, 0 );
other.gameObject.rigidbody.velocity = new Vector3( 0, 0, 0 );
other.gameObject.rigidbody.angularVelocity = new Vector3( 0, 0, 0 );
}
}
}

public virtual void Main ()
{
}

}
