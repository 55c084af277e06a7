/*
 * Counts how many flowers have been struck in the right order and fades its AudioSource toward a
 * volume that matches that count.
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
public class KoloSound : MonoBehaviour
{
    private AudioSource Au;
    public int Right;
    private bool State;
    public virtual void Start() {
        Au = this.GetComponent<AudioSource>();
    }
    /// <summary>
    /// Each frame moves the volume by 0.005 toward the level for Right: 0.2, 0.4, 0.6 and 1 for
    /// counts 1 to 4, and down to 0 when Right is 0. Any other value leaves the volume as it is.
    /// </summary>
    public virtual void Update() {
        if (Right == 1 && !(Au.volume >= 0.2f)) Au.volume += 0.005f;
        if (Right == 2 && !(Au.volume >= 0.4f)) Au.volume += 0.005f;
        if (Right == 3 && !(Au.volume >= 0.6f)) Au.volume += 0.005f;
        if (Right == 4 && !(Au.volume >= 1)) Au.volume += 0.005f;
        if (Right == 0 && !(Au.volume <= 0)) Au.volume -= 0.005f;
    }
    /// <summary>
    /// Flower is a 1-based position, and Right advances only when it equals Flower - 1. With Right
    /// at 1, Short(2) gives 2, but Short(3) resets Right to 0. Short(1) from any nonzero count also
    /// resets Right to 0.
    /// </summary>
    public virtual void Short(int Flower) {
        State = false;
        if (Right != Flower - 1) {
            Right = 0;
            State = true;
        }
        if (Right == Flower - 1 && !State) Right++;
    }
    public virtual void DestroyThis() {
        Destroy(this);
    }
    public virtual void Main() {
    }
}
