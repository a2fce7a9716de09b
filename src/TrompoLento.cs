/*
 * Chases the object named Pelota with a constant pull of 4.3 while spinning 5 degrees each frame,
 * and loses the round when it touches it. Update works out the pull and FixedUpdate applies it
 * through fuerza_sin and fuerza_cos; while Globales.enpausa is true, those values freeze and no
 * force is added.
 */
using System;
[Serializable]
public class TrompoLento : UnityEngine.MonoBehaviour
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
        // The scene needs an object named Pelota, or Update fails on a null pel.
        this.pel = UnityEngine.GameObject.Find("Pelota");
    }
    
    public virtual void Update()
    {
        this.transform.Rotate(new UnityEngine.Vector3(0, 5, 0));
        if (!Globales.enpausa)
        {
            // Atan2 takes x first, so angulo runs from +z toward +x. With Pelota straight along +x
            // it is π/2, which gives fuerza_sin = velocidad and fuerza_cos = 0.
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
            this.rigidbody.AddForce(new UnityEngine.Vector3(this.pel.rigidbody.velocity.x * -100, 0, this.pel.rigidbody.velocity.z * -100));
            Globales.estado_partida = "perdida";
        }
    }
    
    public virtual void Main()
    {
    }
}
