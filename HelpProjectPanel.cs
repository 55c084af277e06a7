/*
 * Start collapses the panel to height 0, ActionPanel toggles its state, and FixedUpdate eases the
 * height toward 80 or 0 on each fixed step.
 */
using UnityEngine;

[System.Serializable]
public class HelpProjectPanel : MonoBehaviour {

	bool Action;
	RectTransform Rec;

	public void Start () {
		Rec = GetComponent<RectTransform>();
		Vector2 size = Rec.sizeDelta;
		size.y = 0;
		Rec.sizeDelta = size;
	}

	public void FixedUpdate ()
	{
		if (Action)
			if (!(Rec.sizeDelta.y >= 80))
			{
				Vector2 size = Rec.sizeDelta;
				// Closes a third of the remaining gap each step: 0, 26.7, 44.4, 56.3 and so on.
				size.y = size.y + (80 - size.y) / 3;
				Rec.sizeDelta = size;
			}
		if (!Action)
			if (Rec.sizeDelta.y != 0)
			{
				// Below 0.15 the height snaps to 0, which ends the shrinking by thirds.
				if (!(Rec.sizeDelta.y >= 0.15f))
				{
					Vector2 closed = Rec.sizeDelta;
					closed.y = 0;
					Rec.sizeDelta = closed;
				}
				Vector2 size = Rec.sizeDelta;
				size.y = size.y - size.y / 3;
				Rec.sizeDelta = size;
			}
	}

	public void ActionPanel() => Action = !Action;
}
