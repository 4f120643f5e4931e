// The start: loads the menu scene on the engine stand-in, then reads one command a line and
// answers each. See README.md for the commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text commands. Each command finds a live component by type name and calls
/// or sets members through reflection, then steps frames so the effects run.
/// </summary>
public static class Program
{
	public static void Main()
	{
		bool quit = false;
		// A command that quits the application sets this flag, which ends the loop after that
		// command.
		Application.quitting += () => quit = true;
		GameSetup.Start("game.prefs");
		// Lets the freshly loaded scene run for 0.1 before the first command is read.
		Frames.Run(0.1f);
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			// Split allows at most four words, and the last keeps its spaces. "click Foo Bar 1 2"
			// gives ["click", "Foo", "Bar", "1 2"], and click then splits "1 2" into its
			// arguments.
			try { Run(line.Trim().Split(' ', 4)); }
			catch (Exception e) { Console.WriteLine("Error: " + ((e as TargetInvocationException)?.InnerException ?? e).Message); }
		}
		// Runs after the loop ends, whether by quit or end of input, so changed prefs are written
		// even if commands failed.
		PlayerPrefs.Save();
	}

	static void Run(string[] word)
	{
		switch (word[0])
		{
			case "click": Click(Live(word[1]), word[2], word.Length > 3 ? word[3].Split(' ') : new string[0]); Frames.Step(); break;
			// The named field must hold an InputField. Without a fourth word, its text becomes
			// empty.
			case "type": MonoBehaviour typed = Live(word[1]); ((InputField)typed.GetType().GetField(word[2]).GetValue(typed)).text = word.Length > 3 ? word[3] : ""; break;
			case "wait": Frames.Run(float.Parse(word[1])); break;
			case "win":
			// win ends the battle with 1 and lose with 2. The optional number defaults to 1.
			case "lose": UFE.EndBattle(word[0] == "win" ? 1 : 2, word.Length > 1 ? int.Parse(word[1]) : 1); Frames.Step(); break;
			case "open": GameSetup.Open(word[1]); Frames.Step(); break;
			case "gauge": UFE.config.player1Character.currentGaugePoints = float.Parse(word[1]); Frames.Run(0.1f); break;
			case "show": if (word.Length > 1) ShowChildren(word[1]); else Show(); break;
			default: Console.WriteLine("Commands: click, type, wait, win, lose, open, gauge, show"); break;
		}
	}

	// The live component of that type, an active one first.
	static MonoBehaviour Live(string type)
	{
		// Matches the short type name. OrderBy is stable, so among equally active components the
		// order from Frames.Live is kept.
		return Frames.Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Name == type)
			.OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault() ?? throw new Exception("no live " + type);
	}

	static void Click(MonoBehaviour target, string method, string[] arguments)
	{
		// Non-public methods are included, so private handlers such as playIdleAnimation can be
		// called. Parameters without a given word get null.
		MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? throw new Exception("no method " + method);
		m.Invoke(target, m.GetParameters().Select((p, i) => Argument(p.ParameterType, i < arguments.Length ? arguments[i] : null, target)).ToArray());
	}

	// A number, true/false or text, else a field or a child object of the component's root.
	static object Argument(Type type, string text, MonoBehaviour target)
	{
		// A missing word here makes Parse throw, and the error is printed by Main.
		if (type == typeof(int)) return int.Parse(text);
		if (type == typeof(float)) return float.Parse(text);
		if (type == typeof(bool)) return bool.Parse(text);
		if (type == typeof(string)) return text;
		// Otherwise the text names a field of the target, then an object with that name under the
		// target's own root.
		FieldInfo field = target.GetType().GetField(text);
		if (field != null) return field.GetValue(target);
		GameObject child = Frames.Live().FirstOrDefault(g => g.name == text && g.transform.root == target.transform.root) ?? throw new Exception("no " + text);
		// A GameObject parameter gets the object itself. Any other type gets the object's first
		// component of that type, or null if it has none.
		return type == typeof(GameObject) ? child : child.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
	}

	// The active objects under that open object, by their path below it.
	static void ShowChildren(string name)
	{
		GameObject shown = GameObject.Find(name) ?? throw new Exception("no open " + name);
		Console.WriteLine(name + ": " + string.Join(", ", Active(shown.transform, "")));
	}

	static IEnumerable<string> Active(Transform parent, string path)
	{
		// Descends only through active children, building paths such as "Buttons/NextBattle".
		return parent.Cast<Transform>().Where(c => c.gameObject.activeSelf).SelectMany(c => new[] { path + c.name }.Concat(Active(c, path + c.name + "/")));
	}

	static void Show()
	{
		// Screens are active root objects that carry at least one MonoBehaviour.
		Console.WriteLine("screens: " + string.Join(", ", Frames.Live().Where(g => g.transform.parent == null && g.activeSelf && g.GetComponents<MonoBehaviour>().Any()).Select(g => g.name)));
		foreach (Text t in Frames.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Text>()).Where(t => !string.IsNullOrEmpty(t.text)))
			Console.WriteLine(t.transform.root.name + "/" + t.name + ": " + t.text);
		foreach (Toggle t in Frames.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Toggle>()))
			Console.WriteLine(t.transform.root.name + "/" + t.name + ": " + (t.isOn ? "on" : "off"));
		Console.WriteLine("coins: " + GameConstants.getCoins());
		if (UFE.config.player1Character != null && UFE.config.player2Character != null)
			Console.WriteLine("fighters: " + UFE.config.player1Character.characterName + " vs " + UFE.config.player2Character.characterName + (UFE.isFighting ? " (fighting)" : ""));
		var playing = Frames.Live().SelectMany(g => g.GetComponents<AudioSource>()).Where(a => a.isPlaying).Select(a => a.name + " " + a.lastPlayed).ToList();
		if (UFE.music != null) playing.Add("music " + UFE.music);
		Console.WriteLine("playing: " + string.Join(", ", playing));
	}
}
