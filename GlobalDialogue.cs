using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using System.IO;

public class GlobalDialogue : MonoBehaviour
{
	[System.NonSerialized]
	 public static bool Action;
	 public GameObject[] ObjectsDiualogues;
	 public UI_TextDialogue TextDialogue;
	 public Text NameText;
	 public AudioSource AudioText;
	 public Image IconPartreit;
	 public Sprite IfUnknowPartreit;
	 public GameObject ObjectAnswer;
	 public Transform  ParentForAnswer;
	 public UnityEvent WhenAnswersActive;
	 public UnityEvent WhenAnswersDeactive;
     private GameObject[] objsAnswer =  new GameObject[5];
	 private int i;
	 private bool St,NextTm;
	 /// <summary>
	 /// True while the current line's answers are pending; it blocks advancing and keeps the cursor
	 /// free.
	 /// </summary>
	 private  bool Answuses;
	[System.NonSerialized]
	 public static HaracterDialogue DialogueScript;
	[System.NonSerialized]
	 public static int DialogNumber;
	[System.NonSerialized]
	 public static Transform ObjectTargetDialogue;
	[System.NonSerialized]
	 public static AudioSource AudioObject;
 public void Update()
 {
  
 	 if (Action == true&&St==false)
 	 {
	 ActionDialogue();
     }
	   // The cursor is relocked each frame unless answers are pending, so it is only free while
	   // answers are shown.
	   if (Answuses == false)
       {
          Cursor.lockState = CursorLockMode.Locked;
          Cursor.visible = false;
       }

 }
 // текст
	 public void NextDialogue()
{
	 bool AnswersNew = false;
	 if(Answuses==false)
	 {
	 DesAnswers();
     DialogueScript.Dialogue[DialogNumber].EventNext.Invoke();
		 // On the last line the dialogue ends instead of advancing, and that line's EventNext has
		 // already run.
		 if(DialogNumber!=DialogueScript.Dialogue.Length-1)
		 {
		 DialogNumber++;
		  TextDialogue.TextDialog(TextInDialogue(),DialogueScript.Dialogue[DialogNumber].Speed);
		 if(DialogueScript.Dialogue[DialogNumber].NameReset!=0)
		 {
	     // NameReset is one-based: 0 keeps the current name, and 3 reads the third line of
	     // Names.txt.
	     NameText.text = File.ReadAllLines("Data/Languages/"+GlobalGame.Language+"/Gamint/Names.txt")[DialogueScript.Dialogue[DialogNumber].NameReset-1];	
		 }
	     if (DialogueScript.Dialogue[DialogNumber].PartreitReset != null)IconPartreit.sprite = DialogueScript.Dialogue[DialogNumber].PartreitReset;
		 StartCoroutine(TimeGo(DialogueScript.Dialogue[DialogNumber].TimeSpeak));
		  if(AudioObject!=null)
		 {
		  AudioObject.clip =  DialogueScript.Dialogue[DialogNumber].ClipSound;
		  AudioObject.Play();
		 }
		 if( DialogueScript.Dialogue[DialogNumber].UseAnswer.Length!=0)
		 {
		 Answuses = true;
		 // AnswersNew stops buttons from being spawned in this same call; they appear when this
		 // line's TimeGo fires after its TimeSpeak.
		 AnswersNew = true;
         }
		}
		 else 
		 {
		 EndDialogue();
     	 }

	 }
	  if (Answuses == true && AnswersNew == false) {

         Cursor.lockState = CursorLockMode.None;
         Cursor.visible =  true;

        for (i=0; i< DialogueScript.Dialogue[DialogNumber].UseAnswer.Length; i ++)
		{
		     WhenAnswersActive.Invoke();
                     // Buttons stack upward 35 units apart, so answers 0, 1 and 2 sit at y = 35,
                     // 70 and 105.
                     int answerY =  (i + 1) * 35;  
		         
		            
		     objsAnswer[i] = Instantiate(ObjectAnswer);
		     objsAnswer[i].transform.SetParent(ParentForAnswer);
		     objsAnswer[i].transform.localScale = new Vector3(1, 1, 1);

             objsAnswer[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(50, answerY);
             objsAnswer[i].GetComponent<TableAnswerDialogue>().text.text = File.ReadAllLines("Data/Languages/"+GlobalGame.Language+"/Episodes/"+ DialogueScript.Dialogue[DialogNumber].UseAnswer[i].AnswerFile+".txt" )[ DialogueScript.Dialogue[DialogNumber].UseAnswer[i].AnswerNumber-1];
             // The button keeps its answer index, which it later passes back to AnswerClick;
             // AnswerNumber above is a one-based line of the answer file.
             objsAnswer[i].GetComponent<TableAnswerDialogue>().NumberAnswer = i;
		     
		}
      }
	 
	 }

	 public void AnswerClick(int num)
{

	    // Clearing the flag first makes NextDialogue take its advancing branch rather than spawn
	    // the answers again.
	    Answuses=false;
		// The answered line's event, taken before NextDialogue moves DialogNumber on.
		UnityEvent answer = DialogueScript.Dialogue[DialogNumber].UseAnswer[num].AnswerEvent;
        NextDialogue();
		answer.Invoke();
}
	 // конец текста
     public void EndDialogue()
{
     // Buttons and text are removed and the flags reset before EventEnd runs, so a later Action
     // can start a new dialogue through Update.
     DesAnswers();
     TextDialogue.End();
     Action=false;
     St=false;
     GlobalPlayer.PlayerStopMove = false;
     GlobalPlayer.PlayerStopTarget = false;
     DialogueScript.EventEnd.Invoke();

		

}
	 // ждёт и начинает текст
	 public IEnumerator TimeGo(float tm)
{
	 yield return new WaitForSeconds(tm);
      	 NextDialogue();
	 
}

	 public void DesAnswers()
{
	 WhenAnswersDeactive.Invoke();
	for (int a = 0;a<objsAnswer.Length ;a++ )
	{  
	    if (objsAnswer[a] != null)
	    {
	      objsAnswer[a].GetComponent<TableAnswerDialogue>().DeleteAnswer();
	    }

	}
	 
}

	 public void ActionDialogue()
{
	
	TextDialogue.StopEnd();
	DialogNumber = 0;
        St = true;
        Action= true;
		for ( i = 0;i<ObjectsDiualogues.Length ;i ++ )
		{
	    ObjectsDiualogues[i].SetActive(true);
		}  
	TextDialogue.TextDialog(TextInDialogue(),DialogueScript.Dialogue[0].Speed);
	
	 if(AudioObject!=null)
		 {
		  AudioObject.clip =  DialogueScript.Dialogue[0].ClipSound;
		  AudioObject.Play();
		 }

	
	StartCoroutine(TimeGo(DialogueScript.Dialogue[0].TimeSpeak));
	// Name 0 shows "?"; any other value is a one-based line of Names.txt.
	if (DialogueScript.Name != 0)
	{
	NameText.text = File.ReadAllLines("Data/Languages/"+GlobalGame.Language+"/Gamint/Names.txt")[DialogueScript.Name-1];		
	}
	else
	{
	NameText.text = "?";		
	}
	if (DialogueScript.Partreit != null)IconPartreit.sprite = DialogueScript.Partreit;else IconPartreit.sprite = IfUnknowPartreit;
	if(DialogueScript.Dialogue[0].UseAnswer.Length!=0)
		 {
		 Answuses = true;
         }
	AudioText.clip = DialogueScript.SoundSpeak;
        GlobalPlayer.PlayerStopMove = true;
        GlobalPlayer.PlayerStopTarget = true;
}
// Взять текст для диалога
public  string TextInDialogue()
{
	 
 	 // The whole episode file is read on every call; TextLine 1 returns glob[0].
 	 string[] glob =  File.ReadAllLines("Data/Languages/"+GlobalGame.Language+"/Episodes/"+DialogueScript.FileText+".txt");
	
	string OutText = glob[DialogueScript.Dialogue[DialogNumber].TextLine-1];

	
	
	return OutText;
	
}
}
