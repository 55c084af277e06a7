/*
 * Teleports the object to a randomly chosen preset position and rotation after a random wait of
 * 1000 to 9999 frames. The wait is counted in frames, so its length in seconds depends on frame
 * rate.
 */
using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HeadotherPositionRandom : MonoBehaviour {
    public Vector3[] _Position;
    public Vector3[] _Rotation;
    public HeadotherPositionRandom () {
    }
    int tm;
    int tmax;
    int Re;
    public virtual void Start () {
        tmax = UnityEngine.Random.Range (1000, 10000);
    }
    public virtual void Update () {
        tm++;
        if (tm > tmax) {
            // The index comes from _Position's length, so _Rotation needs at least as many
            // entries.
            Re = UnityEngine.Random.Range (0, _Position.Length);
            tmax = UnityEngine.Random.Range (1000, 10000);
            transform.position = _Position[Re];
            transform.eulerAngles = _Rotation[Re];
            tm = 0;
        }
    }
}
