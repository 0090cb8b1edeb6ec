// The start: does Unity's part. It loads the first scene, then reads a player's actions, one a
// line, from standard input, and prints the game's log.
//   load SCENE                   send OBJECT MESSAGE [ARG]      key KEY
//   trigger OBJECT OTHER [exit|stay]                            wait SECONDS
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.LoadScene(Scenes.First);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if ((words[0] == "send" || words[0] == "trigger") && GameObject.Find(words[1]) == null)
			{
				Console.WriteLine("no active object named " + words[1]);
				continue;
			}
			switch (words[0])
			{
				case "load":
					Host.LoadScene(line.Trim().Substring(5));
					break;
				case "send":
					if (words.Length > 3) GameObject.Find(words[1]).SendMessage(words[2], Argument(words[3]));
					else GameObject.Find(words[1]).SendMessage(words[2]);
					Host.Frame(1f / 60f);
					break;
				case "trigger":
					string message = words.Length > 3 ? (words[3] == "exit" ? "OnTriggerExit" : "OnTriggerStay") : "OnTriggerEnter";
					GameObject.Find(words[1]).SendMessage(message, GameObject.Find(words[2]).GetComponent<Collider>());
					Host.Frame(1f / 60f);
					break;
				case "key":
					Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					Host.Frame(1f / 60f);
					break;
				case "wait":
					// As in Unity's player loop, each frame of 1/60 s takes its 1/60 s of real time.
					Stopwatch clock = Stopwatch.StartNew();
					for (int i = 1; i <= Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i++)
					{
						Host.Frame(1f / 60f);
						long ahead = i * 1000 / 60 - clock.ElapsedMilliseconds;
						if (ahead > 0) Thread.Sleep((int)ahead);
					}
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}

	/// <summary>A whole number, a number, another object by name, or else the text itself.</summary>
	static object Argument(string word)
	{
		if (int.TryParse(word, out int whole)) return whole;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) return number;
		GameObject other = GameObject.Find(word);
		return other != null ? (object)other : word;
	}
}
