/*
 * Drives HUD fades from static counters. While CenterActive is positive and no dialogue runs, the
 * center panel fades in to about 0.7 alpha showing TextActive, then fades out after a short delay.
 * While HandKeepMouse is positive, the hand icon fades in on each physics step. The class also
 * sets InterfaceInventary from the Tab button and player state, swaps the hand sprite on left
 * click, and counts CameraViewInt down each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalInterface : MonoBehaviour 
{
	[System.NonSerialized]
	 public static  string MainTextDialogy;
	[System.NonSerialized]
	 public static bool DialogyAcitve;
	[System.NonSerialized]
	public static  string TextActive;
	[System.NonSerialized]
	public static  int CenterActive;
	[System.NonSerialized]
	public static  AudioSource PlayerSpeak;
	[System.NonSerialized]
	public static bool InterfaceInventary;
	[System.NonSerialized]
	public static int CameraViewInt;
	[System.NonSerialized]
	public static int HandKeepMouse;
	[System.NonSerialized]
	public static float CameraViewField;
	[System.NonSerialized]
	public static  bool Dead;


public Animator PlayerAnimator;

public Image[] CenterActiveUI;
public Text CenterActiveUI_Text;
public Image HandCentr;
public Sprite HandFly;
public Sprite HandShot;
GameObject Player;
private int i;
int AlphTimeDialog;
public void Awake()
{
// Set in Awake, so it is filled before any Start runs.
PlayerSpeak = this.GetComponent<AudioSource> ();
}
public void Start () {
	// The player must carry the "Player" tag, because Update reads Player.activeInHierarchy.
	Player = GameObject.FindWithTag("Player");
	if(PlayerAnimator == null)PlayerAnimator = GameObject.FindWithTag("Player").gameObject.GetComponent<Animator>();

	

	// All center elements and the hand start fully transparent.
	for (i = 0; i < CenterActiveUI.Length; i ++)
	{
	 CenterActiveUI[i].color = new Color(CenterActiveUI[i].color.r,CenterActiveUI[i].color.g,CenterActiveUI[i].color.b,0);
	}
	
	CenterActiveUI_Text.color = new Color(CenterActiveUI_Text.color.r,CenterActiveUI_Text.color.g,CenterActiveUI_Text.color.b,0);
	
	HandCentr.color = new Color(HandCentr.color.r,HandCentr.color.g,HandCentr.color.b,0);

    }

	public void Update () 
	{

		 // CenterActive counts frames down; while a dialogue runs it pauses and the panel fades
		 // out.
		 if (CenterActive > 0&&GlobalDialogue.Action == false) {

			CenterActive--;

		    for (i = 0; i < CenterActiveUI.Length; i ++)
			{


				if(CenterActiveUI[i].color.a < 0.7f)
		    {
		     float OutColorPanel = CenterActiveUI[i].color.a +0.1f;
	         CenterActiveUI[i].color = new Color(CenterActiveUI[i].color.r,CenterActiveUI[i].color.g,CenterActiveUI[i].color.b,OutColorPanel);
			}		   
			}

			if(CenterActiveUI_Text.color.a < 0.7f)
		    {
		     float OutColorPanel = CenterActiveUI_Text.color.a+0.1f;
	         CenterActiveUI_Text.color = new Color(CenterActiveUI_Text.color.r,CenterActiveUI_Text.color.g,CenterActiveUI_Text.color.b,OutColorPanel);
			}
             

		CenterActiveUI_Text.text = TextActive;
		// Reset to 3 on each visible frame: on the frame CenterActive falls from 1 to 0, the next
		// block lowers it to 2, then to 1, and fading starts two frames later.
		AlphTimeDialog = 3;
		}
		if(CenterActive == 0||GlobalDialogue.Action == true)
		{
		if(AlphTimeDialog>0)AlphTimeDialog--;
		if(AlphTimeDialog==0)
		{
		for (i = 0; i < CenterActiveUI.Length; i ++)
			{
			if(CenterActiveUI[i].color.a > 0)
		    {
		     float OutColorPanel = CenterActiveUI[i].color.a - 0.1f;
	         CenterActiveUI[i].color = new Color(CenterActiveUI[i].color.r,CenterActiveUI[i].color.g,CenterActiveUI[i].color.b,OutColorPanel);
			}
			}

		if(CenterActiveUI_Text.color.a > 0)
		    {
		     float OutColorPanel = CenterActiveUI_Text.color.a - 0.1f;
	         CenterActiveUI_Text.color = new Color(CenterActiveUI_Text.color.r,CenterActiveUI_Text.color.g,CenterActiveUI_Text.color.b,OutColorPanel);
			}
		}
		}

		 if ( PlayerAnimator != null)
        {
           if( Input.GetButton("Tab")&&Player.activeInHierarchy == true)
		{
		if(Dead==false&&PlayerAnimator.GetBool("OtherAnimation")==false)InterfaceInventary = true;
		}

		// Any one of these clears the flag: Tab released, player dead, OtherAnimation set, or
		// player inactive.
		if(Input.GetButton("Tab")==false||Dead == true||PlayerAnimator.GetBool("OtherAnimation") == true||Player.activeInHierarchy==false)
		{InterfaceInventary = false;
		}
		  
        }

		if (HandCentr != null)
		{
       
        if(Input.GetButton("Left Click"))
	    {
        HandCentr.sprite = HandShot;
        }
              else
        {
        HandCentr.sprite = HandFly;
        }
		}
	   // Counts down one per frame and stops at 0.
	   if(CameraViewInt>0)CameraViewInt--;
	    
	}

		public void FixedUpdate() {
         if (HandCentr != null)
         {
		// HandKeepMouse is counted in physics steps, not frames; at 0.1 alpha per step the hand
		// takes about ten steps to appear fully.
		if(HandKeepMouse>0)
		{
		HandKeepMouse--;
		if(HandCentr.color.a < 1)
		    {
		     float OutColorPanel = HandCentr.color.a +0.1f;
	         HandCentr.color = new Color(HandCentr.color.r,HandCentr.color.g,HandCentr.color.b,OutColorPanel);
			}
		}
		if(HandKeepMouse==0)
		{
		    if(HandCentr.color.a > 0)
		    {
		     float OutColorPanel = HandCentr.color.a - 0.1f;
	         HandCentr.color = new Color(HandCentr.color.r,HandCentr.color.g,HandCentr.color.b,OutColorPanel);
			}	
		}	      
         }
		}
}
