/*
 * Records which of a list of UnityEvents have fired so that a level save can replay them.
 * Activation, ActivationAndInvoke and BooleanEvents set the flags, Save writes one Active<i>
 * attribute per event, and Load invokes the flagged ones.
 */
using System;

[System.Serializable]
public class SaveEvents : UnityEngine.MonoBehaviour
{
	public UnityEngine.Events.UnityEvent[] _event;
	public bool[] BoolEvent;
	private int i;
	private bool NewBl;

	public SaveEvents()
	{
	}

	public virtual void Awake()
	{
		// Whichever of Awake, Load or Save runs first sizes the flag array to match _event,
		// because SavingMass.Awake may call Load before this object's Awake has run.
		if (!NewBl)
		{
			BoolEvent = new bool[_event.Length];
			NewBl = true;
		}
	}

	public virtual void Load(System.Xml.XmlDocument MapDocument, int x)
	{
		if (!NewBl)
		{
			BoolEvent = new bool[_event.Length];
			NewBl = true;
		}
		System.Xml.XmlNode eventNode = MapDocument.SelectNodes("/World/Event" + x)[0];
		i = 0;
		while (i < _event.Length)
		{
			// Each flagged event is replayed and stays flagged for the next save; one the save
			// lacks is skipped.
			if (eventNode.Attributes["Active" + i] != null && eventNode.Attributes["Active" + i].Value == "1")
			{
				_event[i].Invoke();
				BoolEvent[i] = true;
			}
			i++;
		}
	}

	public virtual System.Xml.XmlNode Save(System.Xml.XmlDocument MapDocument, System.Xml.XmlNode userNode)
	{
		if (!NewBl)
		{
			BoolEvent = new bool[_event.Length];
			NewBl = true;
		}
		System.Xml.XmlAttribute Attance = null;
		i = 0;
		while (i < _event.Length)
		{
			Attance = MapDocument.CreateAttribute("Active" + i);
			if (BoolEvent[i])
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

	public virtual void Activation(int x)
	{
		BoolEvent[x] = true;
	}

	public virtual void ActivationAndInvoke(int x)
	{
		_event[x].Invoke();
		BoolEvent[x] = true;
	}

	public virtual void BooleanEvents(int x)
	{
		// Toggles the flag, so two calls restore the previous value.
		BoolEvent[x] = !BoolEvent[x];
	}
}
