/*
 * Runs a timing minigame. A hand is guided by LimbIK, and a signal switches at random between blue
 * and red. Shot counts as a hit while blue is showing and as a miss otherwise. GameStart turns the
 * game on, FixedUpdate moves the hand and makes the random switches, and each Shot advances either
 * the hole mesh toward four hits or the life count toward three misses. Four hits call EndGood and
 * fire EndEvent, and three misses fire Dead and stop all later FixedUpdate work.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Runtime.CompilerServices;
using Random = UnityEngine.Random;
using RootMotion;
using RootMotion.FinalIK;

[Serializable]
public class ThePastTreeHoleStady : MonoBehaviour
{
    public Transform TargetHand;
    public Transform Player;
    public Transform HandsDolirra;
    public LimbIK HandLimb;
    public ParticleSystem[] SignalBlue;
    public ParticleSystem[] SignalRed;
    public AudioClip SoundLifeA;
    public AudioClip SoundLifeB;
    public AudioClip SoundDeadTree;
    public AudioSource AudioBlue;
    public AudioClip SoundLifeEnd;
    public Mesh[] HoleMesh;
    public MeshFilter HoleMeshObj;
    public UnityEvent EndEvent;
    public UnityEvent Dead;
    public AudioClip[] SoundsSvel;
    public bool Game;
    public Animator HandAnimator;
    [Header("Events")]
    public UnityEvent Miss1;
    public UnityEvent Miss2;
    private bool HandInD;
    private AudioSource au;
    private bool OkAttack;
    private int LifeInt;
    private int OkInt;
    private bool EndDead;
    private bool DeadH;
    public virtual void Start() { au = GetComponent<AudioSource>(); }
    /// <summary>
    /// EndDead stops everything after the third miss. Outside the game the hand target follows
    /// Player, and once EndGood has set DeadH the IK weight eases back toward 0.
    /// </summary>
    public virtual void FixedUpdate() {
        if (EndDead) return ;
        if (!Game)  {
            TargetHand.position = Vector3.Lerp(TargetHand.position, Player.position, 0.05f);
            if (DeadH == true) HandLimb.solver.IKPositionWeight = Mathf.Lerp(HandLimb.solver.IKPositionWeight, 0, 0.1f);
            return ;
        }
        HandAnimator.SetBool("Dolirra", true);
        HandLimb.solver.IKPositionWeight = Mathf.Lerp(HandLimb.solver.IKPositionWeight, 1, 0.005f);
        TargetHand.position = Vector3.Lerp(TargetHand.position, HandsDolirra.position, 0.05f);
        // A roll below 10 out of 1500 gives a 1 in 150 chance per physics step to flip OkAttack.
        // At Unity's default 50 steps per second that is about one flip every three seconds.
        int roll = Random.Range(0, 1500);
        if (roll < 10) {
            OkAttack = !OkAttack;
            if (OkAttack == true) {
                SignalBlue[0].Play();
                SignalBlue[1].Play();
                SignalBlue[2].Play();
                SignalRed[2].Stop();
            }  else {
                SignalRed[0].Play();
                SignalRed[1].Play();
                SignalRed[2].Play();
                SignalBlue[2].Stop();
            }
            AudioBlue.clip = SoundsSvel[Random.Range(0, SoundsSvel.Length)];
            AudioBlue.pitch = Random.Range(0.9f, 1.1f);
            AudioBlue.Play();
        }
    }
    /// <summary>
    /// Starts in the red state because OkAttack begins false.
    /// </summary>
    public virtual void GameStart() {
        Game = true;
        SignalRed[0].Play();
        SignalRed[1].Play();
        AudioBlue.clip = SoundsSvel[Random.Range(0, SoundsSvel.Length)];
        AudioBlue.pitch = Random.Range(0.9f, 1.1f);
        AudioBlue.Play();
    }
    /// <summary>
    /// Hits show HoleMesh entries 1 to 3, so HoleMesh needs at least four entries, and the fourth
    /// hit ends the game. Counts beyond the listed values do nothing more.
    /// </summary>
    public virtual void Shot() {
        if (OkAttack == true) {
            OkInt++;
            if (OkInt == 1) HoleMeshObj.mesh = HoleMesh[1];
            if (OkInt == 2) HoleMeshObj.mesh = HoleMesh[2];
            if (OkInt == 3) HoleMeshObj.mesh = HoleMesh[3];
            if (OkInt == 4) {
                EndGood();
                EndEvent.Invoke();
            }
        }  else {
            LifeInt++;
            if (LifeInt == 1) {
                au.clip = SoundLifeA;
                au.Play();
                Miss1.Invoke();
            }
            if (LifeInt == 2) {
                au.clip = SoundLifeB;
                au.Play();
                Miss2.Invoke();
            }
            if (LifeInt == 3) {
                au.clip = SoundLifeEnd;
                au.Play();
                Dead.Invoke();
                EndDead = true;
            }
        }
        // Until EndGood has run, every shot, hit or miss, resets the signal to red and OkAttack to
        // false. The player then has to wait for the next random flip to blue.
        if (!DeadH) {
            OkAttack = false;
            SignalRed[0].Play();
            SignalRed[1].Play();
            SignalRed[2].Play();
            SignalBlue[2].Stop();
            AudioBlue.clip = SoundsSvel[Random.Range(0, SoundsSvel.Length)];
            AudioBlue.pitch = Random.Range(0.9f, 1.1f);
            AudioBlue.Play();
        }
    }
    /// <summary>
    /// Setting DeadH stops the reset after each shot and lets FixedUpdate fade the hand's IK
    /// weight. Clearing Game stops the random flips.
    /// </summary>
    public virtual void EndGood() {
        DeadH = true;
        Game = false;
        au.clip = SoundDeadTree;
        au.Play();
        SignalRed[0].Stop();
        SignalRed[1].Stop();
        SignalRed[2].Stop();
        SignalBlue[0].Stop();
        SignalBlue[1].Stop();
        SignalBlue[2].Stop();
    }
    public virtual void Main() {
    }
}
