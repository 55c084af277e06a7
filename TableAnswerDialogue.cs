/*
 * Drives one answer button. On Start it finds the GlobalDialogue on the GameController-tagged
 * object and hides its images and text, which then fade in on each physics step. Click relocks the
 * cursor and passes NumberAnswer to AnswerClick. After DeleteAnswer it ignores clicks, fades out,
 * and destroys itself once the text alpha drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class TableAnswerDialogue : MonoBehaviour
{

	public Text text;
	public Image[] imgs;
	[HideInInspector]
	public int NumberAnswer;
	bool Des;
	int i;
	GlobalDialogue glb;

	public void Start()
	{

 glb =  GameObject.FindWithTag("GameController").GetComponent<GlobalDialogue>();
	for (i = 0; i < imgs.Length; i ++)
	{
	 imgs[i].color = new Color(imgs[i].color.r,imgs[i].color.g,imgs[i].color.b,0);
	}
	
	text.color = new Color(text.color.r,text.color.g,text.color.b,0);
	}

	public void Click()
	{
	 if(Des ==false)
	 {
	 Cursor.lockState = CursorLockMode.Locked;
     Cursor.visible = false;

	  glb.AnswerClick(NumberAnswer);
	 }
	}

	public void DeleteAnswer()
	{
	Des = true;
	}

	public void FixedUpdate()
	{
	
	if(Des==true)
	{
	for (i = 0; i < imgs.Length; i ++)
	{
	// Image alpha is not clamped here; destruction depends on the text alpha alone.
	float OuttCol = imgs[i].color.a -0.1f;
	imgs[i].color = new Color(imgs[i].color.r,imgs[i].color.g,imgs[i].color.b,OuttCol);
	}

	float OuttColText = text.color.a -0.1f;
    text.color =  new Color(text.color.r,text.color.g,text.color.b,OuttColText);

    if(text.color.a<0)Destroy(gameObject);
	}
	else
	{
	for (i = 0; i < imgs.Length; i ++)
	{
		if(imgs[i].color.a < 1)
		    {
		     float OutColorPanel = imgs[i].color.a +0.1f;
	         imgs[i].color = new Color(imgs[i].color.r,imgs[i].color.g,imgs[i].color.b,OutColorPanel);
			}

	}
		if(text.color.a < 1)
		    {
		     float OutColorPanel = text.color.a +0.1f;
	         text.color = new Color(text.color.r,text.color.g,text.color.b,OutColorPanel);
			}
	}
	} 
}
