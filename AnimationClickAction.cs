/*
 * Drives a float parameter on an Animator back and forth with the mouse. While the component is
 * enabled, the mouse is over this object and the player is in reach, holding "Left Click" speeds a
 * position value up toward EndAnimation; releasing the button, moving the mouse off or walking
 * away speeds it back toward StartAnimation. Each frame the speed is added to the value, the value
 * is written to the parameter named by Parline, tested against the AddoneEvents windows and
 * clamped at both ends, which fires the end and start events. An optional AudioSource fades in
 * while pushing and fades out otherwise.
 */
using UnityEngine;

[System.Serializable]
public class EventAction
{
    /// <summary>
    /// Latched true when the event fires; nothing in this file resets it, so each entry fires at
    /// most once.
    /// </summary>
    public bool State = false;
    /// <summary>
    /// Half-width of the trigger window: with IfAction 0.5 and Error 0.05 the event fires while the
    /// value is strictly between 0.45 and 0.55.
    /// </summary>
    public float Error = 0.05f;
    public float IfAction = 0;
    public UnityEngine.Events.UnityEvent EventVoke;
}

[System.Serializable]
public class AnimationClickAction : MonoBehaviour {

    /// <summary>
    /// Master switch, set through ActiveComponentFunction and cleared by Load; while false the
    /// value and speed are frozen and only the audio fade-out runs.
    /// </summary>
    public bool ActiveComponent = false;

    public Animator Anim;
    public string Parline = "Value";

    public float StartAnimation;
    public float EndAnimation = 0.99f;

    public float SpeedPositive = 0.05f;
    /// <summary>
    /// Entered as a positive number; Start negates it, so at run time it holds the backward speed
    /// as a negative value.
    /// </summary>
    public float SpeedNegative = 0.05f;
    public float DistancePlayer = 2.5f;

    public UnityEngine.Events.UnityEvent AgainStartFunction;
    public UnityEngine.Events.UnityEvent EndAnimationFunction;
    
    public EventAction[] AddoneEvents;
    public bool ColorUse = true;

    [Header("Audio")]
    public AudioSource AudioAction;
    [Range(0, 1)]
    public float VolumeMax = 1;
    [Range(0, 1)]
    public float SpeedVolume = 0.1f;

    /// <summary>
    /// Mouse-hover flag kept by OnMouseOver and OnMouseExit.
    /// </summary>
    bool Active = false;
    Transform Player;

    /// <summary>
    /// Current parameter value; after each Update's clamps it lies between StartAnimation and
    /// EndAnimation.
    /// </summary>
    float AnimationLine;
    /// <summary>
    /// Per-frame step added to AnimationLine: positive moves toward the end, negative toward the
    /// start.
    /// </summary>
    float Truespeed;

    /// <summary>
    /// Set once a push gets fast enough; if it is still set when the value drops back to the start,
    /// AgainStartFunction fires.
    /// </summary>
    bool StateAgain;
    /// <summary>
    /// Latches the end event; nothing here clears it, so EndAnimationFunction fires only once.
    /// </summary>
    bool StateEnd;

    bool AduPlay = false;

    int i;

    public void Start()
    {
        SpeedNegative = -SpeedNegative;
        // Needs an object tagged "Player" in the scene; otherwise FindWithTag returns null and
        // reading transform throws.
        Player = GameObject.FindWithTag("Player").transform;

        if (Anim == null)
        {
            Anim = GetComponent<Animator>();
        }

        if(AudioAction != null)
            AudioAction.volume = 0;
    }

