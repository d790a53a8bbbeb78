using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads MainMenu and does the player's part through typed commands, one a line:
/// click, press, release and show NAME (a name or a path from it, as Motorcycle/button/buy),
/// wait SECONDS, show, quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Command(line);
	}

	public static void Start()
	{
		if (Host.scenes.Count == 0) Scenes.Register();
		Host.Restart("MainMenu");
		Host.Frame();
	}

	public static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string verb = words[0], name = words.Length == 2 ? words[1] : null;
		GameObject target = name == null ? null : Find(name);
		float seconds;
		if (verb == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Run(seconds);
		else if (verb == "show" && words.Length == 1) Show();
		else if (name == null || !new[] { "click", "press", "release", "show" }.Contains(verb)) Console.WriteLine("Unknown command: " + line);
		else if (!target) Console.WriteLine("Nothing named " + name);
		else if (verb == "show") Show(target);
		else
		{
			// A tap is a press, a release, then a click, in one frame.
			if (verb != "release") target.SendMessage("OnPress", true);
			if (verb != "press") target.SendMessage("OnPress", false);
			if (verb == "click") target.SendMessage("OnClick", null);
			Host.Frame();
		}
	}

	/// <summary>An active object by name, or a path from it such as Motorcycle/button/buy.</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject root = GameObject.Find(parts[0]);
		Transform child = root && parts.Length == 2 ? root.transform.FindChild(parts[1]) : null;
		return parts.Length == 1 ? root : child ? child.gameObject : null;
	}

	static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>The scene, each active label with its text and each tween that stands played forward.</summary>
	static void Show()
	{
		Console.WriteLine("Scene: " + Host.scene);
		foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy))
		{
			foreach (UILabel label in go.GetComponents<UILabel>()) Console.WriteLine(Path(go) + ": " + label.text);
			foreach (UITweener tween in go.GetComponents<UITweener>())
				if (tween.direction == AnimationOrTween.Direction.Forward && tween.tweenFactor > 0) Console.WriteLine(Path(go) + ": " + tween.GetType().Name + " in");
		}
	}

	/// <summary>The object's position, whether active, and its components' public fields.</summary>
	static void Show(GameObject go)
	{
		Console.WriteLine(Path(go) + " at " + go.transform.position + (go.activeInHierarchy ? ", active" : ", inactive"));
		foreach (Component c in go.GetComponents<Component>())
			Console.WriteLine("  " + c.GetType().Name + string.Concat(c.GetType().GetFields().Select(f => " " + f.Name + "=" + f.GetValue(c))));
	}
}
