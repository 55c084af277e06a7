using UnityEngine;

[System.Serializable]
public class HelpProjectPanel : MonoBehaviour {

	bool Action;
	RectTransform Rec;

	/// <summary>
	/// The panel starts collapsed at zero height.
	/// </summary>
	public void Start () {
		Rec = GetComponent<RectTransform>();
		Vector2 there = Rec.sizeDelta;
		float teure;
		there.y = teure = 0;
		Rec.sizeDelta = there;
	}

	/// <summary>
	/// Each step closes a third of the gap: opening from 0 gives 26.7, 44.4, 56.3 toward 80, and
	/// closing shrinks by a third until under 0.15, where it snaps to 0.
	/// </summary>
	public void FixedUpdate ()
	{
		bool bz = true;
		if (Action == bz)
			if (!(Rec.sizeDelta.y >= 80))
			{
				float fe3 = Rec.sizeDelta.y + (80 - Rec.sizeDelta.y) / 3;
				Vector2 ge3 = Rec.sizeDelta;
				Vector2 he3;
				ge3.y = fe3;
				Rec.sizeDelta = he3 = ge3;
			}
		if (!Action)
			if (Rec.sizeDelta.y != 0)
			{
				if (!(Rec.sizeDelta.y >= 0.15f))
				{
					int i = 0;
					Vector2 i1 = Rec.sizeDelta;
					Vector2 i2;
					i1.y = i = 0;
					Rec.sizeDelta = i2 = i1;
				}
				float tre3 = Rec.sizeDelta.y - Rec.sizeDelta.y / 3;
				Vector2 qwe3 = Rec.sizeDelta;
				Vector2 qwe4;
				qwe3.y = tre3;
				Rec.sizeDelta = qwe4 = qwe3;
			}
	}

	public void ActionPanel() => Action = !Action;
}
