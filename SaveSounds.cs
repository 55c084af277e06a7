using System;

[System.Serializable]
public class SaveSounds : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioSource[] _Sounds;
	private int i;

	public SaveSounds()
	{
	}

	/// <summary>
	/// Reads attributes "Play&lt;i&gt;" on node "Sound&lt;x&gt;": "1" plays a source that is not
	/// playing yet, "0" stops it. Null slots and missing attributes are skipped.
	/// </summary>
	public virtual void Load(System.Xml.XmlDocument MapDocument, int x)
	{
		System.Xml.XmlNode snd = null;
		snd = MapDocument.SelectNodes("/World/Sound" + x)[0];
		if (snd == null)
		{
			return;
		}
		i = 0;
		while (i < _Sounds.Length)
		{
			if (_Sounds[i] != null && snd.Attributes["Play" + i] != null)
			{
				if (snd.Attributes["Play" + i].Value == "1" && !_Sounds[i].isPlaying)
				{
					_Sounds[i].Play();
				}
				if (snd.Attributes["Play" + i].Value == "0")
				{
					_Sounds[i].Stop();
				}
			}
			i++;
		}
	}

	/// <summary>
	/// A null slot is stored as "0".
	/// </summary>
	public virtual System.Xml.XmlNode Save(System.Xml.XmlDocument MapDocument, System.Xml.XmlNode userNode)
	{
		System.Xml.XmlAttribute Attance = null;
		i = 0;
		while (i < _Sounds.Length)
		{
			Attance = MapDocument.CreateAttribute("Play" + i);
			if (_Sounds[i] != null && _Sounds[i].isPlaying)
			{
				Attance.Value = "1";
			}
			else
			{
				Attance.Value = "0";
			}
			userNode.Attributes.Append(Attance);
			i++;
		}
		return userNode;
	}
}
