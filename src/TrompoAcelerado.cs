/*
 * Pushes its rigidbody toward the object named Pelota with a pull that grows over time, and ends
 * the round on contact. Update stores the pull in fuerza_sin and fuerza_cos, FixedUpdate applies
 * them at each physics step, and both stop while Globales.enpausa is true.
 */
using System;
[Serializable]
public class TrompoAcelerado : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject pel;
    private float velocidad;
    private float angulo;
    private float fuerza_cos;
    private float fuerza_sin;
    public UnityEngine.AudioClip clipCae;
    
    public virtual void PlayAudioClip(UnityEngine.AudioClip clip)
    {
        this.audio.clip = clip;
        this.audio.Play();
    }
    
    public virtual void Start()
    {
        this.velocidad = 4.3f;
        this.pel = UnityEngine.GameObject.Find("Pelota");
    }
    
    public virtual void Update()
    {
        // The spin is per frame: 5 degrees while velocidad is 4.3, and about 13.3 degrees once
        // velocidad reaches about 5.3 after 30 seconds.
        this.transform.Rotate(new UnityEngine.Vector3(0, ((this.velocidad - 4.3f) * 8.3333f) + 5, 0));
        // This sits outside the pause check, so velocidad keeps rising while the game is paused.
        this.velocidad = this.velocidad + (0.0333f * UnityEngine.Time.deltaTime);
        if (!Globales.enpausa)
        {
            this.angulo = UnityEngine.Mathf.Atan2(this.pel.transform.position.x - this.transform.position.x, this.pel.transform.position.z - this.transform.position.z);
            this.fuerza_cos = this.velocidad * UnityEngine.Mathf.Cos(this.angulo);
            this.fuerza_sin = this.velocidad * UnityEngine.Mathf.Sin(this.angulo);
        }
    }
    
    public virtual void FixedUpdate()
    {
        if (!Globales.enpausa)
            this.rigidbody.AddForce(new UnityEngine.Vector3(this.fuerza_sin, 0, this.fuerza_cos));
    }
    
    public virtual void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (col.gameObject.name == "Pelota" && Globales.estado_partida == "jugandose")
        {
            this.PlayAudioClip(this.clipCae);
            this.audio.loop = false;
            this.rigidbody.isKinematic = false;
            // Pushes back against the ball's horizontal velocity, scaled by 100; the state change
            // below keeps this branch from running again.
            this.rigidbody.AddForce(new UnityEngine.Vector3(this.pel.rigidbody.velocity.x * -100, 0, this.pel.rigidbody.velocity.z * -100));
            Globales.estado_partida = "perdida";
        }
    }
    
    public virtual void Main()
    {
    }
}
