// The start program: the host's part of the engine. It builds level "01" (or the level named by the
// first argument), runs frames and takes the player's input, one command a line:
//   click NAME, type NAME TEXT, wait SECONDS, show
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "01");
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Boot(string level)
	{
		Level.Register();
		Engine.Boot(level);
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 3);
		GameObject target = (words[0] == "click" || words[0] == "type") && words.Length > 1 ? Find(words[1]) : null;
		if (words[0] == "show")
			Show();
		else if (words[0] == "wait" && words.Length == 2)
			Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if ((words[0] == "click" || words[0] == "type") && words.Length > 1 && target == null)
			Console.WriteLine("nothing is named " + words[1]);
		else if (words[0] == "click" && words.Length == 2)
		{
			UICamera.Click(target);
			Engine.Frame();
		}
		else if (words[0] == "type" && words.Length == 3 && target.GetComponent<UILabel>() != null)
		{
			target.GetComponent<UILabel>().text = words[2];
			Engine.Frame();
		}
		else if (words[0] != "")
			Console.WriteLine("commands: click NAME, type NAME TEXT, wait SECONDS, show");
	}

	public static GameObject Find(string name)
	{
		GameObject gameObject;
		return Names().TryGetValue(name, out gameObject) ? gameObject : null;
	}

	/// <summary>
	/// Each object of the level under its own name where that is unique, else behind as many of its
	/// parents' names as make it unique, such as Tier3/Build.
	/// </summary>
	static Dictionary<string, GameObject> Names()
	{
		Dictionary<string, GameObject> names = new Dictionary<string, GameObject>();
		List<GameObject> left = new List<GameObject>(Engine.mObjects);
		for (int depth = 1; left.Count > 0 && depth < 10; depth++)
			foreach (IGrouping<string, GameObject> same in left.GroupBy(g => PathOf(g.transform, depth)).ToList())
				if (same.Count() == 1)
				{
					names[same.Key] = same.First();
					left.Remove(same.First());
				}
		return names;
	}

	static string PathOf(Transform transform, int depth)
	{
		if (depth == 1 || transform.parent == null)
			return transform.gameObject.name;
		return PathOf(transform.parent, depth - 1) + "/" + transform.gameObject.name;
	}

	/// <summary>
	/// What the screen shows: labels, buttons, sliders, the artwork, the viewport and the music.
	/// </summary>
	static void Show()
	{
		foreach (KeyValuePair<string, GameObject> entry in Names().OrderBy(e => Engine.mObjects.IndexOf(e.Value)))
		{
			GameObject g = entry.Value;
			if (!g.activeInHierarchy)
				continue;
			if (g.GetComponent<UILabel>() != null)
				Console.WriteLine(entry.Key + ": " + g.GetComponent<UILabel>().text.Replace("\n", " | "));
			if (g.GetComponent<UIButton>() != null)
				Console.WriteLine(entry.Key + (g.GetComponent<UIButton>().isEnabled ? " [button]" : " [button, disabled]"));
			if (g.GetComponent<UISlider>() != null)
				Console.WriteLine(entry.Key + ": " + g.GetComponent<UISlider>().value.ToString("0.00", CultureInfo.InvariantCulture));
			if (g.GetComponent<UI2DSprite>() != null && g.GetComponent<UI2DSprite>().sprite2D != null)
				Console.WriteLine(entry.Key + ": " + g.GetComponent<UI2DSprite>().sprite2D.name);
			if (g.GetComponent<UIViewport>() != null)
				Console.WriteLine(entry.Key + ": " + g.GetComponent<Camera>().rect);
			if (g.GetComponent<AudioSource>() != null)
				Console.WriteLine(entry.Key + ": volume " + g.GetComponent<AudioSource>().volume.ToString(CultureInfo.InvariantCulture));
		}
	}
}
