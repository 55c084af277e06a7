/*
 * Runs an arcade cabinet panel. While AutomationActive is true, held Left/Right/Up/Down/Space
 * press the matching ButtonsAutomat transforms down, new presses swap and mirror the player
 * sprite, and the screen color eases toward dark gray. Released buttons ease back to their rest
 * height whatever the state, and with automation off the screen fades to black. StartAutomation
 * toggles the cabinet and calls ResetGame when it turns on; StartGame and DamageEnemy show or hide
 * three HP icons.
 */
using UnityEngine;

[System.Serializable]
public class GameControlAutomation : MonoBehaviour {
	
	public bool AutomationActive;
	
	public bool GameActive; // is the gameplay active?
	public Sprite[] PlayerSprite;
	
	public int DamagePlayer;
	public int HpPlayer;
	public int Score;
	public int LevelPlayer;
	
	public GameObject[] HpPlayerImg;
	public SpriteRenderer[] EnPlayerImg;
	
	public bool Dead;
	
	public Renderer ScreenMaterial;
	
	/// <summary>
	/// Indexed by Update as 0 Left, 1 Right, 2 Up, 3 Down, 4 Space.
	/// </summary>
	public Transform[] ButtonsAutomat;
	
	
	[Header("Game Objects")]
	public GameObject Bullet; // reference to the bullet GameObject
	public GameObject[] Enemy;
	
	[Header("Objects in game")]
	public GameObject[] EnemyObject = new GameObject[100];
	public GameObject[] OtherObject = new GameObject[100];
	
	bool state;
	
	
	SpriteRenderer SprI;
	
	int i;
	
	// this is use for initialization. The order is somewhat important: MonoBehaviors are initialized in a randomize order,
	// unless they are specified in Script Execution Order in the Edit > Project Settings menu
	// but it usually won't have any effect when setting references
	
	void Start () {
		
		
		SprI = GetComponent<SpriteRenderer>();
		
	}
	
	
	public void StartAutomation () {
		
		state = false;
		
		// Turning on sets state, so the check below does not switch it straight back off; if
		// automation was already on, state stays false and it turns off.
		if(AutomationActive == false)
		{
			AutomationActive = true;
			ResetGame();
			state = true;
		}
		
		if(state == false)
			AutomationActive = false;
		
	}
	
	public void ResetGame ()
	{
		// Stop the GameActive
		GameActive = false;
		
		
		i = 0;
		
		// Reset enemy objects spawner
		while(	i < EnemyObject.Length	)
		{
			// Destroy does not empty the slot; the array still holds the destroyed reference.
			Destroy(EnemyObject[i]);
			i ++;
		}
		i = 0;
		
		
		// Reset other objects
		while(	i < OtherObject.Length	)
		{
			Destroy(OtherObject[i]);
			i ++;
		}

		
	}
	
	public void StartGame (){
		
		GameActive = true;
		// StartGame reads HpPlayerImg slots 0 to 2, so the array needs at least three entries.
		HpPlayer = 3;
		
		//Turn on img hp player
		HpPlayerImg[0].SetActive(true);
		HpPlayerImg[1].SetActive(true);
		HpPlayerImg[2].SetActive(true);
	}
	
	public void DamageEnemy()
	{
		// Show img damage and remove a lived
		HpPlayer -= 1;
		
		// After the decrement, the icon at index HpPlayer hides: 3→2 hides index 2, then 1, then
		// 0; further hits below zero hide nothing.
		if(HpPlayer == 0)
			HpPlayerImg[0].SetActive(false);
		
		if(HpPlayer == 1)
			HpPlayerImg[1].SetActive(false);
		
		if(HpPlayer == 2)
			HpPlayerImg[2].SetActive(false);
		
	}

