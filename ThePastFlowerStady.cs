/*
 * A three-bubble shooting game in which each hit on a raised bubble kills one of three roots.
 * PlayGame sets Game; each FixedUpdate then draws rnd and counts down the bubble timers, and
 * Update raises one random bubble when rnd is low and none is pending. ShotFlower, called with a
 * bubble index, kills the next living root on a hit or counts a miss, while a timer running out
 * submerges its bubble and revives a dead root. When a hit finds all roots dead, End fires and the
 * game stops. Separately, two LimbIK targets follow the player's camera or Lonace's hands, and
 * Kill fades the IK out and ends the game.
 */
using RootMotion.FinalIK;
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class ThePastFlowerStady : MonoBehaviour
{

    public Transform TargetRight;
    public Transform TargetLeft;

    public Transform HandLonaceRight;
    public Transform HandLonaceLeft;


    public LimbIK HandLimbRight;
    public LimbIK HandLimbLeft;

    [Header("Audio")]

    public AudioSource AudioFlower;
    public AudioSource AudioMusic;
    public AudioClip[] SoundCalls;
    public AudioClip[] SoundLifeRoot;
    public AudioClip SoundDead;

    [Header("Bubbles Life")]

    public GameObject BubbleA;
    public GameObject BubbleB;
    public GameObject BubbleC;

    public Animator AnimBubbleA;
    public Animator AnimBubbleB;
    public Animator AnimBubbleC;

    [Header("Roots")]
    public Animator RootA;
    public Animator RootB;
    public Animator RootC;
    [Header("Particles Bubbles")]
    public ParticleSystem ParticleAShot1;
    public ParticleSystem ParticleAShot2;
    public ParticleSystem ParticleBShot1;
    public ParticleSystem ParticleBShot2;
    public ParticleSystem ParticleCShot1;
    public ParticleSystem ParticleCShot2;

    [Header("Events")]
    public UnityEvent End;
    public UnityEvent DolirraSpeak;
    private Transform PlayerHead;
    private bool HandsLonace;
    private bool Game;
    private int rnd;
    /// <summary>
    /// Per-bubble countdowns in physics steps for A, B and C; 0 means the bubble has no pending
    /// timer.
    /// </summary>
    private int[] timekisl;
    /// <summary>
    /// True while a raised bubble is pending, which stops Update raising another; cleared on a shot
    /// or a timer expiry.
    /// </summary>
    private bool add;
    /// <summary>
    /// Counts shots that hit a submerged bubble; the second one fires DolirraSpeak.
    /// </summary>
    private int Kick;

    private bool Win;
    public ThePastFlowerStady() => timekisl = new int[3];

    public virtual void Start() => this.PlayerHead = GameObject.FindWithTag("MainCamera").transform;

    public virtual void FixedUpdate()
    {
        // Before TakeHands the IK targets drift 5% per step toward the player camera; afterwards
        // they drift toward Lonace's hands, with IK weight rising by 1% of the gap per step.
        if (HandsLonace == false)
        {
            TargetRight.position = Vector3.Lerp(TargetRight.position, this.PlayerHead.position, 0.05F);
            TargetLeft.position = Vector3.Lerp(TargetLeft.position, this.PlayerHead.position, 0.05F);
        }

        if (HandsLonace)
        {
            TargetRight.position = Vector3.Lerp(TargetRight.position, HandLonaceRight.position, 0.05F);
            TargetLeft.position = Vector3.Lerp(TargetLeft.position, HandLonaceLeft.position, 0.05F);

            HandLimbRight.solver.IKPositionWeight = Mathf.Lerp(HandLimbRight.solver.IKPositionWeight, 1, 0.01F);
            HandLimbLeft.solver.IKPositionWeight = Mathf.Lerp(HandLimbLeft.solver.IKPositionWeight, 1, 0.01F);

        }
        // Kill sets Win, which eases IK weight toward 0 at 10% per step.
        if (Win)
        {
            HandLimbRight.solver.IKPositionWeight = Mathf.Lerp(HandLimbRight.solver.IKPositionWeight, 0, 0.1F);
            HandLimbLeft.solver.IKPositionWeight = Mathf.Lerp(HandLimbLeft.solver.IKPositionWeight, 0, 0.1F);
        }

        if (Game)
        {
            // Music fades in by 0.005 per step, reaching 0.3 after about 60 steps from silence.
            if (AudioMusic.volume < 0.3F) AudioMusic.volume += 0.005F;
            // rnd spans 0 to 332; Update raises a bubble when it is below 5, so about 1.5% of
            // physics steps.
            rnd = UnityEngine.Random.Range(0, 333);
            for (int i = 0; i < timekisl.Length; i++)
                if (timekisl[i] > 0)
                {
                    timekisl[i]--;
                    // Timer expiry: the bubble submerges and the first dead root in A, B, C order
                    // revives; the revived flag limits this to one root.
                    if (timekisl[i] < 1)
                    {
                        if (i == 0) AnimBubbleA.SetBool("SubLand", true);
                        if (i == 1) AnimBubbleB.SetBool("SubLand", true);
                        if (i == 2) AnimBubbleC.SetBool("SubLand", true);
                        bool revived = false;
                        if (RootA.GetBool("Dead")) { revived = true; RootA.SetBool("Dead", false); }
                        if (RootB.GetBool("Dead") & revived == false) { revived = true; RootB.SetBool("Dead", false); }
                        if (RootC.GetBool("Dead") & revived == false) RootC.SetBool("Dead", false);
                        add = false;

                        AudioFlower.clip = SoundLifeRoot[UnityEngine.Random.Range(0, SoundLifeRoot.Length)];
                        AudioFlower.pitch = UnityEngine.Random.Range(0.9F, 1.1F);
                        AudioFlower.Play();

                    }
                }
        }
        if (Game == false)
        {
            // Outside a game the music fades out by 0.01 per step and stops at zero.
            if (AudioMusic.volume > 0) AudioMusic.volume -= 0.01F;
            if (AudioMusic.volume == 0) AudioMusic.Stop();
        }

    }
    public virtual void Kill()
    {
        Win = true;
        Game = false;
    }
    public virtual void Update()
    {
        // Uses the rnd drawn by the last FixedUpdate; add keeps it to one raised bubble at a time.
        if (rnd < 5 & Game & add == false)
        {
            int rnd1 = UnityEngine.Random.Range(0, 3);
            add = true;
            if (rnd1 == 0)
            {
                // An active bubble is reset by clearing SubLand and Shot; an inactive one is just
                // activated.
                if (BubbleA.activeInHierarchy)
                {
                    AnimBubbleA.SetBool("SubLand", false);
                    AnimBubbleA.SetBool("Shot", false);
                }
                else BubbleA.SetActive(true);
                // Range on ints excludes the top, so the bubble stays up for 85 to 114 physics
                // steps.
                timekisl[0] = UnityEngine.Random.Range(85, 115);
            }
            if (rnd1 == 1)
            {
                if (BubbleB.activeInHierarchy)
                {
                    AnimBubbleB.SetBool("SubLand", false);
                    AnimBubbleB.SetBool("Shot", false);
                }
                else BubbleB.SetActive(true);
                timekisl[1] = UnityEngine.Random.Range(85, 115);
            }
            if (rnd1 == 2)
            {
                if (BubbleC.activeInHierarchy)
                {
                    AnimBubbleC.SetBool("SubLand", false);
                    AnimBubbleC.SetBool("Shot", false);
                }
                else BubbleC.SetActive(true);
                timekisl[2] = UnityEngine.Random.Range(85, 115);
            }
        }

    }

    /// <summary>
    /// Handles a hit on bubble bx. Zeroing its timer stops the expiry revive in FixedUpdate.
    /// </summary>
    public virtual void ShotFlower(int bx)
    {
        add = false;
        bool Test = false;
        if (bx == 0)
        {
            timekisl[0] = 0;

            // Only a bubble that was up counts as a hit; either way it is then marked shot and
            // submerged.
            if (AnimBubbleA.GetBool("SubLand") == false)
            {
                Test = true;
                ParticleAShot1.Play();
                ParticleAShot2.Play();
            }
            AnimBubbleA.SetBool("Shot", true);
            AnimBubbleA.SetBool("SubLand", true);

        }
        if (bx == 1)
        {
            timekisl[1] = 0;

            if (AnimBubbleB.GetBool("SubLand") == false)
            {
                Test = true;
                ParticleBShot1.Play();
                ParticleBShot2.Play();
            }
            AnimBubbleB.SetBool("Shot", true);
            AnimBubbleB.SetBool("SubLand", true);
        }
        if (bx == 2)
        {
            timekisl[2] = 0;

            if (AnimBubbleC.GetBool("SubLand") == false)
            {
                Test = true;
                ParticleCShot1.Play();
                ParticleCShot2.Play();
            }
            AnimBubbleC.SetBool("Shot", true);
            AnimBubbleC.SetBool("SubLand", true);
        }
        if (Test)
        {
            AudioFlower.clip = SoundCalls[UnityEngine.Random.Range(0, SoundCalls.Length)];
            AudioFlower.pitch = UnityEngine.Random.Range(0.9F, 1.1F);
            AudioFlower.Play();

            bool Test1 = false;
            // A hit kills the first living root in A, B, C order; if all three were already dead,
            // the flower dies and the game ends.
            if (RootA.GetBool("Dead") == false) { Test1 = true; RootA.SetBool("Dead", true); }
            if (RootB.GetBool("Dead") == false & Test1 == false) { Test1 = true; RootB.SetBool("Dead", true); }
            if (RootC.GetBool("Dead") == false & Test1 == false) { Test1 = true; RootC.SetBool("Dead", true); }
            if (Test1 == false)
            {
                End.Invoke();
                AnimBubbleA.SetBool("Dead", true);
                AnimBubbleB.SetBool("Dead", true);
                AnimBubbleC.SetBool("Dead", true);
                Game = false;

                AudioFlower.clip = SoundDead;
                AudioFlower.pitch = 1;
                AudioFlower.Play();
            }

        }
        else
        {
            Kick += 1;
            // Only the second miss fires DolirraSpeak; later ones just keep counting.
            if (Kick == 2) DolirraSpeak.Invoke();
        }
    }

    public virtual void TakeHands() => HandsLonace = true;

    public virtual void PlayGame()
    {
        AudioFlower.Play();
        // Game starts bubble spawning in Update, and the timers and music fade-in in FixedUpdate.
        Game = true;
        AudioMusic.Play();
    }
}
