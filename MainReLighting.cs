using UnityEngine;
using System.Xml;

/// <summary>
/// The level's light, on the GameController: each frame puts FogColor and density into the render
/// settings' fog and CameraDistanceView into the main camera's far clip plane. SavingMass keeps
/// them in Player.sav under "Relight".
/// </summary>
public class MainReLighting : MonoBehaviour
{
	// Unity's own defaults for fog and the camera's far plane.
	public Color FogColor = new Color(0.5f, 0.5f, 0.5f, 1);
	public float density = 0.01f;
	public float CameraDistanceView = 1000;

	public void Update()
	{
		RenderSettings.fogColor = FogColor;
		RenderSettings.fogDensity = density;
		if (Camera.main != null)
			Camera.main.farClipPlane = CameraDistanceView;
	}

	/// <summary>
	/// Written as attributes of userNode, in the current culture's number format as SavingMass
	/// writes the player's place.
	/// </summary>
	public XmlNode Save(XmlDocument MapDocument, XmlNode userNode)
	{
		XmlAttribute xmlAttr = null;
		xmlAttr = MapDocument.CreateAttribute("FogColorR");
		xmlAttr.Value = string.Empty + FogColor.r;
		userNode.Attributes.Append(xmlAttr);
		xmlAttr = MapDocument.CreateAttribute("FogColorG");
		xmlAttr.Value = string.Empty + FogColor.g;
		userNode.Attributes.Append(xmlAttr);
		xmlAttr = MapDocument.CreateAttribute("FogColorB");
		xmlAttr.Value = string.Empty + FogColor.b;
		userNode.Attributes.Append(xmlAttr);
		xmlAttr = MapDocument.CreateAttribute("FogColorA");
		xmlAttr.Value = string.Empty + FogColor.a;
		userNode.Attributes.Append(xmlAttr);
		xmlAttr = MapDocument.CreateAttribute("Density");
		xmlAttr.Value = string.Empty + density;
		userNode.Attributes.Append(xmlAttr);
		xmlAttr = MapDocument.CreateAttribute("CameraDistanceView");
		xmlAttr.Value = string.Empty + CameraDistanceView;
		userNode.Attributes.Append(xmlAttr);

		return userNode;
	}

	/// <summary>
	/// A file without a Relight node keeps the values as they are.
	/// </summary>
	public void Load(XmlDocument MapDocument)
	{
		XmlNode NodeGen = null;

		NodeGen = MapDocument.SelectNodes("/Player/Relight")[0];
		if (NodeGen == null)
			return;

		FogColor = new Color(float.Parse(NodeGen.Attributes["FogColorR"].Value), float.Parse(NodeGen.Attributes["FogColorG"].Value), float.Parse(NodeGen.Attributes["FogColorB"].Value), float.Parse(NodeGen.Attributes["FogColorA"].Value));
		density = float.Parse(NodeGen.Attributes["Density"].Value);
		CameraDistanceView = float.Parse(NodeGen.Attributes["CameraDistanceView"].Value);
	}
}
