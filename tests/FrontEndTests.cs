// Front-end jobs: the title sequence, menus and career buttons, run through the frame loop.
using UnityEngine;
using Xunit;

public class FrontEndTests : GameTest
{
	// The start runs the title screens by elapsed time, and LoadMenu loads the main menu.
	[Fact]
	public void TitleSequenceReachesMainMenu()
	{
		Scenes.Register();
		UnityHost.Load(Scenes.Title);
		Intro intro = GameObject.Find("Intro").GetComponent<Intro>();
		UnityHost.Run(1f);
		Assert.NotNull(GameObject.Find("screen1"));
		Assert.True(intro.Camera1.enabled);
		UnityHost.Run(5f);
		Assert.NotNull(GameObject.Find("screen2"));
		Assert.Null(GameObject.Find("screen1"));
		Assert.True(intro.Camera2.enabled && !intro.Camera1.enabled);
		UnityHost.Run(5f);
		Assert.NotNull(GameObject.Find("screen3"));

		intro.LoadMenu();
		UnityHost.Frame();
		Assert.Equal(Scenes.MainMenu, UnityHost.SceneName);
		Assert.NotNull(GameObject.Find("MainMenuController").GetComponent<MainMenuController>());
	}

	// The rebel title goes to its own menu once 2.9 s have passed, and LoadLoch loads its track.
	[Fact]
	public void RebelTitleAndLochButton()
	{
		Intro intro = UnityHost.Fill(UnityHost.Make<Intro>("Intro"));
		intro.rebel = true;
		UnityHost.Run(2.8f);
		Assert.Empty(UnityHost.Loads);
		Assert.False(intro.musicoff.activeSelf);
		UnityHost.Run(0.2f);
		Assert.Equal("RebelMainMenu", UnityHost.SceneName);

		intro = UnityHost.Fill(UnityHost.Make<Intro>("Intro"));
		intro.LoadLoch();
		UnityHost.Frame();
		Assert.Equal("lochgelly", UnityHost.SceneName);
	}
}
