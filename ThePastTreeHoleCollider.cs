/*
 * Detects sword slashes into a tree hole for TreeGame. Update measures how far the sword moved
 * since the last frame. A trigger entry by the sword counts as a hit only above 0.08 units per
 * frame while TreeGame.Game is true; a hit plays particles and a random sound, calls TreeGame.Shot
 * and sets the sword tool's Stop flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ThePastTreeHoleCollider : MonoBehaviour
{

    public GameObject Sword;
    public ParticleSystem[] ColliderParticles;
    public ThePastTreeHoleStady TreeGame;
    public PlayerTool ToolPlayerSword;
    public Transform PlayerTransform;
    public AudioClip[] SoundsShot;

    private float SpdMouse;
    private Vector3 swrlp;
    private AudioSource au;
    public ThePastTreeHoleCollider()
    {
    }

    public virtual void Start() => au = GetComponent<AudioSource>();

    public virtual void Update()
    {
        SpdMouse = Vector3.Distance(Sword.transform.position, swrlp);
        swrlp = Sword.transform.position;
        // Stop is cleared again once the player's yaw is strictly between 11.818 and 150 degrees.
        if (PlayerTransform.eulerAngles.y > 11.818F)
            if (PlayerTransform.eulerAngles.y < 150) ToolPlayerSword.Stop = false;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Sword)
            if (SpdMouse > 0.08F)
                if (TreeGame.Game)
                {
                    for (int i = 0; i < ColliderParticles.Length; i++)
                        ColliderParticles[i].Play();
                    TreeGame.Shot();
                    ToolPlayerSword.Stop = true;
                    au.clip = SoundsShot[UnityEngine.Random.Range(0, SoundsShot.Length)];
                    au.pitch = UnityEngine.Random.Range(0.9F, 1.1F);
                    au.Play();
                }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        // Holds Stop on while the sword stays inside the trigger.
        if (other.gameObject == Sword) ToolPlayerSword.Stop = true;
    }
}