	public void Update() {

        if (ActiveComponent == true)   //Проверяем активен ли компонент
        {


            if (Vector3.Distance(Player.position, transform.position) < DistancePlayer && Active == true)   //Если растояние между игроком и объектом <= нашей дистации и активна зона
            {
                GlobalInterface.HandKeepMouse = 4;
                if (Input.GetButton("Left Click") && AnimationLine < EndAnimation) // Если мы нажали ЛКМ
                {
                    if (AudioAction != null)
                    {
                        if (AduPlay == false)
                        {
                            AduPlay = true;
                            AudioAction.Play();
                        }

                        if(AudioAction.volume < VolumeMax)
                            AudioAction.volume += SpeedVolume;
                    }

                    // Each held frame adds a fifth of SpeedPositive until the top speed is
                    // reached. With 0.05 the speed goes 0, 0.01, 0.02 and so on, and StateAgain is
                    // set on the third held frame, the first time the speed before the step
                    // exceeds 0.0125.
                    if (Truespeed < SpeedPositive)
                    {
                        if (Truespeed > SpeedPositive/4)       //Находим сколько мы будем двигатся в одну сторону
                            StateAgain = true;

                        Truespeed += SpeedPositive / 5;     // Задаём скорость
                    }
                }

                if (!Input.GetButton("Left Click"))   // Если нет ЛКМ
                {

                    
                    if (AudioAction != null && AduPlay == true)
                    {
                        AudioAction.volume -= SpeedVolume;
                        if (AudioAction.volume < 0)
                        {
                            AudioAction.volume = 0;
                            AudioAction.Stop();
                            AduPlay = false;
                        }
                    }

                    // Braking only happens while the value is above the start. With SpeedNegative
                    // at -0.05, each frame adds -0.01 until the speed is pinned at -0.05, so a
                    // full-speed forward push takes ten frames to reverse completely.
                    if (AnimationLine > StartAnimation)         // Не превышает границы
                    {
                        if (Truespeed > SpeedNegative)
                            Truespeed += SpeedNegative / 5;          // Добовляем скорость (скорость отрицательная)

                        if (SpeedNegative != 0 && Truespeed <= SpeedNegative)    // Check speed on <= and != 0
                            Truespeed = SpeedNegative;
                        // With no backward speed the value is not pulled back. Instead the speed
                        // loses a fifth per frame and snaps to 0 at or below SpeedPositive/2;
                        // starting from 0.05 it goes 0.04, 0.032, 0.0256 and then 0.02048, which
                        // snaps to 0.
                        if (SpeedNegative == 0)
                        {
                            Truespeed -= Truespeed / 5;
                            if (Truespeed <= SpeedPositive / 2)
                                Truespeed = 0;
                        }
                    }
                }

               
            }


            // The same fade-out and braking apply when the mouse is off the object or the player
            // is out of reach. At a distance exactly equal to DistancePlayer, neither this block
            // nor the one above runs, so the speed is left unchanged.
            if (!(Active == true) || !(Vector3.Distance(Player.position, transform.position) <= DistancePlayer))
            {

                if (AudioAction != null && AduPlay == true)
                {
                    AudioAction.volume -= SpeedVolume;
                    if (AudioAction.volume < 0)
                    {
                        AudioAction.volume = 0;
                        AudioAction.Stop();
                        AduPlay = false;
                    }
                }

                if (AnimationLine > StartAnimation)         // Не превышает границы
                {
                    if (Truespeed > SpeedNegative)
                        Truespeed += SpeedNegative / 5;          // Добовляем скорость (скорость отрицательная)

                    if (SpeedNegative != 0 && Truespeed <= SpeedNegative)    // Check speed on <= and != 0
                        Truespeed = SpeedNegative;
                    if (SpeedNegative == 0)
                    {
                        Truespeed -= Truespeed / 5;
                        if (Truespeed <= SpeedPositive / 2)
                            Truespeed = 0;
                    }
                }

            }

            AnimationLine += Truespeed;


            Anim.SetFloat(Parline, AnimationLine);

            // Events are tested on the unclamped value, before the end and start clamps below.
            if (AddoneEvents.Length > 0)
            {
                for (i = 0; i < AddoneEvents.Length; i++)
                {
                    if (AnimationLine > (AddoneEvents[i].IfAction - AddoneEvents[i].Error) && (AnimationLine < AddoneEvents[i].IfAction + AddoneEvents[i].Error) && AddoneEvents[i].State == false)
                    {
                        AddoneEvents[i].State = true;
                        AddoneEvents[i].EventVoke.Invoke();
                    }
                }
            }

            // Reaching the end also clears StateAgain, so a push that reaches the end never fires
            // AgainStartFunction on its way back.
            if (AnimationLine > EndAnimation && StateEnd == false)
            {
                StateAgain = false;
                StateEnd = true;
                EndAnimationFunction.Invoke();
            }

            // Clamp at the end position and stop, so holding the button past it adds nothing.
            if (AnimationLine > EndAnimation)
            {
                Truespeed = 0;
                AnimationLine = EndAnimation;
            }

            // Landing at the start fires AgainStartFunction only after a push that passed a
            // quarter of SpeedPositive and did not reach the end.
            if (AnimationLine < StartAnimation)    // Обнуляем скорость
            {
                if (StateAgain == true)          // Если это последнии рывок то запускаем функцию
                {
                    StateAgain = false;
                    AgainStartFunction.Invoke();
                }
                Truespeed = 0;
                AnimationLine = StartAnimation;
            }

        }

        // While disabled, only a playing sound keeps fading out until its volume drops below zero
        // and it is stopped.
        if (ActiveComponent == false)
        {
            if (AudioAction != null && AduPlay == true)
            {
                AudioAction.volume -= SpeedVolume;
                if (AudioAction.volume < 0)
                {
                    AudioAction.volume = 0;
                    AudioAction.Stop();
                    AduPlay = false;
                }
            }
        }
	}

    /// <summary>
    /// Jumps straight to the end pose and disables interaction, also switching off
    /// ObjectColorMaterial's color when ColorUse is set. StateEnd is not touched here.
    /// </summary>
    public void Load()  // При загрузки
    {
        ActiveComponent = false;
        
        if(ColorUse == true)
        {
            if(GetComponent<ObjectColorMaterial>() != null)
                GetComponent<ObjectColorMaterial>().ActiveColor = false;
        }

        if (Anim == null)
            Anim = GetComponent<Animator>();
        AnimationLine = EndAnimation;
        Anim.SetFloat(Parline, AnimationLine);
    }

    public void OnMouseOver()  // При нахождении мышки над объектом
    {
        Active = true;
    }

    public void OnMouseExit()  // При отдалении мышки от объекта
    {
        Active = false;
    }

    /// <summary>
    /// The parameter shadows the hover field Active: this sets ActiveComponent and the optional
    /// color flag, not the hover state.
    /// </summary>
    public void ActiveComponentFunction(bool Active)
    {
        ActiveComponent = Active;

        if (ColorUse == true)
        {
            if (GetComponent<ObjectColorMaterial>() != null)
                GetComponent<ObjectColorMaterial>().ActiveColor = Active;
        }
    }
}
