/*
 * Drives a full-screen UI Image as a fade overlay and ties the AudioListener volume to it, fading
 * in after a scene starts and fading out before a scene change. Awake reads the saved volume and
 * mutes the listener unless SoundPlus is set. FixedUpdate waits a few ticks, then either lowers
 * alpha and raises volume, or, once end is set, raises alpha and lowers volume until both pass
 * their limits and LevelName loads. In Game mode, holding Cancel fades out and finally calls
 * OnExitLevel on the SavingMass, if one was found, then opens LevelLoading with LevelMenu queued.
 */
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
  /// <summary>
  /// Countdown of FixedUpdate ticks before any fading or volume change starts; the constructor sets
  /// it to 7.
  /// </summary>
  private int TimeStartStop;
  private SavingMass Savmas;
  /// <summary>
  /// Once true, the fade-in branch stops raising the volume.
  /// </summary>
  public bool BlackGr;
  
  public BlackScreen()
  {
    this.ColorSpeedStart = 0.05f;
    this.ActiveAlphaColor = true;
    this.TimeStartStop = 7;
  }
  
  public virtual void Awake()
  {
    if (GameObject.FindWithTag("MainSave") != null)
    {
      this.Savmas = GameObject.FindWithTag("MainSave").gameObject.GetComponent<SavingMass>();
    }
    // The saved volume defaults to 1 when no "Volume" key exists, and it is the target every
    // fade-in climbs back to.
    this.VolumeGame = PlayerPrefs.GetFloat("Volume", 1.0f);
    if (!this.SoundPlus)
    {
      UnityEngine.AudioListener.volume = 0;
    }
    this.Img = this.GetComponent<Image>();
  }
  
  public virtual void FixedUpdate()
  {
    // The overlay catches raycasts while alpha is above 0.05, so clicks behind it are blocked
    // while it is visibly dark.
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
    // The countdown stops at 0 and stays there, so this block runs on every tick after the delay.
    if (this.TimeStartStop == 0)
    {
      // If the listener is already at or above the saved level, for example because SoundPlus kept
      // it unmuted, it is set to that level and no further raising happens.
      if (!this.BlackGr && !(UnityEngine.AudioListener.volume < this.VolumeGame))
      {
        this.BlackGr = true;
        UnityEngine.AudioListener.volume = this.VolumeGame;
      }
      if (!this.end && !this.Game)
      {
        if (!(this.Img.color.a <= 0) && this.ActiveAlphaColor)
        {
          Color color = this.Img.color;
          color.a -= this.ColorSpeedStart;
          this.Img.color = color;
        }
        // Volume climbs by 0.025 per tick, so going from 0 to a saved 1.0 takes 40 ticks, while
        // alpha at the default 0.05 step goes from 1 to 0 in 20.
        if (!this.BlackGr && !(UnityEngine.AudioListener.volume >= this.VolumeGame))
        {
          UnityEngine.AudioListener.volume += 0.025f;
        }
      }
      if (this.end && !this.Game && this.ActiveAlphaColor)
      {
        Color color = this.Img.color;
        color.a += 0.05f;
        this.Img.color = color;
      }
      if (this.end && !this.Game)
      {
        if (this.ActiveAlphaColor)
        {
          Color color = this.Img.color;
          color.a += 0.05f;
          this.Img.color = color;
        }
        UnityEngine.AudioListener.volume -= 0.025f;
        // The scene loads only after alpha has passed 1 and volume has dropped below 0, and only
        // when LevelName is not empty.
        if (!(this.Img.color.a <= 1) && !(UnityEngine.AudioListener.volume >= 0) && this.LevelName != string.Empty)
        {
          SceneManager.LoadScene(this.LevelName, LoadSceneMode.Single);
        }
      }
      if (this.Game)
      {
        // While Cancel is held, alpha and volume each move by 0.05 per tick; releasing it lets the
        // branch below reverse the fade.
        if (Input.GetButton("Cancel"))
        {
          Color color = this.Img.color;
          color.a += 0.05f;
          this.Img.color = color;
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
        // When Cancel is released and no end fade is running, the screen clears at ColorSpeedStart
        // and the volume climbs by 0.05 until it reaches VolumeGame.
        if (!Input.GetButton("Cancel") && !this.end && !this.end)
        {
          if (!(this.Img.color.a <= 0))
          {
            Color color = this.Img.color;
            color.a -= this.ColorSpeedStart;
            this.Img.color = color;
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
  /// Sets end so that FixedUpdate fades out and loads LevelLoading, and stores NameLevel in
  /// GlobalGame.LevelNameLoading.
  /// </summary>
  public virtual void NextLoadingLevelName(string NameLevel)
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
  /// Skips the fade: it mutes at once, spawns both prefabs and loads LevelBlack immediately,
  /// storing NameLevel in GlobalGame.LevelNameLoading.
  /// </summary>
  public virtual void NextLoadingBlack(string NameLevel)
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
  
  /// <summary>
  /// Turning this off freezes the alpha steps of the start and end fades, but the Cancel branch
  /// still changes alpha.
  /// </summary>
  public virtual void ActiveAlpha(bool Bool)
  {
    this.ActiveAlphaColor = Bool;
  }
  
  /// <summary>
  /// Sets alpha directly, so AlphaBlack(1) makes the screen fully black at once.
  /// </summary>
  public virtual void AlphaBlack(float Flt)
  {
    Color color = this.Img.color;
    color.a = Flt;
    this.Img.color = color;
  }
  
  /// <summary>
  /// Loads right away with no fade and no save.
  /// </summary>
  public virtual void NextLevelName(string NameLevel)
  {
    SceneManager.LoadScene(NameLevel, LoadSceneMode.Single);
  }
  
  public virtual void Main()
  {
  }
}
