/*
 * A goal trigger for player two, with no game-type check. It scores only during play, but the ball
 * reset and tiempo_partida of -5 apply whenever marcador2 is below goles_totales.
 */
using UnityEngine;

[System.Serializable]
public class Gol2 : UnityEngine.MonoBehaviour
{
public virtual void OnTriggerEnter ( Collider other )
{
if ( Globales.estado_partida == "jugandose" )
{
Globales.marcador2++;
}
if ( Globales.marcador2 < Globales.goles_totales )
{
Globales.tiempo_partida = -5;
other.gameObject.transform.position = new Vector3( 0, 6, 0 );
other.gameObject.rigidbody.velocity = new Vector3( 0, 0, 0 );
other.gameObject.rigidbody.angularVelocity = new Vector3( 0, 0, 0 );
}
}

public virtual void Main ()
{
}

}
