using UnityEngine;

/// <summary>
/// Makes an object glow while ActiveColor is set: the emission of its Renderer's first material
/// eases toward grey 0.2, and back to black once ActiveColor is cleared.
/// </summary>
[System.Serializable]
public class ObjectColorMaterial : MonoBehaviour {

	public bool ActiveColor;

	Renderer Rend;

	void Start()
	{
		Rend = GetComponent<Renderer>();
	}

	/// <summary>
	/// Eases 0.4 of the gap each physics step, as ThePastFlowerBubble eases its colours.
	/// </summary>
	void FixedUpdate()
	{
		if(Rend == null)
			return;

		if(ActiveColor == true)
			Rend.materials[0].SetColor("_EmissionColor", Color.Lerp(Rend.materials[0].GetColor("_EmissionColor"), new Vector4(0.2F, 0.2F, 0.2F), 0.4F));
		else
			Rend.materials[0].SetColor("_EmissionColor", Color.Lerp(Rend.materials[0].GetColor("_EmissionColor"), new Vector4(0, 0, 0), 0.4F));
	}
}
