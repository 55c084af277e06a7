/*
 * Coordinates one level's save file and the shared player file. Awake restores the player's
 * transform, inventory and lighting from Player.sav, then the level's saver components from their
 * own file. Each saver array element i reads and writes an element named by its kind and i under
 * the World root, such as Event2, so the arrays must keep their order and length between saving
 * and loading. OnExitLevel and OnApplicationQuit write both files, and SavePlayer also writes
 * NameLevel into Continue.sav unless NoSaveLevel was called.
 */
using System;

[System.Serializable]
public class SavingMass : UnityEngine.MonoBehaviour
{
	public string NameFile;
	public SaveEvents[] _Events;
	public SaveActiveObject[] _ActiveObject;
	public SaveExistObjects[] _ExistObject;
	public SaveSounds[] _Sound;
	public SaveAnimators[] _Animator;
	[UnityEngine.HeaderAttribute("Player")]
	public string NameLevel;
	public UnityEngine.Transform Player;
	public UnityEngine.Transform PlayerHead;
	private int i;
	private bool skipContinueSave;

	public SavingMass()
	{
	}

	public virtual void Awake()
	{
		// Falls back to tagged objects when the inspector fields are empty; this has to happen
		// before LoadPlayer, which moves both.
		if (Player == null)
		{
			Player = UnityEngine.GameObject.FindWithTag("Player").gameObject.transform;
		}
		if (this.PlayerHead == null)
		{
			this.PlayerHead = UnityEngine.GameObject.FindWithTag("MainCamera").gameObject.transform;
		}
		// The player file is applied before the level file, and either step is skipped when its
		// file is absent.
		if (System.IO.File.Exists("Data/Save/Player.sav"))
		{
			LoadPlayer();
		}
		if (System.IO.File.Exists("Data/Save/" + NameFile + ".sav"))
		{
			Load();
		}
	}

	public virtual void Load()
	{
		System.Xml.XmlDocument MapDocument = new System.Xml.XmlDocument();
		MapDocument.Load("Data/Save/" + NameFile + ".sav");
		// Components load in the order _ExistObject, _Events, _Sound, _Animator, then
		// _ActiveObject. Where a replayed event changes an object's active state, the saved active
		// flag is applied last and wins.
		if (_ExistObject.Length > 0)
		{
			i = 0;
			while (i < _ExistObject.Length)
			{
				// Passing i ties this component to the element that Save wrote at the same index.
				_ExistObject[i].Load(MapDocument, i);
				i++;
			}
		}
		if (_Events.Length > 0)
		{
			i = 0;
			while (i < _Events.Length)
			{
				_Events[i].Load(MapDocument, i);
				i++;
			}
		}
		if (_Sound.Length > 0)
		{
			i = 0;
			while (i < _Sound.Length)
			{
				_Sound[i].Load(MapDocument, i);
				i++;
			}
		}
		if (_Animator.Length > 0)
		{
			i = 0;
			while (i < _Animator.Length)
			{
				_Animator[i].Load(MapDocument, i);
				i++;
			}
		}
		if (_ActiveObject.Length > 0)
		{
			i = 0;
			while (i < _ActiveObject.Length)
			{
				_ActiveObject[i].Load(MapDocument, i);
				i++;
			}
		}
	}

