using System;

[System.Serializable]
public class SaveExistObjects : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] _Objects;
	private int i;

	public SaveExistObjects()
	{
	}

	/// <summary>
	/// Reads attributes "Object&lt;i&gt;" on node "ExistsObject&lt;x&gt;" and destroys each object
	/// saved as "0". A missing node or attribute leaves the objects as they are.
	/// </summary>
	public virtual void Load(System.Xml.XmlDocument MapDocument, int x)
	{
		System.Xml.XmlNode objectsNode = MapDocument.SelectNodes("/World/ExistsObject" + x)[0];
		if (objectsNode == null)
		{
			return;
		}
		i = 0;
		while (i < _Objects.Length)
		{
			if (_Objects[i] != null && objectsNode.Attributes["Object" + i] != null)
			{
				if (objectsNode.Attributes["Object" + i].Value == "0")
				{
					UnityEngine.Object.Destroy(_Objects[i]);
				}
			}
			i++;
		}
	}

	/// <summary>
	/// "1" for an object that still exists, "0" for one destroyed (a destroyed object equals null).
	/// </summary>
	public virtual System.Xml.XmlNode Save(System.Xml.XmlDocument MapDocument, System.Xml.XmlNode userNode)
	{
		System.Xml.XmlAttribute Attance = null;
		i = 0;
		while (i < _Objects.Length)
		{
			Attance = MapDocument.CreateAttribute("Object" + i);
			if (_Objects[i] != null)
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
