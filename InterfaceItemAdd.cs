using System;
using UnityEngine;
using UnityEngine.UI;

//Скрипт для уведомления о поднятии какогото предмета снизу экрана.
[Serializable]
public class InterfaceItemAdd : MonoBehaviour
{
    private RectTransform Rec;
    private Text UText;
    private int q;
    
    // Use this for initialization
    public virtual void Start()
    {
        Rec = GetComponent<RectTransform>();
        UText = GetComponent<Text>();
        // An object tagged "Interface" must exist. The object is reparented to it, and its scale
        // is reset because SetParent keeps world scale.
        transform.SetParent(GameObject.FindWithTag("Interface").transform);
        transform.localScale = new Vector3(1f, 1f, 1f);
        Rec.anchoredPosition = new Vector2(-50f, 20f);
        int a;
        a = 0;
        Color b;
        b = UText.color;
        b.a = a;
        UText.color = b;
    }
    
    public virtual void FixedUpdate()
    {
        // q counts only the fixed ticks spent above 0.9 alpha, so the notice holds for about 20
        // ticks before fading.
        if (q < 20)
        {
            if (!(UText.color.a >= 1))
            {
                float a;
                a = UText.color.a + 0.1f;
                Color b;
                b = UText.color;
                b.a = a;
                UText.color = b;
            }
            if (!(UText.color.a < 0.9f))
            {
                q++;
            }
        }
        if (q >= 20)
        {
            float g;
            // The fade takes 0.01 per fixed tick, so going from 1 to 0 takes about 100 ticks
            // before the object destroys itself.
            g = UText.color.a - 0.01f;
            Color i;
            i = UText.color;
            i.a = g;
            UText.color = i;
            if (!(UText.color.a > 0))
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }
}
