using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using System;

[Serializable]
public class UI_SizeText : MonoBehaviour
{
  public Text TextMe;
  public int Len;
  private RectTransform rec;
  private int L;
  
  public UI_SizeText()
  {
    this.Len = 25;
  }
  
  public virtual new void Start()
  {
    this.rec = (RectTransform) this.GetComponent<RectTransform>();
  }
  
  /// <summary>
  /// Eases the rect width toward Len pixels per character; with Len 25, a 4-character text targets
  /// 100, closing 10% of the gap each physics step.
  /// </summary>
  public virtual new void FixedUpdate()
  {
    this.L = Extensions.get_length(this.TextMe.text) * this.Len;
    Vector2 temp0 = this.rec.sizeDelta;
    float temp1;
    temp0.x = temp1 = UnityEngine.Mathf.Lerp(this.rec.sizeDelta.x, (float) this.L, 0.1f);
    Vector2 temp2;
    this.rec.sizeDelta = temp2 = temp0;
  }
  
  public virtual new void Main()
  {
  }
}
