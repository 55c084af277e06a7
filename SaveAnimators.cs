/*
 * Saves and restores the playing layer-0 state, its normalized time and the boolean values of a
 * list of Animators in the XML save written by SavingMass. Save adds one Anim<i> element per
 * non-null Animator to the node it is given. Load looks those elements up under Animator<x>, where
 * x is this component's index in SavingMass.
 */
using System;

[System.Serializable]
public class SaveAnimators : UnityEngine.MonoBehaviour
{
	public UnityEngine.Animator[] _Animator;
	private int i;
	private int t;

	public SaveAnimators()
	{
	}

	/// <summary>
	/// Null animators are skipped here, as Save writes no element for them, so "Anim&lt;i&gt;"
	/// indices line up; so are animators the save has no element for. Play with layer -1 restores
	/// the state hash and normalized time.
	/// </summary>
	public virtual void Load(System.Xml.XmlDocument MapDocument, int x)
	{
		System.Xml.XmlNode animNode = null;
		i = 0;
		while (i < _Animator.Length)
		{
			// Indexing an empty XmlNodeList returns null instead of throwing, which the null check
			// below relies on when the save lacks this node.
			animNode = MapDocument.SelectNodes("/World/Animator" + x + "/Anim" + i)[0];
			if (_Animator[i] != null && animNode != null)
			{
				_Animator[i].Play(int.Parse(animNode.Attributes["NameStatePlay"].Value), -1, float.Parse(animNode.Attributes["Time"].Value));
				t = 0;
				// Parameters are matched by position t, not by name, so the controller's parameter
				// order must stay the same between saving and loading.
				while (t < _Animator[i].parameters.Length)
				{
					if (animNode.Attributes["ParameterBool" + t].Value == "1")
					{
						_Animator[i].SetBool(_Animator[i].parameters[t].name, true);
					}
					if (animNode.Attributes["ParameterBool" + t].Value == "0")
					{
						_Animator[i].SetBool(_Animator[i].parameters[t].name, false);
					}
					t++;
				}
			}
			i++;
		}
	}

	public virtual System.Xml.XmlNode Save(System.Xml.XmlDocument MapDocument, System.Xml.XmlNode userNode)
	{
		System.Xml.XmlNode node = null;
		System.Xml.XmlAttribute Attance = null;
		i = 0;
		while (i < _Animator.Length)
		{
			if (_Animator[i] != null)
			{
				node = MapDocument.CreateElement("Anim" + i);
				Attance = MapDocument.CreateAttribute("NameStatePlay");
				// Only layer 0 is recorded, and its state is stored as the numeric short name
				// hash.
				Attance.Value = string.Empty + _Animator[i].GetCurrentAnimatorStateInfo(0).shortNameHash;
				node.Attributes.Append(Attance);
				Attance = MapDocument.CreateAttribute("Time");
				Attance.Value = string.Empty + _Animator[i].GetCurrentAnimatorStateInfo(0).normalizedTime;
				node.Attributes.Append(Attance);
				t = 0;
				while (t < _Animator[i].parameters.Length)
				{
					Attance = MapDocument.CreateAttribute("Parameter" + t);
					Attance.Value = string.Empty + _Animator[i].parameters[t].name;
					node.Attributes.Append(Attance);
					Attance = MapDocument.CreateAttribute("ParameterBool" + t);
					if (_Animator[i].GetBool(_Animator[i].parameters[t].name))
					{
						Attance.Value = "1";
					}
					else
					{
						Attance.Value = "0";
					}
					node.Attributes.Append(Attance);
					t++;
				}
				userNode.AppendChild(node);
			}
			i++;
		}
		return userNode;
	}
}
