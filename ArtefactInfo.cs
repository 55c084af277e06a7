/*
 * Serializable inspector data for one artefact: icon, name, model mesh, texture, rotation and
 * display scale, 100 by default.
 */
using System;
using UnityEngine;

[Serializable]
public class ArtefactInfo
{
	// variables
	public Sprite Icon;
	public string Name;
	public int Scale;
	[Header("Model")]
	public Texture _Texture;
	public Mesh _Mesh;
	public Vector3 _Rotation;


	// constructor
	public ArtefactInfo()
	{
		Scale = 100;
	}
}
