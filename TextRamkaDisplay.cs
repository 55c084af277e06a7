/*
 * Shows a HUD notice frame with text. It attaches itself under the Interface-tagged object, fades
 * the image and text in, holds for _Time fixed ticks, then fades both out slowly and destroys
 * itself. The frame's width grows by 0.1 per tick for its whole lifetime.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//Скрипт создания уведомления в HUD.
[Serializable]
public class TextRamkaDisplay : MonoBehaviour
{
    public Vector2 anchoredPosition;
    public Vector2 PivotRect;
    public Text _text;
    public string TextIn;
    /// <summary>
    /// Hold length in fixed ticks, counted once the text is nearly opaque; 40 by default.
    /// </summary>
    public int _Time;
    private RectTransform Rec;
    private int visibleTicks;
    private Image img;
    private RectTransform imgRect;
    
    public TextRamkaDisplay()
    {
        _Time = 40;
    }
    
    // Use this for initialization
    public virtual void Start()
    {
        Rec = GetComponent<RectTransform>();
        transform.SetParent(GameObject.FindWithTag("Interface").transform);
        transform.localScale = new Vector3(1f, 1f, 1f);
        Rec.pivot = PivotRect;
        Rec.anchoredPosition = anchoredPosition;
        Color textColor = _text.color;
        textColor.a = 0;
        _text.color = textColor;
        img = GetComponent<Image>();
        Color imgColor = img.color;
        imgColor.a = 0;
        img.color = imgColor;
        // This is the same RectTransform as Rec; width starts at 630.
        imgRect = GetComponent<RectTransform>();
        Vector2 frameSize = imgRect.sizeDelta;
        frameSize.x = 630;
        imgRect.sizeDelta = frameSize;
        _text.text = TextIn;
    }
    
    public virtual void FixedUpdate()
    {
        Vector2 frameSize = imgRect.sizeDelta;
        frameSize.x += 0.1f;
        imgRect.sizeDelta = frameSize;
        if (visibleTicks < _Time)
        {
            if (!(img.color.a >= 1))
            {
                Color imgColor = img.color;
                imgColor.a += 0.1f;
                img.color = imgColor;
            }
            if (!(_text.color.a >= 1))
            {
                Color textColor = _text.color;
                textColor.a += 0.1f;
                _text.color = textColor;
            }
            // The text reaches 0.9 around its ninth tick, so the hold starts then.
            if (!(_text.color.a < 0.9f))
            {
                visibleTicks++;
            }
        }
        if (visibleTicks >= _Time)
        {
            // Fading at 0.01 per tick takes about 100 ticks from full alpha; destruction waits for
            // both the text and the image to reach zero.
            Color textColor = _text.color;
            textColor.a -= 0.01f;
            _text.color = textColor;
            Color imgColor = img.color;
            imgColor.a -= 0.01f;
            img.color = imgColor;
            if (!(_text.color.a > 0))
            {
                if (!(img.color.a > 0))
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
