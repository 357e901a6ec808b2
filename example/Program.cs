/*
 * Reads commands from standard input, one a line, and drives Host with them: Main resets it,
 * builds scene "0", then passes each line to Do, printing the message of any exception and going
 * on with the next line. Do splits the line on spaces and picks the command by its first word.
 * Join rebuilds object names of several words by dropping trailing arguments, and Named looks the
 * names up in Host.Objects. Click and Hit fake pointer and collision messages with SendMessage,
 * and Click steps frames between them.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: starts scene "0", then runs the commands read from standard input, one a line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Scenes.Launch();
		string line;
		while ((line = Console.ReadLine()) != null)
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "wait":
				// Seconds become 60 Hz frames, so "wait 1.5" runs 90 Steps; zero or a negative
				// number runs none.
				for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0; i--)
					Host.Step();
				break;
			case "click":
				Click(Named(Join(words, 1, 0), true), Vector3.zero);
				break;
			case "swipe":
				// The last two words are the drag in pixels and the words between them are the
				// name, so "swipe TouchGUI -100 0" drags 100 to the left.
				Click(Named(Join(words, 1, 2), true), new Vector3(Number(words[^2]), Number(words[^1]), 0));
				break;
			case "send":
				// The last word is the message, and the object may be inactive.
				Named(Join(words, 1, 1), false).SendMessage(words[^1]);
				break;
			case "hit":
				// Each name here is one word, and each side gets the other's messages.
				GameObject one = Named(words[1], true), other = Named(words[2], true);
				Hit(one, other);
				Hit(other, one);
				break;
			case "key":
				// The key is held for exactly one frame; Enum.Parse throws on an unknown key name,
				// and Main prints that error.
				Input.Held.Add(Enum.Parse<KeyCode>(words[1]));
				Host.Step();
				Input.Held.Clear();
				break;
			case "screen":
				Screen.width = (int)Number(words[1]);
				Screen.height = (int)Number(words[2]);
				break;
			case "show":
				GameObject shown = Named(Join(words, 1, 0), false);
				GUIText text = shown.GetComponent<GUIText>();
				Console.WriteLine(shown.name + ": active " + shown.activeInHierarchy + ", position " + shown.transform.localPosition + ", scale " + shown.transform.localScale + (text ? ", text \"" + text.text + "\"" : ""));
				break;
			default:
				throw new ArgumentException("unknown command: " + words[0]);
		}
	}

	//Presses the pointer on the object, drags it by travel, and lets go
	static void Click(GameObject target, Vector3 travel)
	{
		Vector3 start = Input.mousePosition;
		target.SendMessage("OnMouseDown");
		Host.Step();
		// With no travel, -1 skips the loop; otherwise there are 11 drags, at 0%, 10% … 100% of
		// travel.
		int steps = travel.x == 0 && travel.y == 0 ? -1 : 10;
		for (int step = 0; step <= steps; step++)
		{
			Input.mousePosition = start + travel * (step / 10f);
			target.SendMessage("OnMouseDrag");
			Host.Step();
		}
		target.SendMessage("OnMouseUp");
		// The pointer is put back so that the next command starts from the same place.
		Input.mousePosition = start;
	}

	static void Hit(GameObject target, GameObject other)
	{
		target.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
		Collider collider = other.GetComponent<Collider>();
		if (collider)
			target.SendMessage("OnTriggerEnter", collider);
	}

	static GameObject Named(string name, bool active)
	{
		// With active false, inactive objects match too; the first match in Host.Objects order
		// wins.
		return Host.Objects.FirstOrDefault(go => go.name == name && (go.activeInHierarchy || !active)) ?? throw new ArgumentException("no " + (active ? "active " : "") + "object named " + name);
	}

	static string Join(string[] words, int first, int after)
	{
		// after counts the trailing words to drop: for "swipe A B 5 0", first 1 and after 2 give
		// Take(2), so "A B".
		return string.Join(" ", words.Skip(first).Take(words.Length - first - after));
	}

	static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same way in any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