	public virtual void Save()
	{
		System.Xml.XmlDocument MapDocument = new System.Xml.XmlDocument();
		// The file is built from scratch each time, so anything not written here is dropped.
		// SaveEvents, SaveAnimators and SaveActiveObject look their elements up by name, so the
		// write order does not need to match Load's.
		System.Xml.XmlNode mapElement = MapDocument.CreateElement("World");
		MapDocument.AppendChild(mapElement);
		System.Xml.XmlNode nod = null;
		if (_ExistObject.Length > 0)
		{
			i = 0;
			while (i < _ExistObject.Length)
			{
				nod = MapDocument.CreateElement("ExistsObject" + i);
				nod = _ExistObject[i].Save(MapDocument, nod);
				mapElement.AppendChild(nod);
				i++;
			}
		}
		if (_ActiveObject.Length > 0)
		{
			i = 0;
			while (i < _ActiveObject.Length)
			{
				nod = MapDocument.CreateElement("ActiveObject" + i);
				_ActiveObject[i].Save(MapDocument, nod);
				mapElement.AppendChild(nod);
				i++;
			}
		}
		if (_Sound.Length > 0)
		{
			i = 0;
			while (i < _Sound.Length)
			{
				nod = MapDocument.CreateElement("Sound" + i);
				_Sound[i].Save(MapDocument, nod);
				mapElement.AppendChild(nod);
				i++;
			}
		}
		if (_Animator.Length > 0)
		{
			i = 0;
			while (i < _Animator.Length)
			{
				nod = MapDocument.CreateElement("Animator" + i);
				_Animator[i].Save(MapDocument, nod);
				mapElement.AppendChild(nod);
				i++;
			}
		}
		if (_Events.Length > 0)
		{
			i = 0;
			while (i < _Events.Length)
			{
				nod = MapDocument.CreateElement("Event" + i);
				_Events[i].Save(MapDocument, nod);
				mapElement.AppendChild(nod);
				i++;
			}
		}
		MapDocument.Save("Data/Save/" + NameFile + ".sav");
	}

	public virtual void OnExitLevel()
	{
		if (!System.IO.File.Exists("Data/Save/" + NameFile + ".sav"))
		{
			System.IO.StreamWriter sw = new System.IO.StreamWriter("Data/Save/" + NameFile + ".sav");
			sw.Close();
		}
		Save();
		// A zero position and view keep the last stored Transform while inventory, lighting and
		// Continue.sav are refreshed.
		SavePlayer(UnityEngine.Vector3.zero, UnityEngine.Vector2.zero);
	}

	public virtual void OnApplicationQuit()
	{
		OnExitLevel();
	}

