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
    private float Midscr;
    private bool Morg;
    private int TimeDead;
    private bool DeadState;
    
    public EyeInterface()
    {
    }
    
    // Use this for initialization
    public virtual void Start()
    {
        // Open-eye rest pose: top lid at y 180, bottom lid at y -180, and the top line height at
        // 1. Midscr is the lid height a closed eye grows to.
        Vector2 b = RecUpQw.anchoredPosition;
        Vector2 i = RecDownQw.anchoredPosition;
        Vector2 r = LineEyeUp.sizeDelta;
        b.y = 180;
        RecUpQw.anchoredPosition = b;
        i.y = -180;
        RecDownQw.anchoredPosition = i;
        r.y = 1;
        LineEyeUp.sizeDelta = r;
        Midscr = 800f;
    }
    
    // Update is called once per frame
    public virtual void Update()
    {
        // Blink and death are exclusive. While the player is dead only the slow closing branch
        // below runs and the blink input is ignored.
        if (!GlobalInterface.Dead)
        {
            if (GlobalInterfaceC.PlayerAnim && !GlobalInterfaceC.PlayerRunTimeAnim)
            {
                // Each step moves 1/2.5 of the remaining distance, so the motion eases in and
                // never quite reaches 0. For example 180 becomes 108, then 64.8.
                if (!(RecUpQw.anchoredPosition.y <= 0))
                {
                    float a;
                    a = RecUpQw.anchoredPosition.y - RecUpQw.anchoredPosition.y / 2.5f;
                    Vector2 b;
                    b = RecUpQw.anchoredPosition;
                    b.y = a;
                    RecUpQw.anchoredPosition = b;
                }
                if (!(RecDownQw.anchoredPosition.y >= 0))
                {
                    float g;
                    g = RecDownQw.anchoredPosition.y - RecDownQw.anchoredPosition.y / 2.5f;
                    Vector2 i;
                    i = RecDownQw.anchoredPosition;
                    i.y = g;
                    RecDownQw.anchoredPosition = i;
                }
                // The bottom lid copies the top lid's height, so both lids always stay the same
                // size.
                if (!(RecUpQw.sizeDelta.y >= Midscr))
                {
                    float q;
                    q = RecUpQw.sizeDelta.y + (Midscr - RecUpQw.sizeDelta.y) / 2.5f;
                    Vector2 r;
                    r = RecUpQw.sizeDelta;
                    r.y = q;
                    RecUpQw.sizeDelta = r;
                    float t;
                    t = RecUpQw.sizeDelta.y;
                    Vector2 x;
                    x = RecDownQw.sizeDelta;
                    x.y = t;
                    RecDownQw.sizeDelta = x;
                }
                // Morg is raised once per blink when the lids are within 5 of full height (795 for
                // Midscr 800). It is cleared only when the eye starts reopening.
                if (!(RecUpQw.sizeDelta.y <= Midscr - 5) && !Morg)
                {
                    Morg = true;
                    GlobalInterfaceC.Morg = true;
                }
                // The line shrinks toward 10, not 0, so a thin slit stays visible while the eye is
                // closed.
                if (!(LineEyeUp.sizeDelta.y <= 10))
                {
                    float y;
                    y = LineEyeUp.sizeDelta.y - (LineEyeUp.sizeDelta.y - 10) / 2.5f;
                    Vector2 z;
                    z = LineEyeUp.sizeDelta;
                    z.y = y;
                    LineEyeUp.sizeDelta = z;
                }
                float @as;
                @as = LineEyeUp.sizeDelta.y;
                Vector2 au;
                au = LineEyeDown.sizeDelta;
                au.y = @as;
                LineEyeDown.sizeDelta = au;
            }
            // Reopening uses steps of 1/4 of the remaining distance, which is slower than closing
            // at 1/2.5.
            if (!GlobalInterfaceC.PlayerAnim || GlobalInterfaceC.PlayerRunTimeAnim)
            {
                Morg = false;
                if (!(RecUpQw.anchoredPosition.y >= 180))
                {
                    float ba;
                    ba = RecUpQw.anchoredPosition.y + (180 - RecUpQw.anchoredPosition.y) / 4;
                    Vector2 bb;
                    bb = RecUpQw.anchoredPosition;
                    bb.y = ba;
                    RecUpQw.anchoredPosition = bb;
                }
                if (!(RecDownQw.anchoredPosition.y <= -180))
                {
                    float bc;
                    bc = RecDownQw.anchoredPosition.y - (RecDownQw.anchoredPosition.y - -180) / 4;
                    Vector2 bd;
                    bd = RecDownQw.anchoredPosition;
                    bd.y = bc;
                    RecDownQw.anchoredPosition = bd;
                }
                if (!(RecUpQw.sizeDelta.y <= 0))
                {
                    float be;
                    be = RecUpQw.sizeDelta.y - RecUpQw.sizeDelta.y / 4;
                    Vector2 bf;
                    bf = RecUpQw.sizeDelta;
                    bf.y = be;
                    RecUpQw.sizeDelta = bf;
                    float bg;
                    bg = RecUpQw.sizeDelta.y;
                    Vector2 bh;
                    bh = RecDownQw.sizeDelta;
                    bh.y = bg;
                    RecDownQw.sizeDelta = bh;
                }
                if (!(LineEyeUp.sizeDelta.y >= 180))
                {
                    float bi;
                    bi = LineEyeUp.sizeDelta.y + (180 - LineEyeUp.sizeDelta.y) / 4;
                    Vector2 bj;
                    bj = LineEyeUp.sizeDelta;
                    bj.y = bi;
                    LineEyeUp.sizeDelta = bj;
                }
                float bk;
                bk = LineEyeUp.sizeDelta.y;
                Vector2 bl;
                bl = LineEyeDown.sizeDelta;
                bl.y = bk;
                LineEyeDown.sizeDelta = bl;
            }
        }
        if (GlobalInterface.Dead)
        {
            // This counts frames, not seconds, so the delay of 100 frames depends on the frame
            // rate.
            TimeDead++;
            if (TimeDead > 100)
            {
                if (!(RecUpQw.anchoredPosition.y <= 0))
                {
                    float bm;
                    // The death close uses steps of 1/50 of the remaining distance per frame, a
                    // much slower fade than a blink.
                    bm = RecUpQw.anchoredPosition.y - RecUpQw.anchoredPosition.y / 50;
                    Vector2 bn;
                    bn = RecUpQw.anchoredPosition;
                    bn.y = bm;
                    RecUpQw.anchoredPosition = bn;
                }
                if (!(RecDownQw.anchoredPosition.y >= 0))
                {
                    float bo;
                    bo = RecDownQw.anchoredPosition.y - RecDownQw.anchoredPosition.y / 50;
                    Vector2 bp;
                    bp = RecDownQw.anchoredPosition;
                    bp.y = bo;
                    RecDownQw.anchoredPosition = bp;
                }
                if (!(RecUpQw.sizeDelta.y >= Midscr))
                {
                    float bq;
                    bq = RecUpQw.sizeDelta.y + (Midscr - RecUpQw.sizeDelta.y) / 50;
                    Vector2 br;
                    br = RecUpQw.sizeDelta;
                    br.y = bq;
                    RecUpQw.sizeDelta = br;
                    float bs;
                    bs = RecUpQw.sizeDelta.y;
                    Vector2 bt;
                    bt = RecDownQw.sizeDelta;
                    bt.y = bs;
                    RecDownQw.sizeDelta = bt;
                }
                if (!(LineEyeUp.sizeDelta.y <= 10))
                {
                    float bu;
                    bu = LineEyeUp.sizeDelta.y - (LineEyeUp.sizeDelta.y - 10) / 50;
                    Vector2 bv;
                    bv = LineEyeUp.sizeDelta;
                    bv.y = bu;
                    LineEyeUp.sizeDelta = bv;
                }
                float bw;
                bw = LineEyeUp.sizeDelta.y;
                Vector2 bx;
                bx = LineEyeDown.sizeDelta;
                bx.y = bw;
                LineEyeDown.sizeDelta = bx;
                // The line eases toward 10 and only passes below 12.5, so DeadEvents fires once
                // near the end of the close. DeadState stays set, so it never fires again.
                if (!(LineEyeUp.sizeDelta.y >= 12.5f) && !DeadState)
                {
                    DeadState = true;
                    DeadEvents.Invoke();
                }
            }
        }
    }
}
