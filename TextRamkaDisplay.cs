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
    public int _Time;
    private RectTransform Rec;
    private int q;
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
        // An object tagged "Interface" must exist. Pivot and position are applied after
        // reparenting, so they are relative to it.
        transform.SetParent(GameObject.FindWithTag("Interface").transform);
        transform.localScale = new Vector3(1f, 1f, 1f);
        Rec.pivot = PivotRect;
        Rec.anchoredPosition = anchoredPosition;
        int a;
        a = 0;
        Color b;
        b = _text.color;
        b.a = a;
        _text.color = b;
        img = GetComponent<Image>();
        int g;
        g = 0;
        Color i;
        i = img.color;
        i.a = g;
        img.color = i;
        imgRect = GetComponent<RectTransform>();
        int r;
        // The frame width is forced to 630 regardless of the prefab, then widens by 0.1 each fixed
        // tick for the whole lifetime.
        r = 630;
        Vector2 t;
        t = imgRect.sizeDelta;
        t.x = r;
        imgRect.sizeDelta = t;
        _text.text = TextIn;
    }
    
    public virtual void FixedUpdate()
    {
        float a;
        a = imgRect.sizeDelta.x + 0.1f;
        Vector2 b;
        b = imgRect.sizeDelta;
        b.x = a;
        imgRect.sizeDelta = b;
        // _Time (40 by default) counts the fixed ticks the text spends above 0.9 alpha before the
        // fade starts.
        if (q < _Time)
        {
            if (!(img.color.a >= 1))
            {
                float g;
                g = img.color.a + 0.1f;
                Color i;
                i = img.color;
                i.a = g;
                img.color = i;
            }
            if (!(_text.color.a >= 1))
            {
                float r;
                r = _text.color.a + 0.1f;
                Color t;
                t = _text.color;
                t.a = r;
                _text.color = t;
            }
            if (!(_text.color.a < 0.9f))
            {
                q++;
            }
        }
        if (q >= _Time)
        {
            float x;
            x = _text.color.a - 0.01f;
            Color y;
            y = _text.color;
            y.a = x;
            _text.color = y;
            float z;
            z = img.color.a - 0.01f;
            Color @as;
            @as = img.color;
            @as.a = z;
            img.color = @as;
            // The object is destroyed only after both the text and the frame image have faded to
            // 0. Each fades by 0.01 per tick, about 100 ticks.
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
