/*
 * Drives a fishing minigame at the water. While Game is on, the player aims the camera at this
 * collider to bring the tool into a strike pose and clicks to swing. Meanwhile the fish's side
 * parameter drifts toward a target value, and Dolirra and Lonace point at the fish through
 * LookAtIK when it comes near. Each time ParticlWater enters the trigger, the target is rolled
 * again based on the player's z position, and a splash sound and particles play there. GamePlay
 * turns the game on.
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
public class ThePastWaterTrigger : MonoBehaviour
{
    public PlayerTool ToolPos;
    public GameObject ToolAnim;
    public GameObject ParticlWater;
    public GameObject ParticleAttack;
    public AudioClip[] SoundsCatwat;
    public ParticleSystem[] _Particles;
    public LookAtIK HandDolirra;
    public LookAtIK HandLonace;
    public GameObject Dolirra;
    public GameObject Lonace;
    public GameObject Fish;
    public Animator FishAnim;
    public bool Game;
    /// <summary>
    /// Set to 3 on each water hit and counted down once per physics step.
    /// </summary>
    public int tmInWater;
    private float dist;
    private bool col;
    private Transform Player;
    private Transform pl;
    /// <summary>
    /// Target for the fish animator's side float, kept between 0 and 1 and first rolled in Start.
    /// </summary>
    private float floatfishpath;
    public virtual void Start() {
        Player = GameObject.FindWithTag("MainCamera").transform;
        pl = GameObject.FindWithTag("Player").transform;
        floatfishpath = Random.Range(0.0f, 1);
    }
    public virtual void Update() {
        if (Game == true) {
            RaycastHit hit = default(RaycastHit);
            // A ray of up to 10 units from the camera decides whether the player is looking at
            // this collider and how far away it is.
            if (Physics.Raycast(Player.position, Player.forward, out hit, 10)) { if (hit.collider.gameObject == gameObject) {
                    col = true;
                    dist = hit.distance;
                } else col = false; } else col = false;
            // The strike pose applies only between 1.2 and 1.9 units, with both ends left out.
            // Otherwise the tool goes back to its rest pose and clicks do nothing.
            if (col == true && !(dist >= 1.9f) && !(dist <= 1.2f)) {
                ToolPos.PositionTool = new Vector3(0.1f, -0.3f, 0.3f);
                ToolPos.RotationTool = new Vector3(30, -245, -235);
                if (Input.GetButtonDown("Left Click")) ToolAnim.GetComponent<Animator>().SetBool("Attack", true);
            }  else {
                ToolPos.PositionTool = new Vector3(-0.08f, -0.5f, 0.3f);
                ToolPos.RotationTool = new Vector3(-5, -210, -220);
            }
        }
    }
    public virtual void FixedUpdate() {
        if (tmInWater > 0) tmInWater--;
        if (Game == true) {
            // Each physics step moves the side value 8% of the way to floatfishpath, so the fish
            // turns gradually instead of snapping.
            FishAnim.SetFloat("side", Mathf.Lerp(FishAnim.GetFloat("side"), floatfishpath, 0.08f));
            HandDolirra.solver.head.axis = new Vector3(0, 1, -0.5f);
            HandLonace.solver.head.axis = new Vector3(0, 0.05f, 0);
            if (Fish != null)  {
                // Each character points while the fish is closer than 5 units. The weight rises
                // with a lerp factor of 0.01 and falls with 0.05, so pointing eases in more slowly
                // than it stops.
                if (!(Vector3.Distance(Fish.transform.position, Dolirra.transform.position) >= 5)) {
                    HandDolirra.solver.IKPositionWeight = Mathf.Lerp(HandDolirra.solver.IKPositionWeight, 1, 0.01f);
                    Dolirra.GetComponent<Animator>().SetBool("Pointer", true);
                }  else {
                    HandDolirra.solver.IKPositionWeight = Mathf.Lerp(HandDolirra.solver.IKPositionWeight, 0, 0.05f);
                    Dolirra.GetComponent<Animator>().SetBool("Pointer", false);
                }
                if (!(Vector3.Distance(Fish.transform.position, Lonace.transform.position) >= 5)) {
                    HandLonace.solver.IKPositionWeight = Mathf.Lerp(HandLonace.solver.IKPositionWeight, 1, 0.01f);
                    Lonace.GetComponent<Animator>().SetBool("Pointer", true);
                }  else {
                    HandLonace.solver.IKPositionWeight = Mathf.Lerp(HandLonace.solver.IKPositionWeight, 0, 0.05f);
                    Lonace.GetComponent<Animator>().SetBool("Pointer", false);
                }
            }
        }  else {
            HandDolirra.solver.IKPositionWeight = Mathf.Lerp(HandDolirra.solver.IKPositionWeight, 0, 0.1f);
            HandLonace.solver.IKPositionWeight = Mathf.Lerp(HandLonace.solver.IKPositionWeight, 0, 0.1f);
        }
    }
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject == ParticlWater) {
            tmInWater = 3;
            // At z 39 or below, a target under 0.4 is rolled again into 0.5 to 1. At z 41.5 or
            // above, a target over 0.6 is rolled again into 0 to 0.5. For example, at z 38 with a
            // target of 0.2, a new value between 0.5 and 1 is picked.
            if (!(pl.position.z > 39) && !(floatfishpath >= 0.4f)) floatfishpath = Random.Range(0.5f, 1);
            if (!(pl.position.z < 41.5f) && !(floatfishpath <= 0.6f)) floatfishpath = Random.Range(0.0f, 0.5f);
            // Between z 39 and 41.5, a middle value from 0.4 to 0.6 snaps to 0 or 1. The roll
            // covers 0..10, so 0 has 6 chances in 11.
            if (!(pl.position.z >= 41.5f)) if (!(pl.position.z <= 39) && !(floatfishpath < 0.4f) && !(floatfishpath > 0.6f)) {
                int roll = Random.Range(0, 11);
                if (roll <= 5) floatfishpath = 0;
                if (roll > 5) floatfishpath = 1;
            }
            // The splash is placed under the water object at a fixed height and plays a random
            // clip with a slight random change of pitch.
            ParticleAttack.transform.position = new Vector3(ParticlWater.transform.position.x, 17.75f, ParticlWater.transform.position.z);
            ParticleAttack.GetComponent<AudioSource>().clip = SoundsCatwat[Random.Range(0, SoundsCatwat.Length)];
            ParticleAttack.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
            ParticleAttack.GetComponent<AudioSource>().Play();
            for (int i = 0; i < _Particles.Length; i++)  _Particles[i].Play();
        }
    }
    public virtual void GamePlay() {
        Game = true;
    }
    public virtual void Main() {
    }
}
