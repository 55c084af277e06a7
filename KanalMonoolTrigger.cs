/*
 * Sets WalkDown on MonoolScript to true while MonoolObject is inside this trigger collider and
 * back to false when it leaves. Any other collider entering or leaving changes nothing.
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
public class KanalMonoolTrigger : MonoBehaviour
{
    public MonoolMovingForest MonoolScript;
    public GameObject MonoolObject;
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject == MonoolObject) MonoolScript.WalkDown = true;
    }
    public virtual void OnTriggerExit(Collider other) {
        if (other.gameObject == MonoolObject) MonoolScript.WalkDown = false;
    }
    public virtual void Main() {
    }
}
