/*
 * Keeps collected artefacts gone across sessions by recording them in an XML save file under
 * Data/Save. Start creates that file with an empty Artefacts root when it is missing. It then
 * destroys this object if an element named NameArtefact already has Exists set to "1", and applies
 * the texture either way. Take appends such an element, saves the file, spawns the NewArtefact
 * interface prefab and removes the object.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System;

[Serializable]
public class ObjectArtefact : MonoBehaviour
{
  public string NameArtefact;
  public Texture _Texture;
  
  public virtual void Start()
  {
    if (!File.Exists("Data/Save/Artefacts.sav"))
    {
      StreamWriter writer = new StreamWriter("Data/Save/Artefacts.sav");
      writer.Write("<Artefacts></Artefacts>");
      writer.Close();
    }
    if (File.Exists("Data/Save/Artefacts.sav"))
    {
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load("Data/Save/Artefacts.sav");
      // NameArtefact serves as both the XPath step and the element name, so it must be a valid XML
      // name; Destroy is deferred, so the texture line below still runs.
      if (doc.SelectNodes("/Artefacts/" + this.NameArtefact)[0] != null && doc.SelectNodes("/Artefacts/" + this.NameArtefact)[0].Attributes["Exists"].Value == "1")
      {
        UnityEngine.Object.Destroy(this.gameObject);
      }
    }
    this.GetComponent<MeshRenderer>().material.mainTexture = this._Texture;
  }
  
  public virtual void Take()
  {
    XmlDocument doc = new XmlDocument();
    XmlNode root = null;
    XmlAttribute att = null;
    XmlNode node = null;
    doc.XmlResolver = null;
    doc.Load("Data/Save/Artefacts.sav");
    root = doc.SelectSingleNode("Artefacts");
    node = doc.CreateElement(this.NameArtefact);
    att = doc.CreateAttribute("Exists");
    att.Value = "1";
    node.Attributes.Append(att);
    root.AppendChild(node);
    doc.AppendChild(root);
    doc.Save("Data/Save/Artefacts.sav");
    UnityEngine.Object.Instantiate(Resources.Load("Interface/NewArtefact"));
    UnityEngine.Object.Destroy(this.gameObject);
  }
  
  public virtual void Main()
  {
  }
}