	/// <summary>
	/// A zero NewPos and a zero NewRot keep the stored Transform node; any nonzero value replaces
	/// it, with all five values written.
	/// </summary>
	public virtual void SavePlayer(UnityEngine.Vector3 NewPos, UnityEngine.Vector2 NewRot)
	{
		bool playerFileExists = false;
		System.Xml.XmlDocument MapDocument = new System.Xml.XmlDocument();
		if (System.IO.File.Exists("Data/Save/Player.sav"))
		{
			playerFileExists = true;
		}
		System.Xml.XmlNode mapElement = null;
		System.Xml.XmlNode nod = null;
		System.Xml.XmlAttribute attr = null;
		// An existing file keeps any other children of Player. Inventary and Relight are removed
		// here and rebuilt below, and Transform is replaced only when new values are given.
		if (playerFileExists)
		{
			MapDocument.Load("Data/Save/Player.sav");
			if (NewPos != UnityEngine.Vector3.zero || NewRot != UnityEngine.Vector2.zero)
			{
				if (MapDocument.SelectNodes("/Player/Transform")[0] != null)
				{
					mapElement = MapDocument.SelectNodes("/Player")[0];
					mapElement.RemoveChild(MapDocument.SelectNodes("/Player/Transform")[0]);
				}
			}
			mapElement = MapDocument.SelectNodes("/Player")[0];
			mapElement.RemoveChild(MapDocument.SelectNodes("/Player/Inventary")[0]);
			mapElement.RemoveChild(MapDocument.SelectNodes("/Player/Relight")[0]);
		}
		// A new file gets an empty Player root. With zero values it then has no Transform, and
		// LoadPlayer leaves the player where the scene placed it.
		if (!playerFileExists)
		{
			mapElement = MapDocument.CreateElement("Player");
			MapDocument.AppendChild(mapElement);
		}
		if (NewPos != UnityEngine.Vector3.zero || NewRot != UnityEngine.Vector2.zero)
		{
			nod = MapDocument.CreateElement("Transform");
			// LoadPlayer reads all five values, so a zero position or view is written too.
				attr = MapDocument.CreateAttribute("PositionX");
				attr.Value = string.Empty + NewPos.x;
				nod.Attributes.Append(attr);
				attr = MapDocument.CreateAttribute("PositionY");
				attr.Value = string.Empty + NewPos.y;
				nod.Attributes.Append(attr);
				attr = MapDocument.CreateAttribute("PositionZ");
				attr.Value = string.Empty + NewPos.z;
				nod.Attributes.Append(attr);
				// NewRot.y goes to RotationY, which LoadPlayer applies to the head's pitch, and
				// NewRot.x goes to RotationX, the body's yaw: (90, 10) turns the body to 90 and
				// tilts the head to 10.
				attr = MapDocument.CreateAttribute("RotationY");
				attr.Value = string.Empty + NewRot.y;
				nod.Attributes.Append(attr);
				attr = MapDocument.CreateAttribute("RotationX");
				attr.Value = string.Empty + NewRot.x;
				nod.Attributes.Append(attr);
			mapElement.AppendChild(nod);
		}
		mapElement = MapDocument.SelectNodes("/Player")[0];
		nod = MapDocument.CreateElement("Inventary");
		// Inventory and lighting are serialized into fresh child elements by components on the
		// GameController object.
		UnityEngine.GameObject.FindWithTag("GameController").gameObject.GetComponent<GlobalInventary>().Save(MapDocument, nod);
		mapElement.AppendChild(nod);
		mapElement = MapDocument.SelectNodes("/Player")[0];
		nod = MapDocument.CreateElement("Relight");
		UnityEngine.GameObject.FindWithTag("GameController").gameObject.GetComponent<MainReLighting>().Save(MapDocument, nod);
		mapElement.AppendChild(nod);
		MapDocument.Save("Data/Save/Player.sav");
		// Continue.sav holds only the plain NameLevel text. It is replaced on every player save
		// until NoSaveLevel sets skipContinueSave on this object.
		if (!skipContinueSave)
		{
			if (System.IO.File.Exists("Data/Save/Continue.sav"))
			{
				System.IO.File.Delete("Data/Save/Continue.sav");
			}
			System.IO.StreamWriter str = new System.IO.StreamWriter("Data/Save/Continue.sav");
			str.Write(NameLevel);
			str.Close();
		}
	}

	public virtual void NoSaveLevel()
	{
		skipContinueSave = true;
	}

	public virtual void LoadPlayer()
	{
		System.Xml.XmlDocument MapDocument = new System.Xml.XmlDocument();
		MapDocument.Load("Data/Save/Player.sav");
		System.Xml.XmlNode POS = null;
		POS = MapDocument.SelectNodes("/Player/Transform")[0];
		// Without a Transform node the player keeps its scene position, but inventory and lighting
		// below are still loaded.
		if (MapDocument.SelectNodes("/Player/Transform")[0] != null)
		{
			Player.position = new UnityEngine.Vector3(float.Parse(POS.Attributes["PositionX"].Value), float.Parse(POS.Attributes["PositionY"].Value), float.Parse(POS.Attributes["PositionZ"].Value));
			UnityEngine.Vector3 playerAngles = Player.eulerAngles;
			playerAngles.y = float.Parse(POS.Attributes["RotationX"].Value);
			Player.eulerAngles = playerAngles;
			UnityEngine.Vector3 headAngles = this.PlayerHead.eulerAngles;
			headAngles.x = float.Parse(POS.Attributes["RotationY"].Value);
			this.PlayerHead.eulerAngles = headAngles;
		}
		UnityEngine.GameObject.FindWithTag("GameController").gameObject.GetComponent<GlobalInventary>().Load(MapDocument);
		UnityEngine.GameObject.FindWithTag("GameController").gameObject.GetComponent<MainReLighting>().Load(MapDocument);
	}
}
