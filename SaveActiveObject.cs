using System;

[System.Serializable]
public class SaveActiveObject : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] _Objects;
	private int i;

	public SaveActiveObject()
	{
	}

	/// <summary>
	/// Reads attributes "Object&lt;i&gt;" on node "ActiveObject&lt;x&gt;". Values other than "0" or
	/// "1" leave the object as it is, and null slots and slots the save lacks are skipped.
	/// </summary>
	public virtual void Load(System.Xml.XmlDocument MapDocument, int x)
	{
		System.Xml.XmlNode objectsNode = MapDocument.SelectNodes("/World/ActiveObject" + x)[0];
		i = 0;
		while (i < _Objects.Length)
		{
			if (_Objects[i] != null)
			{
				if (objectsNode.Attributes["Object" + i] != null)
				{
					if (objectsNode.Attributes["Object" + i].Value == "0")
					{
						_Objects[i].SetActive(false);
					}
					if (objectsNode.Attributes["Object" + i].Value == "1")
					{
						_Objects[i].SetActive(true);
					}
				}
			}
			i++;
		}
	}

	/// <summary>
	/// A null slot is stored as "0". activeInHierarchy stores an object under an inactive parent as
	/// inactive.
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
				if (_Objects[i].activeInHierarchy)
				{
					Attance.Value = "1";
				}
				else
				{
					Attance.Value = "0";
				}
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
