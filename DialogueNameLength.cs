/*
 * Animates a name panel. On enable, it collapses the panel width and hides the text. Then, on each
 * physics step, it eases the width toward 30 units per character of the name and fades the text
 * and panel in. After EndName it instead eases the width to zero and fades both out, and
 * StopEndName returns it to the showing state.
 */
using UnityEngine;
using UnityEngine.UI;
public class DialogueNameLength : MonoBehaviour {

public Text TextMe;
private RectTransform rec;
private Image img;
private int L;

private bool Ending;

public void OnEnable()
{
rec = GetComponent<RectTransform>();
img = GetComponent<Image>();

rec.sizeDelta = new Vector2(0,rec.sizeDelta.y);
TextMe.color = new Color(TextMe.color.r,TextMe.color.g,TextMe.color.b,0);

Ending = false;

}
public void FixedUpdate()
{

if(Ending==false)
{
// An empty name is replaced with "?" and given a fixed target width of 35.
if(TextMe.text == string.Empty)
{
TextMe.text = "?";
L = 35;
}
else
{
L= TextMe.text.Length*30;
}
// Moves 10% of the remaining gap each step, so with a five-character name (target 150) a width of
// 0 becomes 15, then 28.5, and so on.
float OutSize = Mathf.Lerp(rec.sizeDelta.x, L, 0.1f);
rec.sizeDelta = new Vector2(OutSize ,rec.sizeDelta.y);

if(TextMe.color.a < 1)
		    {
		     float OutColorPanel = TextMe.color.a +0.1f;
	         TextMe.color = new Color(TextMe.color.r,TextMe.color.g,TextMe.color.b,OutColorPanel);
			}
if(img.color.a < 0.9f)
		    {
		     float OutColorPanel = img.color.a +0.1f;
	         img.color = new Color(img.color.r,img.color.g,img.color.b,OutColorPanel);
			}

}
else
{
float OutSize = Mathf.Lerp(rec.sizeDelta.x, 0, 0.1f);
rec.sizeDelta = new Vector2(OutSize ,rec.sizeDelta.y);

if(TextMe.color.a > 0)
		    {
		     float OutColorPanel = TextMe.color.a -0.1f;
	         TextMe.color = new Color(TextMe.color.r,TextMe.color.g,TextMe.color.b,OutColorPanel);
			}
if(img.color.a > 0)
		    {
		     float OutColorPanel = img.color.a -0.1f;
	         img.color = new Color(img.color.r,img.color.g,img.color.b,OutColorPanel);
			}

}
}

public void EndName()
	{
	Ending = true;
	}

	public void StopEndName()
	{
	Ending = false;
}

}
