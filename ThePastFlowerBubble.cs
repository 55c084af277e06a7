/*
 * A clickable bubble in the flower game glows red while the mouse is over it and the player stands
 * within 1.5 units, and fades back to white otherwise. OnMouseOver sets MouseTarget to 2 and
 * Update counts it down, so the hover lasts a couple of frames after the pointer leaves. A valid
 * click starts the player tool's Attack animation and hands it ShotMevent as its first animation
 * event. ShotMe and Up play random sounds, and Off fades the bubble to black for good.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class ThePastFlowerBubble : MonoBehaviour
{

    public Renderer RendColor;

    public UnityEvent ShotMevent;

    public GameObject ToolAnimationObj;

    public AudioClip[] ShotSounds;
    public AudioClip[] UpSounds;
    public AudioClip[] SoundsNot;

    public Animator MyAnim;

    private Transform Player;
    private int MouseTarget;

    private bool off;

    public ThePastFlowerBubble()
    {
    }

    public virtual void Start() => Player = GameObject.FindWithTag("Player").transform;

    public virtual void Update()
    {
        if (MouseTarget > 0) MouseTarget--;
    }

    public virtual void FixedUpdate()
    {
        // The two tests are complementary, so in each FixedUpdate exactly one colour target
        // applies; at 0.4 per step the green channel falls 1, 0.6, 0.36 toward red.
        if (!off) if (Vector3.Distance(transform.position, Player.position) < 1.5F & MouseTarget != 0)
                {
                    RendColor.materials[0].color = Color.Lerp(RendColor.materials[0].color, new Vector4(0.8F, 0, 0), 0.4F);
                    RendColor.materials[0].SetColor("_EmissionColor", Color.Lerp(RendColor.materials[0].GetColor("_EmissionColor"), new Vector4(0.8F, 0, 0), 0.4F));
                }
        if (!off) if (Vector3.Distance(transform.position, Player.position) >= 1.5F | MouseTarget == 0)
                {
                    RendColor.materials[0].color = Color.Lerp(RendColor.materials[0].color, new Vector4(1, 1, 1), 0.4F);
                    RendColor.materials[0].SetColor("_EmissionColor", Color.Lerp(RendColor.materials[0].GetColor("_EmissionColor"), new Vector4(0.2F, 0.2F, 0.2F), 0.4F));
                }
        if (off)
        {
            // After Off the fade runs at 1% per physics step and the hover colours no longer
            // apply.
            RendColor.materials[0].color = Color.Lerp(RendColor.materials[0].color, new Vector4(0, 0, 0), 0.01F);
            RendColor.materials[0].SetColor("_EmissionColor", Color.Lerp(RendColor.materials[0].GetColor("_EmissionColor"), new Vector4(0, 0, 0), 0.01F));

        }
    }

    public virtual void OnMouseDown()
    {
        // Every gate must pass: hovered, not off, animator ready to attack, bubble not submerged,
        // and player within 1.5 units.
        if (MouseTarget != 0)
            if (off == false)
                if (MyAnim.GetBool("ReadyAttack"))
                    if (MyAnim.GetBool("SubLand") == false)
                        if (Vector3.Distance(transform.position, Player.position) < 1.5F)
                        {
                            ToolAnimationObj.GetComponent<Animator>().SetBool("Attack", true);
                            // Clearing ReadyAttack blocks further clicks until something sets it
                            // again.
                            MyAnim.SetBool("ReadyAttack", false);
                            ToolAnimationObj.GetComponent<ToolAnimation>().EventsAnimation[0] = ShotMevent;
                        }
    }

    public virtual void ShotMe()
    {
        // A submerged bubble plays one of SoundsNot instead of a shot sound; the pitch varies
        // between 0.9 and 1.1.
        if (MyAnim.GetBool("SubLand") == false) GetComponent<AudioSource>().clip = ShotSounds[UnityEngine.Random.Range(0, ShotSounds.Length)];
        if (MyAnim.GetBool("SubLand")) GetComponent<AudioSource>().clip = SoundsNot[UnityEngine.Random.Range(0, SoundsNot.Length)];
        GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9F, 1.1F);
        GetComponent<AudioSource>().Play();
    }

    public virtual void OnMouseOver() => MouseTarget = 2;

    public virtual void Up()
    {
        GetComponent<AudioSource>().clip = UpSounds[UnityEngine.Random.Range(0, UpSounds.Length)];
        GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9F, 1.1F);
        GetComponent<AudioSource>().Play();
    }

    public virtual void Off() => off = true;
}
