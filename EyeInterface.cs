/*
 * Animates two panels and two thin lines as closing and opening eyelids, driven each frame by
 * flags in GlobalInterface and GlobalInterfaceC. While GlobalInterfaceC.PlayerAnim is set and
 * PlayerRunTimeAnim is not, the panels close quickly and the component raises
 * GlobalInterfaceC.Morg once; otherwise they ease back open. When GlobalInterface.Dead is set, the
 * panels close slowly after a 100-frame wait, and DeadEvents is invoked once. Start must run first
 * to place the panels at the open position and set Midscr.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityStandardAssets.Characters.FirstPerson;

//Скрипт для интерфейса в FPS контроллере.
[Serializable]
public class EyeInterface : MonoBehaviour
{
    public RectTransform RecUpQw;
    public RectTransform RecDownQw;
    public RectTransform LineEyeUp;
    public RectTransform LineEyeDown;
    public UnityEvent DeadEvents;
    /// <summary>
    /// Target panel height when fully closed; Start sets it to 800, not the inspector.
    /// </summary>
    private float Midscr;
    /// <summary>
    /// Latches the near-closed notice so GlobalInterfaceC.Morg is written once per close; it is
    /// cleared on every opening frame.
    /// </summary>
    private bool Morg;
    /// <summary>
    /// Counts Update frames since death was flagged, so the delay depends on frame rate.
    /// </summary>
    private int TimeDead;
    /// <summary>
    /// Ensures DeadEvents fires only once.
    /// </summary>
    private bool DeadState;
    
    public EyeInterface()
    {
    }
    
    // Use this for initialization
    public virtual void Start()
    {
        Vector2 upPosition = RecUpQw.anchoredPosition;
        Vector2 downPosition = RecDownQw.anchoredPosition;
        Vector2 lineUpSize = LineEyeUp.sizeDelta;
        upPosition.y = 180;
        RecUpQw.anchoredPosition = upPosition;
        downPosition.y = -180;
        RecDownQw.anchoredPosition = downPosition;
        lineUpSize.y = 1;
        LineEyeUp.sizeDelta = lineUpSize;
        Midscr = 800f;
    }
    
    // Update is called once per frame
    public virtual void Update()
    {
        if (!GlobalInterface.Dead)
        {
            if (GlobalInterfaceC.PlayerAnim && !GlobalInterfaceC.PlayerRunTimeAnim)
            {
                // Each step moves 1/2.5 of the remaining distance, so a panel keeps 60% of its
                // offset per frame: 180, 108, 64.8 and so on.
                if (!(RecUpQw.anchoredPosition.y <= 0))
                {
                    Vector2 upPosition = RecUpQw.anchoredPosition;
                    upPosition.y -= upPosition.y / 2.5f;
                    RecUpQw.anchoredPosition = upPosition;
                }
                if (!(RecDownQw.anchoredPosition.y >= 0))
                {
                    Vector2 downPosition = RecDownQw.anchoredPosition;
                    downPosition.y -= downPosition.y / 2.5f;
                    RecDownQw.anchoredPosition = downPosition;
                }
                // Height gains 40% of the gap to Midscr. From 0, the gap runs 800, 480, 288, 172.8
                // and so on, and it passes the Midscr - 5 check below after about ten frames,
                // because it never reaches 800 exactly.
                if (!(RecUpQw.sizeDelta.y >= Midscr))
                {
                    Vector2 upSize = RecUpQw.sizeDelta;
                    upSize.y += (Midscr - upSize.y) / 2.5f;
                    RecUpQw.sizeDelta = upSize;
                    Vector2 downSize = RecDownQw.sizeDelta;
                    downSize.y = RecUpQw.sizeDelta.y;
                    RecDownQw.sizeDelta = downSize;
                }
                // Raises the shared Morg flag once the panels are within 5 of fully closed.
                if (!(RecUpQw.sizeDelta.y <= Midscr - 5) && !Morg)
                {
                    Morg = true;
                    GlobalInterfaceC.Morg = true;
                }
                if (!(LineEyeUp.sizeDelta.y <= 10))
                {
                    Vector2 lineUpSize = LineEyeUp.sizeDelta;
                    lineUpSize.y -= (lineUpSize.y - 10) / 2.5f;
                    LineEyeUp.sizeDelta = lineUpSize;
                }
                // The lower line always mirrors the upper line's height; both branches copy it
                // every frame.
                Vector2 lineDownSize = LineEyeDown.sizeDelta;
                lineDownSize.y = LineEyeUp.sizeDelta.y;
                LineEyeDown.sizeDelta = lineDownSize;
            }
            // This is the exact complement of the condition above, so each live frame runs exactly
            // one of the two branches.
            if (!GlobalInterfaceC.PlayerAnim || GlobalInterfaceC.PlayerRunTimeAnim)
            {
                Morg = false;
                if (!(RecUpQw.anchoredPosition.y >= 180))
                {
                    Vector2 upPosition = RecUpQw.anchoredPosition;
                    // Opening moves a quarter of the gap per frame, a little slower than the 1/2.5
                    // closing steps.
                    upPosition.y += (180 - upPosition.y) / 4;
                    RecUpQw.anchoredPosition = upPosition;
                }
                if (!(RecDownQw.anchoredPosition.y <= -180))
                {
                    Vector2 downPosition = RecDownQw.anchoredPosition;
                    downPosition.y -= (downPosition.y - -180) / 4;
                    RecDownQw.anchoredPosition = downPosition;
                }
                if (!(RecUpQw.sizeDelta.y <= 0))
                {
                    Vector2 upSize = RecUpQw.sizeDelta;
                    upSize.y -= upSize.y / 4;
                    RecUpQw.sizeDelta = upSize;
                    Vector2 downSize = RecDownQw.sizeDelta;
                    downSize.y = RecUpQw.sizeDelta.y;
                    RecDownQw.sizeDelta = downSize;
                }
                if (!(LineEyeUp.sizeDelta.y >= 180))
                {
                    Vector2 lineUpSize = LineEyeUp.sizeDelta;
                    lineUpSize.y += (180 - lineUpSize.y) / 4;
                    LineEyeUp.sizeDelta = lineUpSize;
                }
                Vector2 lineDownSize = LineEyeDown.sizeDelta;
                lineDownSize.y = LineEyeUp.sizeDelta.y;
                LineEyeDown.sizeDelta = lineDownSize;
            }
        }
        // This is checked separately from the live branch; while Dead is set, only this block
        // animates.
        if (GlobalInterface.Dead)
        {
            TimeDead++;
            // The eyes hold their current state for the first 100 frames after death.
            if (TimeDead > 100)
            {
                if (!(RecUpQw.anchoredPosition.y <= 0))
                {
                    Vector2 upPosition = RecUpQw.anchoredPosition;
                    // These are the same moves as a blink, but at 1/50 per frame, so the close is
                    // slow.
                    upPosition.y -= upPosition.y / 50;
                    RecUpQw.anchoredPosition = upPosition;
                }
                if (!(RecDownQw.anchoredPosition.y >= 0))
                {
                    Vector2 downPosition = RecDownQw.anchoredPosition;
                    downPosition.y -= downPosition.y / 50;
                    RecDownQw.anchoredPosition = downPosition;
                }
                if (!(RecUpQw.sizeDelta.y >= Midscr))
                {
                    Vector2 upSize = RecUpQw.sizeDelta;
                    upSize.y += (Midscr - upSize.y) / 50;
                    RecUpQw.sizeDelta = upSize;
                    Vector2 downSize = RecDownQw.sizeDelta;
                    downSize.y = RecUpQw.sizeDelta.y;
                    RecDownQw.sizeDelta = downSize;
                }
                if (!(LineEyeUp.sizeDelta.y <= 10))
                {
                    Vector2 lineUpSize = LineEyeUp.sizeDelta;
                    lineUpSize.y -= (lineUpSize.y - 10) / 50;
                    LineEyeUp.sizeDelta = lineUpSize;
                }
                Vector2 lineDownSize = LineEyeDown.sizeDelta;
                lineDownSize.y = LineEyeUp.sizeDelta.y;
                LineEyeDown.sizeDelta = lineDownSize;
                // Starting from a line height of about 180, the gap to 10 shrinks by 2% a frame
                // and falls under 2.5 after roughly 210 frames; the events then fire once.
                if (!(LineEyeUp.sizeDelta.y >= 12.5f) && !DeadState)
                {
                    DeadState = true;
                    DeadEvents.Invoke();
                }
            }
        }
    }
}
