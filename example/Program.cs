// The host: builds the scene as the Unity player would, runs frames, feeds pointer lines from
// standard input (press X Y, drag X Y, release X Y, wait S) and prints the hierarchy at the end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Passing title builds only the title scene; any other run builds the dungeon scene.
if (args.Length > 0 && args[0] == "title")
{
	GameObject title = new GameObject("TitleBlock");
	foreach (string name in new[] { "Wall", "Floor" })
	{
		GameObject block = new GameObject(name);
		block.AddComponent<MeshFilter>();
		block.AddComponent<MeshRenderer>();
		block.transform.parent = title.transform;
	}
	title.AddComponent<TitleBlock>();
}
else
{
	// Stage's first Update uses the Minimap without a null check, so it must exist before the
	// first frame.
	Obj.Load<Minimap>("Prefabs/UI/Minimap");
	// Each AddComponent runs Awake at once and fills the static a fields. Start waits for the
	// first frame, so Stage can use Player.a there even though Stage is made first.
	foreach (Type type in new[] { typeof(Stage), typeof(Player), typeof(Inventory), typeof(Equipment), typeof(ItemManager), typeof(PlayerController), typeof(Quickbar), typeof(Stock), typeof(FlowerpotBox) })
		new GameObject(type.Name).AddComponent(type);
}

const float frame = 1 / 30f;
// One frame runs before any input, so every Start has run before the first pointer event.
Host.Frame(frame);
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Lines without a number are skipped. A missing second number counts as 0.
	if (word.Length < 2) continue;
	float a = float.Parse(word[1], CultureInfo.InvariantCulture), b = word.Length > 2 ? float.Parse(word[2], CultureInfo.InvariantCulture) : 0;
	switch (word[0])
	{
	case "press": Pelvato.Control.Press(a, b); break;
	case "drag": Pelvato.Control.Drag(a, b); break;
	case "release": Pelvato.Control.Release(a, b); break;
	// Rounds up to whole frames: wait 0.05 runs two frames.
	case "wait": for (float t = 0; t < a; t += frame) Host.Frame(frame); break;
	}
}

foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
	Print(root, "");

static void Print(Transform t, string indent)
{
	Console.WriteLine(indent + t.gameObject.name + " " + t.position);
	Pelvato.Text text = t.GetComponent<Pelvato.Text>();
	if (text) Console.WriteLine(indent + "  text: " + text.text.Replace("\n", "\\n"));
	Renderer renderer = t.GetComponent<Renderer>();
	if (renderer && renderer.material.mainTexture is Texture2D tex)
	{
		Console.WriteLine(indent + "  texture: " + tex.name + " " + tex.width + "x" + tex.height);
		List<Color> colours = new List<Color>();
		// Texture y grows upward, so rows print from the top down.
		for (int y = tex.height - 1; y >= 0; y--)
		{
			string row = "";
			for (int x = 0; x < tex.width; x++)
			{
				Color c = tex.GetPixel(x, y);
				if (c.a > 0 && !colours.Contains(c)) colours.Add(c);
				// Each distinct visible colour takes the next letter in order of first appearance.
				// Clear pixels print as dots.
				row += c.a > 0 ? (char)('a' + colours.IndexOf(c)) : '.';
			}
			// Fully clear rows are left out.
			if (row.Trim('.') != "") Console.WriteLine(indent + "    " + row.Trim('.'));
		}
	}
	for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), indent + "  ");
}
