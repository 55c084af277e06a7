/*
 * Sets a 60 fps target and loads the language setting, mapping the short codes EN and RU to full
 * names. It wipes and recreates Data/Save once, whenever the marker file Data/GaDe/v1 is missing,
 * then creates that marker.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class StartGameAwake : MonoBehaviour
{
  public virtual void Awake()
  {
    Application.targetFrameRate = 60;
    GlobalGame.Language = PlayerPrefs.GetString("Language", "English");
    if (GlobalGame.Language == "EN")
    {
      GlobalGame.Language = "English";
    }
    if (GlobalGame.Language == "RU")
    {
      GlobalGame.Language = "Russian";
    }
    // File.CreateText throws if the Data/GaDe directory does not exist, because only Data/Save is
    // created here.
    if (!File.Exists("Data/GaDe/v1"))
    {
      if (Directory.Exists("Data/Save"))
      {
        Directory.Delete("Data/Save", true);
      }
      Directory.CreateDirectory("Data/Save");
      File.CreateText("Data/GaDe/v1").Dispose();
    }
  }
  
  public virtual void Main()
  {
  }
}
