/*
 * Fades an Image and then destroys it. After TimeStart fixed steps, alpha drops by SpeedDestroy
 * each step, so the default 0.05 takes full alpha to zero in 20 steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAlphaDestroy : MonoBehaviour
{
	// variables
	public float SpeedDestroy;
	public int TimeStart;
	private Image img;

	// constructor
	public UIAlphaDestroy()
	{
		SpeedDestroy = 0.05f;
	}

	// functions
	public void Start()
	{
		img = GetComponent<Image>();

		if(TimeStart < 0)
		{
			TimeStart = 0;
		}
	}

	public void FixedUpdate()
	{
		if(TimeStart > 0)
		{
			TimeStart = TimeStart - 1;
		}

		if(TimeStart <= 0)
		{
			img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - SpeedDestroy);
		}

		if(img.color.a <= 0)
		{
			Destroy(gameObject);
		}
	}

}
