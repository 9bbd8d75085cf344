// Stand-in for the Unity engine: textures, meshes, renderers, text and sound assets, and Resources.
using System;
using System.IO;
using LitJson;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		internal Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void Apply() { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh { vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) } };
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		/// <summary>
		/// Only logs the clip's name here, where Unity plays the sound.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("play " + clip.name); }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			// A missing folder throws here, where Unity returns null.
			foreach (string file in Directory.GetFiles(dir, name + ".*"))
				switch (Path.GetExtension(file))
				{
				case ".csv":
				case ".txt":
					return new TextAsset { name = name, text = File.ReadAllText(file) };
				case ".png":
					byte[] b = File.ReadAllBytes(file);
					// Only the size comes from the PNG header and every pixel stays clear, unlike
					// Unity, which loads the image.
					return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) { name = name };
				case ".wav":
					return new AudioClip { name = name };
				case ".json":
					GameObject prefab = new GameObject(name) { prefab = JsonMapper.ToObject(File.ReadAllText(file)) };
					GameObject.live.Remove(prefab);
					return prefab;
				}
			return null;
		}
	}
}
