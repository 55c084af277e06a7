/*
 * Fades a 3D text mesh in while the Player-tagged object is within 7.5 units and out when it is
 * farther away. After the time passed to Create, the text fades out for good and the object is
 * destroyed.
 */
using System;
using System.Collections;
using UnityEngine;

//Скрипт для показа сообщений в 3D.
[Serializable]
public class Text3DAlpha : MonoBehaviour
{
    private MeshRenderer rend;
    private float tm;
    private bool Del;
    private Transform Player;
    private float dist;
    
    public Text3DAlpha()
    {
    }
    
    public virtual void OnEnable()
    {
        // Alpha is reset on every enable, so the text always fades in from invisible.
        rend = GetComponent<MeshRenderer>();
        Color color = rend.material.color;
        color.a = 0;
        rend.material.color = color;
    }
    
    public virtual void Start()
    {
        Player = GameObject.FindWithTag("Player").transform;
    }
    
    public virtual void Update()
    {
        dist = Vector3.Distance(transform.position, Player.position);
        if (!Del)
        {
            // At exactly 7.5 units neither branch runs, so the alpha holds.
            if (!(rend.material.color.a >= 1) && !(dist >= 7.5f))
            {
                Color color = rend.material.color;
                color.a += 0.1f;
                rend.material.color = color;
            }
            if (!(rend.material.color.a <= 0) && !(dist <= 7.5f))
            {
                Color color = rend.material.color;
                color.a -= 0.1f;
                rend.material.color = color;
            }
        }
        else
        {
            Color color = rend.material.color;
            color.a -= 0.1f;
            rend.material.color = color;
            // Destroys the object once alpha goes below zero, roughly ten frames from full alpha.
            if (!(rend.material.color.a >= 0))
            {
                Destroy(gameObject);
            }
        }
    }
    
    /// <summary>
    /// Must be called after spawning; without it Del is never set, and this component never
    /// destroys the object.
    /// </summary>
    public virtual void Create(float _time, string text)
    {
        GetComponent<TextMesh>().text = text;
        StartCoroutine(TimeDestroy(_time));
    }
    
    public virtual IEnumerator TimeDestroy(float tm)
    {
        yield return new WaitForSeconds(tm);
        Del = true;
    }
}
