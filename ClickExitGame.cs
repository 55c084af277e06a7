/*
 * Quits the running player when ExitGame is invoked, such as from a button.
 */
using UnityEngine;

public class ClickExitGame : MonoBehaviour
{
	// constructor
	public ClickExitGame()
	{
	}

	// functions
	public void ExitGame()
	{
		Application.Quit();
	}
}
