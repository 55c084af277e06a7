using System;

/// <summary>
/// Only named by SaveClick's array; nothing is saved through it.
/// </summary>
[System.Serializable]
public class ClickFunctions : UnityEngine.MonoBehaviour
{
}
