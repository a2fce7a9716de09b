/*
 * At start, moves linea_comienzo to z = Globales.zona_patear.y and linea_final to z =
 * Globales.zona_patear.x, keeping their x and y.
 */
using System;
[Serializable]
public class ZonaPatear : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform linea_comienzo;
    public UnityEngine.Transform linea_final;
    
    public virtual void Start()
    {
        // Position is a struct, so it is copied, edited and written back.
        UnityEngine.Vector3 pos_comienzo = this.linea_comienzo.position;
        pos_comienzo.z = Globales.zona_patear.y;
        this.linea_comienzo.position = pos_comienzo;
        UnityEngine.Vector3 pos_final = this.linea_final.position;
        pos_final.z = Globales.zona_patear.x;
        this.linea_final.position = pos_final;
    }
    
    public virtual void Main()
    {
    }
}
