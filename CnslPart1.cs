/*
 * Handles debug console commands by exact string match. It returns true and prints a message
 * through the ConsoleInterface on the same object when a command matches, and false otherwise. The
 * commands change fog on the GameController's MainReLighting, save the player's pose through
 * SavingMass, write that pose to a text file, load a level through the LevelLoading scene, or
 * toggle the static Noclip flag.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class CnslPart1 : MonoBehaviour {
    
    public UnityEngine.Events.UnityEvent LoadPlayer;

    /// <summary>
    /// The checks are separate ifs with no else, so every test runs for each input and a later
    /// match overwrites text.
    /// </summary>
    public bool Call(string str)
    {
        bool res = false;

        string text = null;

        if (str == "test")
        {
            res = true;
            text = "Test OK!";
        }

        if(str == "white fog")
        {
            res = true;
            text = "Fog White!";
            MainReLighting p;
            p = GameObject.FindWithTag("GameController").gameObject.GetComponent<MainReLighting>();
            p.FogColor = Color.white;
            p.density = 0.1f;
            p.CameraDistanceView = 150;
        }

        if (str == "save position")
        {
            res = true;
            text = "Save!";
            // The Vector2 packs the player's yaw (euler y) with the main camera's pitch (euler x).
            GameObject.FindWithTag("MainSave").gameObject.GetComponent<SavingMass>().SavePlayer(new Vector3(GameObject.FindWithTag("Player").transform.position.x, GameObject.FindWithTag("Player").transform.position.y, GameObject.FindWithTag("Player").transform.position.z), new Vector2(GameObject.FindWithTag("Player").transform.eulerAngles.y, GameObject.FindWithTag("MainCamera").transform.eulerAngles.x));
        }

        if(str == "player transform file")
        {
            res = true;
            text = "Info Update!";
            // The relative path is resolved against the process working directory; the file is
            // overwritten, and a missing Data/GaDe folder makes the StreamWriter throw.
            StreamWriter sw = new StreamWriter("Data/GaDe/Info.txt");
            sw.Write("Position X = " + GameObject.FindWithTag("Player").transform.position.x + "\nPosition Y = " + GameObject.FindWithTag("Player").transform.position.y + "\nPosition Z = " + GameObject.FindWithTag("Player").transform.position.z + "\n-----------------\n");
            sw.Write("Rotation X = " + GameObject.FindWithTag("Player").transform.eulerAngles.y + "\nRotation Y = " + GameObject.FindWithTag("MainCamera").transform.eulerAngles.x);
            sw.Close();
        }

        // "level load " is 11 characters, so Length > 11 guarantees a non-empty name: "level load
        // Forest" gives "Forest".
        if(str.Length > 11)
        {
            if (str.Substring(0, 11) == "level load ")
            {
                res = true;
                text = "\tLevel Load: " + str.Substring(11, str.Length - 11);
                // The level name is passed through the static field before the scene named
                // LevelLoading is opened.
                GlobalGame.LevelNameLoading = str.Substring(11, str.Length - 11);
                UnityEngine.SceneManagement.SceneManager.LoadScene("LevelLoading");
            }
        }

        if(str == "fly mod")
        {
            res = true;

            if (UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.Noclip == false)
            {
                UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.Noclip = true;
                text = "Fly Mod Active!";
            }
            else
            {
                UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.Noclip = false;
                text = "Fly Mod Deactive!";
            }
        }

        if(res == true)
            GetComponent<ConsoleInterface>().Info(text);

        return res;
    }
}
