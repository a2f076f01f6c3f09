// The start: a console host that plays Unity's part. It reads commands from standard input, one a
// line (README), builds each level as its scene would and prints what the engine logs.
using System;
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.UI;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine("> " + line);
				Host.Run(line);
			}
		}
	}
}

public static class Host
{
	static Host()
	{
		Application.levelBuilder = BuildLevel;
	}

	/// <summary>
	/// Runs one command: pref, load, open, click, wait or show.
	/// </summary>
	public static void Run(string command)
	{
		string[] words = command.Trim().Split(' ');
		switch (words[0])
		{
			case "pref":
				int number;
				float real;
				if (int.TryParse(words[2], out number))
				{
					PlayerPrefs.SetInt(words[1], number);
				}
				else if (float.TryParse(words[2], out real))
				{
					PlayerPrefs.SetFloat(words[1], real);
				}
				else
				{
					PlayerPrefs.SetString(words[1], string.Join(" ", words, 2, words.Length - 2));
				}
				break;
			case "load":
				Application.LoadLevel(words[1]);
				break;
			case "open":
				GameManager gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
				UIView view = gameManager.DisplayManager.ShowView(Resources.Load<GameObject>("Prefabs/UI/" + words[1]), null);
				view.Init(gameManager);
				if (words.Length > 2)
				{
					((BoatPanel)view).SetIsland(words[2]);
				}
				break;
			case "click":
				List<UIEventListener> found = new List<UIEventListener>(UnityEngine.Object.FindObjectsOfType<UIEventListener>()).FindAll(l => l.gameObject.name == words[1]);
				int index = words.Length > 2 ? int.Parse(words[2]) - 1 : 0;
				if (index < found.Count && found[index].onClick != null)
				{
					found[index].onClick(found[index].gameObject);
				}
				else
				{
					Console.WriteLine("Nothing to click: " + words[1]);
				}
				break;
			case "wait":
				PlayerLoop.Run(float.Parse(words[1]));
				break;
			case "show":
				foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
				{
					if (label.enabled)
					{
						Console.WriteLine(PathOf(label.transform) + ": " + label.text + (label.color.Equals(Color.white) ? string.Empty : " " + label.color));
					}
				}
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// Builds the level as its scene would: a UI root unless one survived, the loading screen and,
	/// but in the main menu, the level's GameManager.
	/// </summary>
	public static void BuildLevel(string level)
	{
		if (UIRoot.list.Count == 0)
		{
			GameObject root = new GameObject("UI Root");
			root.AddComponent<UIRoot>();
			root.AddComponent<DontDestroyObject>();
		}
		GameObject loadingScreen = new GameObject("LoadingScreen");
		loadingScreen.tag = "LoadingScreen";
		loadingScreen.AddComponent<UIPanel>().enabled = false;
		if (level != "MainMenuScene")
		{
			UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameManager"));
		}
		Debug.Log("Level " + level + " loaded");
	}

	private static string PathOf(Transform transform)
	{
		return transform.parent == null ? transform.gameObject.name : PathOf(transform.parent) + "/" + transform.gameObject.name;
	}
}
