/*
 * Makes a character react when the player comes within 7 units. If any of the first eight
 * inventory slots holds EyeItem, its dialogue objects are destroyed, ObjTakeMe appears and the
 * Item animation flag is set. Otherwise it sets PlayerStop. GiveEye completes the exchange.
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
public class ThePast_Keeper : MonoBehaviour
{
    public GameObject EyeItem;
    public GameObject[] ObjDialogues;
    public GameObject ObjTakeMe;
    public GameObject ObjStop;
    public GameObject EyeInHand;
    public ItemRemove ItemRe;
    public UnityEvent WhenGiveItem;
    private Transform Player;
    private Animator Anim;
    private int i;
    private bool Itm;
    public virtual void Start() {
        Player = GameObject.FindWithTag("Player").transform;
        Anim = this.GetComponent<Animator>();
    }
    public virtual void Update() {
        if (!(Vector3.Distance(this.transform.position, Player.position) >= 7)) {
            // Itm is never cleared here, so once the item has been found the scan and the dialogue
            // cleanup do not run again in later frames.
            if (!Itm) { for (i = 0; i < 8; i++) if (GlobalInventary.ItemsPlayer[i] == EyeItem) { Itm = true; for (int j = 0; j < ObjDialogues.Length; j++) Destroy(ObjDialogues[j]);
        ObjTakeMe.SetActive(true);
    } }
    if (Itm == true) Anim.SetBool("Item", true); else Anim.SetBool("PlayerStop", true);
}
// At exactly 7 units neither branch runs, so the flags keep their values. Moving farther away
// clears both flags.
if (!(Vector3.Distance(this.transform.position, Player.position) <= 7)) {
    Anim.SetBool("PlayerStop", false);
    Anim.SetBool("Item", false);
}
    }
    /// <summary>
    /// Removes the stopper, has ItemRe remove the item, swaps the take-me prompt for the eye in
    /// hand, fires WhenGiveItem and sets Ok.
    /// </summary>
    public virtual void GiveEye() {
        Destroy(ObjStop);
        ItemRe.RemoveItem();
        Destroy(ObjTakeMe);
        EyeInHand.SetActive(true);
        WhenGiveItem.Invoke();
        Anim.SetBool("Ok", true);
    }
    public virtual void Main() {
    }
}
