// The host's part of the start: builds the game's first two scenes in code, as the editor holds them, and registers
// them with the stand-in for Unity by name and build index.
using UnityEngine;

public static class Scenes
{
	public const string Title = "Intro";
	public const string MainMenu = "BangersUnlimited2MainMenu";

	public static void Register()
	{
		UnityHost.Scene(0, Title, BuildTitle);
		UnityHost.Scene(1, MainMenu, BuildMainMenu);
	}

	// The title sequence: an Intro with its three screens, seven cameras and the loading screen.
	static void BuildTitle()
	{
		Intro intro = UnityHost.Fill(UnityHost.Make<Intro>("Intro"));
		intro.loading.SetActive(false);
	}

	// The main menu: MainMenuController with its panels under the canvas, and CareerMode with its hidden extras.
	static void BuildMainMenu()
	{
		GameObject canvas = UnityHost.Create("Canvas");
		MainMenuController menu = UnityHost.Make<MainMenuController>("MainMenuController");
		menu.canvas = canvas;
		UnityHost.Fill(menu, canvas.transform);
		CareerMode career = UnityHost.Fill(UnityHost.Make<CareerMode>("CareerMode"));
		career.crazyrace.SetActive(false);
		career.f1test.SetActive(false);
	}
}