	public void Update () {
		
		Vector3 Pos;
		Vector3 Scale;
			
		if(AutomationActive == true)
		{
			if (Input.GetButton("Left"))
			{
				Pos = ButtonsAutomat[0].localPosition;
				// Pressed heights 3.97 (directions) and 3.85 (Space) against rest heights 4.01 and
				// 3.9 below.
				Pos.y = 3.97f;
				ButtonsAutomat[0].localPosition = Pos;
			}
			
			if (Input.GetButton("Right"))
			{
				Pos = ButtonsAutomat[1].localPosition;
				Pos.y = 3.97f;
				ButtonsAutomat[1].localPosition = Pos;
			}
			
			if (Input.GetButton("Up"))
			{
				Pos = ButtonsAutomat[2].localPosition;
				Pos.y = 3.97f;
				ButtonsAutomat[2].localPosition = Pos;
			}
			
			if (Input.GetButton("Down"))
			{
				Pos = ButtonsAutomat[3].localPosition;
				Pos.y = 3.97f;
				ButtonsAutomat[3].localPosition = Pos;
			}
			
			if (Input.GetButton("Space"))
			{
				Pos = ButtonsAutomat[4].localPosition;
				Pos.y = 3.85f;
				ButtonsAutomat[4].localPosition = Pos;
			}

			
		
			//---------------------SPRITE PLAYER---------------------
			if (Input.GetButtonDown("Left"))
			{
				// GetButtonDown fires only on the press frame; Left and Right share sprite 1 and
				// differ only by the x scale sign.
				SprI.sprite = PlayerSprite[1];
				
				Scale = transform.localScale;
				Scale.x = 1;
				transform.localScale = Scale;
			}
			
			if (Input.GetButtonDown("Right"))
			{
				SprI.sprite = PlayerSprite[1];
				
				Scale = transform.localScale;
				Scale.x = -1;
				transform.localScale = Scale;
			}
			
			if (Input.GetButtonDown("Up"))
			{
				SprI.sprite = PlayerSprite[2];
			}
			
			if (Input.GetButtonDown("Down"))
			{
				SprI.sprite = PlayerSprite[0];
			}
			
			//------Shot-----
			if (Input.GetButtonDown("Space"))
			{
			}
			
			// Moves 5% of the remaining color difference per frame, so the speed of the fade
			// depends on frame rate.
			ScreenMaterial.material.color = Color.Lerp(ScreenMaterial.material.color , new Vector4(0.2f, 0.2f, 0.2f, 1), 0.05f);
		}
		
		//Return Button
		if (!Input.GetButton("Left"))
		{
			Pos = ButtonsAutomat[0].localPosition;
			// Closes a fifth of the gap each frame: from 3.97 the next y is 3.97 + 0.04/5 = 3.978,
			// approaching 4.01 without overshoot.
			Pos.y = ButtonsAutomat[0].localPosition.y + ((4.01f - ButtonsAutomat[0].localPosition.y) / 5);
			ButtonsAutomat[0].localPosition = Pos;
		}
		
		if (!Input.GetButton("Right"))
		{
			Pos = ButtonsAutomat[1].localPosition;
			Pos.y = ButtonsAutomat[1].localPosition.y + ((4.01f - ButtonsAutomat[1].localPosition.y) / 5);
			ButtonsAutomat[1].localPosition = Pos;
		}
		
		if (!Input.GetButton("Up"))
		{
			Pos = ButtonsAutomat[2].localPosition;
			Pos.y = ButtonsAutomat[2].localPosition.y + ((4.01f - ButtonsAutomat[2].localPosition.y) / 5);
			ButtonsAutomat[2].localPosition = Pos;
		}
		
		if (!Input.GetButton("Down"))
		{
			Pos = ButtonsAutomat[3].localPosition;
			Pos.y = ButtonsAutomat[3].localPosition.y + ((4.01f - ButtonsAutomat[3].localPosition.y) / 5);
			ButtonsAutomat[3].localPosition = Pos;
		}
		
		if (!Input.GetButton("Space"))
		{
			Pos = ButtonsAutomat[4].localPosition;
			Pos.y = ButtonsAutomat[4].localPosition.y + ((3.9f - ButtonsAutomat[4].localPosition.y) / 5);
			ButtonsAutomat[4].localPosition = Pos;
		}
		
		
		
		if(AutomationActive == false)
			ScreenMaterial.material.color = Color.Lerp(ScreenMaterial.material.color , new Vector4(0, 0, 0, 1), 0.1f);
		
		
	}
}
