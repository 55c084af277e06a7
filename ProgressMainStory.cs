/*
 * When enabled, fills its Text with an uppercased label read from index 20 of the current
 * language's Menu.txt, followed by ThePrelude_Progress.ProgressStory doubled as a percentage. A
 * ProgressStory of 25 shows 50 %.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Runtime.CompilerServices;
using System.IO;
using Random = UnityEngine.Random;
using RootMotion;
using RootMotion.FinalIK;

[Serializable]
public class ProgressMainStory : MonoBehaviour
{
    public virtual void OnEnable() {
        this.GetComponent<Text>().text = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/Menu.txt")[20].ToUpper() + ": " + (ThePrelude_Progress.ProgressStory * 2) + " %";
    }
    public virtual void Main() {
    }
}
