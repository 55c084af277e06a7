using UnityEngine;

[System.Serializable]
public class ConsoleClassicPart : MonoBehaviour {

    /// <summary>
    /// Answers the basic console commands using the same pattern as the other console parts: true
    /// plus an Info message when matched, false otherwise.
    /// </summary>
    public bool Call(string str)
    {
        bool res = false;

        string text = null;

        if(str == "help")
        {
            res = true;
            text = "Game: BRASARIO - Fariwalk: The Prelude " + "\n\tVERSION: 1.5" + "\n\t2017-2017";
        }

        if(str == "console")
        {
            res = true;
            text = "Version Console 1.1 - BRASARIO";
        }

        // quit leaves res false, so it prints nothing and returns false.
        if(str == "quit")
        {
            Application.Quit();
        }

        // "level " is 6 characters; "level Menu" loads the scene named "Menu" directly, with no
        // loading scene in between.
        if(str.Length > 6)
        {
            if(str.Substring(0, 6) == "level ")
            {
                res = true;
                text = "Level: " + str.Substring(6, str.Length - 6);
                UnityEngine.SceneManagement.SceneManager.LoadScene(str.Substring(6, str.Length - 6));
            }
        }

        if(res == true)
            GetComponent<ConsoleInterface>().Info(text);

        return res;
    }

}
