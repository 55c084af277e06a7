/*
 * Sets the cursor's visibility and lock state once when the component starts, from two inspector
 * flags.
 */
using System;
using UnityEngine;

//Скрипт для игрового курсора при запуске проекта.
[Serializable]
public class CursorVisble : MonoBehaviour
{
    public bool VisibleStart;
    public bool LockCursor;
    
    public CursorVisble()
    {
        VisibleStart = true;
    }
    
    // Use this for initialization
    public virtual void Start()
    {
        if (!VisibleStart)
        {
            Cursor.visible = false;
        }
        if (VisibleStart)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
        // Runs after the visibility branches, so LockCursor overrides the None lock set when
        // VisibleStart is true.
        if (LockCursor)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }
}
