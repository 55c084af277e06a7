// Stand-in for the Unity engine's UI (UnityEngine.UI and UnityEngine.EventSystems), which can't
// be had here: nothing is drawn or clicked by a pointer. Graphics keep their colour (white to
// start), texts and sprites; a button's onClick is invoked by whoever plays the pointer.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : MaskableGraphic
	{
		string _text = "";

		public string text { get { return _text; } set { _text = value ?? ""; } }
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class InputField : Selectable
	{
		string _text = "";

		public string text { get { return _text; } set { _text = value ?? ""; } }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		/// <summary>The one event system of the scene; the host makes a new one on Reset.</summary>
		public static EventSystem current { get; set; } = new EventSystem();

		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}
