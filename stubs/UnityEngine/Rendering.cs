// Stand-in for the Unity engine's rendering, which can't be had here: nothing is drawn. Cameras,
// lights, renderers, materials, meshes, textures, sprites, particles and text meshes keep the
// values that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float farClipPlane = 1000;

		/// <summary>The enabled camera on the object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public sealed class Light : Behaviour
	{
		public float range = 10;
		public float intensity = 1;
	}

	public class Texture : Object { }

	public sealed class Sprite : Object { }

	public sealed class Mesh : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			foreach (KeyValuePair<string, Color> kv in source.colors) colors[kv.Key] = kv.Value;
			mainTexture = source.mainTexture;
			name = source.name;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string name, Color value) { colors[name] = value; }

		/// <summary>A colour not set reads as white for "_Color" and black for others, as a new standard material's.</summary>
		public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : name == "_Color" ? Color.white : Color.black; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] _materials = { new Material() };

		/// <summary>The renderer's own material (as the engine makes it its own on first use).</summary>
		public Material material { get { return _materials[0]; } set { _materials[0] = value; } }

		public Material sharedMaterial { get { return _materials[0]; } set { _materials[0] = value; } }

		public Material[] materials { get { return _materials; } set { _materials = value; } }

		internal override void CopyTo(Component clone)
		{
			Material[] copy = new Material[_materials.Length];
			for (int i = 0; i < copy.Length; i++) copy[i] = new Material(_materials[i]);
			((Renderer)clone)._materials = copy;
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
