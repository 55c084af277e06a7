using System;
using UnityEngine;
using UnityEngine.UI;

//Скрипт для уведомления о поднятии какогото предмета снизу экрана.
[Serializable]
public class InterfaceItemAdd : MonoBehaviour
{
    private RectTransform Rec;
    private Text UText;
    private int holdTicks;
    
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
        Color color = UText.color;
        color.a = 0;
        UText.color = color;
    }
    
    public virtual void FixedUpdate()
    {
        // holdTicks counts only fixed ticks spent above 0.9 alpha, so the notice holds for about 20
        // ticks before fading.
        if (holdTicks < 20)
        {
            if (!(UText.color.a >= 1))
            {
                Color color = UText.color;
                color.a += 0.1f;
                UText.color = color;
            }
            if (!(UText.color.a < 0.9f))
            {
                holdTicks++;
            }
        }
        if (holdTicks >= 20)
        {
            // The fade takes 0.01 per fixed tick, so going from 1 to 0 takes about 100 ticks
            // before the object destroys itself.
            Color color = UText.color;
            color.a -= 0.01f;
            UText.color = color;
            if (!(UText.color.a > 0))
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }
}
