/*
 * Eases the width of this RectTransform toward the text length times Len, covering 10% of the
 * remaining gap on each physics tick.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class UI_SizeText : MonoBehaviour
{
  public Text TextMe;
  public int Len;
  private RectTransform rec;
  private int targetWidth;
  
  public UI_SizeText()
  {
    this.Len = 25;
  }
  
  public virtual void Start()
  {
    this.rec = this.GetComponent<RectTransform>();
  }
  
  public virtual void FixedUpdate()
  {
    this.targetWidth = this.TextMe.text.Length * this.Len;
    Vector2 size = this.rec.sizeDelta;
    // Example: 10 characters at Len 25 give a target of 250, so a width of 100 becomes 115 on the
    // next tick.
    size.x = UnityEngine.Mathf.Lerp(this.rec.sizeDelta.x, this.targetWidth, 0.1f);
    this.rec.sizeDelta = size;
  }
  
  public virtual void Main()
  {
  }
}
