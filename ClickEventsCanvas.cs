/*
 * Clears the EventSystem's selected UI object every frame, so no button stays selected after a
 * click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickEventsCanvas : MonoBehaviour
{
	// constructor
	public ClickEventsCanvas()
	{

	}

	// functions
	public void Update()
	{
		if(EventSystem.current.currentSelectedGameObject != null)
		{
			EventSystem.current.SetSelectedGameObject(null);
		}
	}
}
