/*
 * Stores English as the Language preference when no Language value is saved yet.
 */
using UnityEngine;

public class CreateSavesGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetString("Language") == string.Empty)
        {
            PlayerPrefs.SetString("Language", "English");
        }

    }
}
