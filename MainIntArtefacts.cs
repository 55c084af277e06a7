/*
 * Artefact collection screen. OnEnable lays out up to eight CaseArtefact cells; each loads its
 * found state and calls ReTextFound, so AtfcMe ends as the number found. A found cell calls
 * ClickCase, which swaps the cell objects for the view objects and loads that artefact's model and
 * localized text; ClickBack swaps them back. FixedUpdate turns the model by speedTurn degrees each
 * step, and the rotation methods set that value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainIntArtefacts : MonoBehaviour
{
	// variables
	public GameObject CasePrefab;
	public Transform FrameTransform;
	public GameObject Object3D;
	public Text TextName;
	public Text TextArtefactsFound;
	public Text TextDesription;
	public GameObject[] ObjectsView;
	public GameObject[] ObjectsCases;
	public ArtefactInfo[] Artefacts;
	public AudioSource ExistsAudioSource;
	private int i;
	private int iLast;
	private int caseX;
	private int caseY;
	private float speedTurn;
	/// <summary>
	/// Count of found artefacts, reset to 0 on each enable before the cells report in.
	/// </summary>
	private int AtfcMe;

	// constructor
	public MainIntArtefacts()
	{
		speedTurn = -0.5f;
	}

	public void OnEnable() 
	{
		AtfcMe = 0;

		iLast = 8;
		caseY = 48;
		caseX = -150;
		i = 0;
		for(i = 0; i < iLast; i++)
		{
			if(i < Artefacts.Length)
			{
				GameObject Cs = Instantiate(CasePrefab);
				Cs.transform.SetParent(FrameTransform);
				Cs.transform.localScale = new Vector3(1, 1, 1);
				Cs.GetComponent<RectTransform>().anchoredPosition = new Vector2(caseX, caseY);
				Cs.GetComponent<CaseArtefact>().NumArtefact = i;
				Cs.GetComponent<CaseArtefact>().ScrMain = this;
				Cs.GetComponent<CaseArtefact>().LoadStart();
				// Four cells per row, 100 apart: x runs -150, -50, 50, 150, then 250 exceeds 150
				// and the next cell starts the second row at (-150, -48).
				caseX = caseX + 100; 
				if(caseX > 150)
				{
					caseY = -48;
					caseX = -150;
				}
			}
		}

		// Label from index 22 of Menu.txt followed by found/total, e.g. 3/8.
		TextArtefactsFound.text = $"{System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Gamint/Menu.txt")[22].ToUpper()} {AtfcMe}/{Artefacts.Length}"; //update text count artefacts
	}
		
	public void Right()
	{

	}

	public void Left()
	{
		
	}

	/// <summary>
	/// At -0.5 degrees per fixed step and the default 50 steps per second, the model turns about 25
	/// degrees per second.
	/// </summary>
	public void FixedUpdate()
	{
		//rotate
		Object3D.transform.eulerAngles = new Vector3(Object3D.transform.eulerAngles.x , Object3D.transform.eulerAngles.y + speedTurn, Object3D.transform.eulerAngles.z);
	}

	public void RightRotation()
	{
		speedTurn = -0.5f;
	}

	public void LeftRotation()
	{
		speedTurn = 0.5f;
	}

	public void NoneSd()
	{
		GetComponent<AudioSource>().Play();
	}

	// "Update"-functions
	public void ReTextFound()
	{
		AtfcMe += 1;
		TextArtefactsFound.text = $"{System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Gamint/Menu.txt")[22].ToUpper()} {AtfcMe}/{Artefacts.Length}"; //update text count artefacts
	}

	public void ClickCase(int NumCase)
	{
		for(i = 0; i < ObjectsView.Length; i++)
		{
			ObjectsView[i].SetActive(true);
		}

		for(i = 0; i < ObjectsCases.Length; i++)
		{
			ObjectsCases[i].SetActive(false);
		}

		ExistsAudioSource.Play();
		Object3D.transform.localScale = new Vector3(Artefacts[NumCase].Scale, Artefacts[NumCase].Scale, Artefacts[NumCase].Scale);

		// write in artefact info
		Object3D.GetComponent<MeshFilter>().mesh = Artefacts[NumCase]._Mesh;
		Object3D.GetComponent<MeshRenderer>().material.mainTexture = Artefacts[NumCase]._Texture;
		// Setting the stored rotation resets any spin left over from a previous view.
		Object3D.transform.eulerAngles = Artefacts[NumCase]._Rotation;
		// The artefact's text file holds its name on the first line and its description on the
		// second.
		TextName.text = System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Artefacts/{Artefacts[NumCase].Name}.txt")[0];
		TextDesription.text = System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Artefacts/{Artefacts[NumCase].Name}.txt")[1];
	}

	public void ClickBack()
	{
		for(i = 0; i < ObjectsView.Length; i++)
		{
			ObjectsView[i].SetActive(false);
		}

		for(i = 0; i < ObjectsCases.Length; i++)
		{
			ObjectsCases[i].SetActive(true);
		}
	}
}
