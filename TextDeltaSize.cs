/*
 * Grows a UI RectTransform's width from XDrop up to its authored size after a delay, then can
 * remove the object after a further countdown. With Smooth, width eases by 1/Dump of the gap each
 * frame; otherwise it grows by a fixed Speed. Once full width is reached, DestroyAlpha either
 * shrinks an image's width or fades the Text and any TextesUi, and the object is destroyed when
 * done.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

//Скрипт для изменения параметра размера, интерполяция. Подходит только для UI иначе настроить.
[Serializable]
public class TextDeltaSize : MonoBehaviour
{
    public bool UI_Text;
    public bool UI_Img;
    public int TimeStart;
    [Header("Smooth")]
    public bool Smooth;
    /// <summary>
    /// Divisor used for easing and image shrinking; each step moves 1/Dump of the remaining gap.
    /// </summary>
    public int Dump;
    [Header("Static")]
    public float Speed;
    [Header("Drop")]
    public float XDrop;
    [Header("DestroyAfter")]
    public bool DestroyAlpha;
    /// <summary>
    /// Frames to wait after full width before destroying; Start adds TimeStart to it.
    /// </summary>
    public int TimeDestroy;
    public float SpeedAplha;
    public Text[] TextesUi;
    private RectTransform Rec;
    private Vector2 Size;
    private bool StartBool;
    private bool EndSize;
    private int i;
    private bool DestroyActive;
    
    public TextDeltaSize()
    {
        UI_Text = true;
        Dump = 5;
        Speed = 5f;
        SpeedAplha = 0.1f;
    }
    
    // Use this for initialization
    public virtual void Start()
    {
        // Records the authored size as the target, then collapses height to 0 and width to XDrop.
        Rec = (RectTransform)GetComponent(typeof(RectTransform));
        Size = Rec.sizeDelta;
        StartBool = true;
        Rec.sizeDelta = new Vector2(0f, 0f) + new Vector2(XDrop, 0f);
        TimeDestroy += TimeStart;
    }
    
    // Update is called once per frame
    public virtual void Update()
    {
        if (!DestroyActive)
        {
            if (TimeStart > 0)
            {
                // Truncating to int makes TimeStart drop by at least 1 per frame: 5 - 0.16 = 4.84
                // becomes 4.
                TimeStart = (int)(TimeStart - Time.deltaTime * 10f);
            }
            if (TimeStart <= 0)
            {
                // Height snaps to full at once; only width animates.
                Vector2 fullHeight = Rec.sizeDelta;
                fullHeight.y = Size.y;
                Rec.sizeDelta = fullHeight;
                if (!(Rec.sizeDelta.x >= Size.x))
                {
                    if (!Smooth)
                    {
                        Rec.sizeDelta = Rec.sizeDelta + new Vector2(Speed, 0f);
                    }
                    if (Smooth)
                    {
                        Vector2 eased = Rec.sizeDelta;
                        // With Dump 5 and a target of 200, width goes 0, 40, 72, 97.6 and so on,
                        // and meets the 0.5 tolerance below after about 27 frames.
                        eased.x += (Size.x - eased.x) / Dump;
                        Rec.sizeDelta = eased;
                    }
                }
            }
        }
        // Latches EndSize; it is also true at once if XDrop already starts within 0.5 of the
        // target width.
        if (!(Rec.sizeDelta.x < Size.x - 0.5f))
        {
            EndSize = true;
        }
        if (EndSize)
        {
            if (TimeDestroy > 0)
            {
                TimeDestroy--;
            }
            // Setting DestroyActive also stops the growth block above.
            if (DestroyAlpha && TimeDestroy == 0)
            {
                DestroyActive = true;
                if (UI_Img && DestroyActive)
                {
                    Vector2 shrunk = Rec.sizeDelta;
                    // The image loses 1/Dump of its width per frame and is destroyed below 0.1.
                    shrunk.x -= shrunk.x / Dump;
                    Rec.sizeDelta = shrunk;
                    if (!(Rec.sizeDelta.x >= 0.1f))
                    {
                        Destroy(gameObject);
                    }
                }
            }
            // Reachable only after DestroyActive is set above; needs a Text on this object.
            if (UI_Text && DestroyActive)
            {
                Color color = GetComponent<Text>().color;
                color.a -= SpeedAplha;
                GetComponent<Text>().color = color;
                if (TextesUi.Length > 0)
                {
                    for (i = 0; i < TextesUi.Length; i++)
                    {
                        Color uiColor = TextesUi[i].color;
                        uiColor.a -= SpeedAplha;
                        TextesUi[i].color = uiColor;
                    }
                }
                // Only this object's Text alpha decides destruction; the TextesUi entries fade at
                // the same rate.
                if (!(GetComponent<Text>().color.a >= 0))
                {
                    Destroy(gameObject);
                }
            }
        }
    }
    
    public virtual void OnEnable()
    {
        // On the first enable, OnEnable runs before Start, so StartBool skips that call. Later
        // re-enables reset width to XDrop and keep full height, but restore neither TimeStart nor
        // EndSize.
        if (StartBool)
        {
            Rec.sizeDelta = new Vector2(0f, Size.y) + new Vector2(XDrop, 0f);
        }
    }
}
