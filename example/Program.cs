// The start: runs the title sequence to the main menu, presses LoadMenu, then the menu's Career and careermode
// buttons, printing each scene that loads and the PlayerPrefs left behind.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Counts the UnityHost.Loads entries already printed, so each ShowLoads call prints only the
	/// scenes loaded since the call before it.
	/// </summary>
	static int loadsShown;

	public static void Main()
	{
		UnityHost.Reset(null);
		Scenes.Register();
		UnityHost.Load(Scenes.Title);
		ShowLoads();

		Intro intro = GameObject.Find("Intro").GetComponent<Intro>();
		// Twelve one-second steps of the title sequence; after each, it prints the first of the
		// three screens that Find still resolves and the first enabled Intro camera.
		for (int second = 1; second <= 12; second++)
		{
			UnityHost.Run(1f);
			Console.WriteLine("  {0,2} s: {1} shown, {2} on", second, Shown("screen1", "screen2", "screen3"), CameraOn(intro));
		}

		Console.WriteLine("Press LoadMenu");
		intro.LoadMenu();
		// One frame lets the loop carry out any scene load asked for during LoadMenu before
		// ShowLoads reads the list.
		UnityHost.Frame();
		ShowLoads();

		UnityHost.Run(1f);
		Console.WriteLine("Press Career");
		GameObject.Find("MainMenuController").GetComponent<MainMenuController>().Career();
		UnityHost.Run(1f);
		Console.WriteLine("  career panel shown: " + (GameObject.Find("career") != null));
		Console.WriteLine("Press careermode");
		GameObject.Find("CareerMode").GetComponent<CareerMode>().careermode();
		UnityHost.Frame();
		ShowLoads();

		PlayerPrefs.Save();
		Console.WriteLine("PlayerPrefs:");
		foreach (var pair in UnityHost.Prefs)
			Console.WriteLine("  {0} = {1}", pair.Key, pair.Value);
		foreach (string error in UnityHost.Errors)
			Console.WriteLine("Error: " + error);
	}

	static void ShowLoads()
	{
		for (; loadsShown < UnityHost.Loads.Count; loadsShown++)
			Console.WriteLine("Scene loaded: " + UnityHost.Loads[loadsShown]);
	}

	static string Shown(params string[] names)
	{
		foreach (string name in names)
			if (GameObject.Find(name) != null)
				return name;
		return "nothing";
	}

	/// <summary>
	/// Cameras are numbered from 1 in field order, and when several are enabled only the
	/// lowest-numbered one is reported.
	/// </summary>
	static string CameraOn(Intro intro)
	{
		Camera[] cameras = { intro.Camera1, intro.Camera2, intro.Camera3, intro.Camera4, intro.Camera5, intro.Camera6, intro.Camera7 };
		for (int i = 0; i < cameras.Length; i++)
			if (cameras[i].enabled)
				return "Camera" + (i + 1);
		return "no camera";
	}
}
