using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

[Serializable]
public class BlackScreen : MonoBehaviour
{
  public bool Game;
  public bool SoundPlus;
  public bool end;
  public string LevelName;
  public float ColorSpeedStart;
  public bool ActiveAlphaColor;
  public GameObject PlayerDeadPreafab;
  public GameObject SoundDead;
  private Image Img;
  private float VolumeGame;
  private int TimeStartStop;
  private SavingMass Savmas;
  public bool BlackGr;
  
  /// <summary>
  /// TimeStartStop delays any fading or volume change by 7 physics steps after load.
  /// </summary>
  public BlackScreen()
  {
    this.ColorSpeedStart = 0.05f;
    this.ActiveAlphaColor = true;
    this.TimeStartStop = 7;
  }
  
  public virtual new void Awake()
  {
    if (GameObject.FindWithTag("MainSave") != null)
    {
      this.Savmas = (SavingMass) GameObject.FindWithTag("MainSave").gameObject.GetComponent<SavingMass>();
    }
    // The stored volume is the target; unless SoundPlus, audio starts silent and ramps up.
    this.VolumeGame = PlayerPrefs.GetFloat("Volume", 1.0f);
    if (!this.SoundPlus)
    {
      UnityEngine.AudioListener.volume = 0;
    }
    this.Img = (Image) this.GetComponent<Image>();
  }
  
  public virtual new void FixedUpdate()
  {
    bool yes = true;
    // The overlay blocks UI clicks while it is more than 5% opaque.
    if (!(this.Img.color.a <= 0.05f))
    {
      this.Img.raycastTarget = true;
    }
    else
    {
      this.Img.raycastTarget = false;
    }
    if (this.TimeStartStop > 0)
    {
      this.TimeStartStop--;
    }
    if (this.TimeStartStop == 0)
    {
      // Once volume has reached the target, BlackGr latches so the intro fade-in volume ramp
      // stops.
      if (!this.BlackGr && !(UnityEngine.AudioListener.volume < this.VolumeGame))
      {
        this.BlackGr = true;
        UnityEngine.AudioListener.volume = this.VolumeGame;
      }
      if (!this.end && !this.Game)
      {
        if (!(this.Img.color.a <= 0) && this.ActiveAlphaColor == yes)
        {
          // Fade-in: alpha drops by ColorSpeedStart per step, 0.05 gives about 20 steps to clear.
          float temp0 = this.Img.color.a - this.ColorSpeedStart;
          Color temp1 = this.Img.color;
          float temp2;
          temp1.a = temp2 = temp0;
          Color temp3;
          this.Img.color = temp3 = temp1;
        }
        if (!this.BlackGr && !(UnityEngine.AudioListener.volume >= this.VolumeGame))
        {
          UnityEngine.AudioListener.volume += 0.025f;
        }
      }
      // With end set, this block and the next both add 0.05, so alpha rises 0.1 per step.
      if (this.end == yes && !this.Game && this.ActiveAlphaColor == yes)
      {
        float temp4 = this.Img.color.a + 0.05f;
        Color temp5 = this.Img.color;
        float temp6;
        temp5.a = temp6 = temp4;
        Color temp7;
        this.Img.color = temp7 = temp5;
      }
      if (this.end == yes && !this.Game)
      {
        if (this.ActiveAlphaColor == yes)
        {
          float temp8 = this.Img.color.a + 0.05f;
          Color temp9 = this.Img.color;
          float temp10;
          temp9.a = temp10 = temp8;
          Color temp11;
          this.Img.color = temp11 = temp9;
        }
        UnityEngine.AudioListener.volume -= 0.025f;
        // The load waits for alpha above 1 and volume below 0; an empty LevelName leaves the
        // screen black with no load.
        if (!(this.Img.color.a <= 1) && !(UnityEngine.AudioListener.volume >= 0) && this.LevelName != string.Empty)
        {
          SceneManager.LoadScene(this.LevelName, LoadSceneMode.Single);
        }
      }
      // In-game, holding Cancel fades to black and lowers volume by 0.05 per step; releasing
      // reverses it.
      if (this.Game == yes)
      {
        if (Input.GetButton("Cancel"))
        {
          float temp12 = this.Img.color.a + 0.05f;
          Color temp13 = this.Img.color;
          float temp14;
          temp13.a = temp14 = temp12;
          Color temp15;
          this.Img.color = temp15 = temp13;
          UnityEngine.AudioListener.volume -= 0.05f;
          // Savmas is only set when a MainSave object exists; without one the level is not saved.
          if (!(this.Img.color.a <= 1) && !(UnityEngine.AudioListener.volume >= 0))
          {
            if (this.Savmas != null)
            {
              this.Savmas.OnExitLevel();
            }
            GlobalGame.LevelNameLoading = "LevelMenu";
            SceneManager.LoadScene("LevelLoading", LoadSceneMode.Single);
          }
        }
        if (!Input.GetButton("Cancel") && !this.end && !this.end)
        {
          if (!(this.Img.color.a <= 0))
          {
            float temp16 = this.Img.color.a - this.ColorSpeedStart;
            Color temp17 = this.Img.color;
            float temp18;
            temp17.a = temp18 = temp16;
            Color temp19;
            this.Img.color = temp19 = temp17;
          }
          if (!(UnityEngine.AudioListener.volume >= this.VolumeGame))
          {
            UnityEngine.AudioListener.volume += 0.05f;
          }
        }
      }
    }
  }
  
  /// <summary>
  /// Saves, then switches to the end fade, which loads LevelLoading; NameLevel is passed on through
  /// GlobalGame.LevelNameLoading.
  /// </summary>
  public virtual new void NextLoadingLevelName(string NameLevel)
  {
    if (this.Savmas != null)
    {
      this.Savmas.OnExitLevel();
    }
    this.Game = false;
    this.end = true;
    this.LevelName = "LevelLoading";
    GlobalGame.LevelNameLoading = NameLevel;
  }
  
  /// <summary>
  /// Immediate switch with no fade: sound is cut and the death prefab and sound are spawned right
  /// before loading LevelBlack.
  /// </summary>
  public virtual new void NextLoadingBlack(string NameLevel)
  {
    if (this.Savmas != null)
    {
      this.Savmas.OnExitLevel();
    }
    GlobalGame.LevelNameLoading = NameLevel;
    UnityEngine.AudioListener.volume = 0;
    UnityEngine.Object.Instantiate(this.PlayerDeadPreafab);
    UnityEngine.Object.Instantiate(this.SoundDead);
    SceneManager.LoadScene("LevelBlack", LoadSceneMode.Single);
  }
  
  public virtual new void ActiveAlpha(bool Bool)
  {
    this.ActiveAlphaColor = Bool;
  }
  
  /// <summary>
  /// Sets overlay opacity directly; the fade logic continues from this value next step.
  /// </summary>
  public virtual new void AlphaBlack(float Flt)
  {
    float temp0 = Flt;
    Color temp1 = this.Img.color;
    float temp2;
    temp1.a = temp2 = temp0;
    Color temp3;
    this.Img.color = temp3 = temp1;
  }
  
  public virtual new void NextLevelName(string NameLevel)
  {
    SceneManager.LoadScene(NameLevel, LoadSceneMode.Single);
  }
  
  public virtual new void Main()
  {
  }
}
