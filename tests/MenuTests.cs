// Front-end jobs: the menus, loaders, career buttons, option toggles and livery, run through the frame loop.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// The main menu opens with its buttons and the canvas hidden for half a second; Career shows its panel,
	// writes wf=0 and hides the canvas again; the level, link, wf, 3-in-a-row and rebel10 buttons write and load.
	[Fact]
	public void MainMenuPanelsAndButtons()
	{
		MainMenuController menu = OpenMainMenu();
		Assert.False(menu.canvas.activeSelf);
		UnityHost.Run(0.5f);
		Assert.True(menu.canvas.activeSelf && menu.mainmenubuttons.activeSelf && !menu.career.activeSelf);
		PlayerPrefs.SetInt("wf", 1);
		menu.Career();
		UnityHost.Frame();
		Assert.True(menu.career.activeSelf && !menu.mainmenubuttons.activeSelf && !menu.canvas.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("wf"));
		UnityHost.Run(0.5f);
		Assert.True(menu.canvas.activeSelf);

		menu.level3();
		menu.loadtwitter();
		menu.loadsheffieldwf();
		Assert.Equal("sheffield", Loaded());
		Assert.Equal(new[] { "https://twitter.com/Fennetec2016/" }, UnityHost.Urls);
		Assert.Equal(1, PlayerPrefs.GetInt("wf"));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));

		PlayerPrefs.SetInt("streakKey", 4);
		OpenMainMenu().load3inarow();
		Assert.Contains(Loaded(), new[] { "26", "27", "28" });
		Assert.Equal(3, PlayerPrefs.GetInt("wf"));
		Assert.Equal(0, PlayerPrefs.GetInt("streakKey", -1));

		SeriesUnderway();
		OpenMainMenu().rebel10();
		Assert.Equal("RebelTarmacNew", Loaded());
		AssertSeriesReset();
	}

	// Next shows pages 2-4 one a press; step 5 shows back, hides next and writes instructions=2, which stops the
	// blinking prompt and hides the instructions text; a press past step 5 wraps back to page 1.
	[Fact]
	public void InstructionPagesWrapAndMarkRead()
	{
		MainMenuController menu = OpenMainMenu();
		menu.Instructions();
		UnityHost.Run(1.1f);
		GameObject[] pages = { menu.instructions1, menu.instructions2, menu.instructions3, menu.instructions4 };
		Assert.True(menu.flashobj.activeSelf && menu.instructions.activeSelf && menu.next1.activeSelf);
		for (int i = 1; i < 4; i++)
		{
			menu.InstructionNext();
			UnityHost.Frame();
			Assert.True(pages[i].activeSelf && !pages[i - 1].activeSelf && menu.next1.activeSelf);
		}
		menu.InstructionNext();
		UnityHost.Frame();
		Assert.True(menu.back1.activeSelf && !menu.next1.activeSelf && !menu.instructions4.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("instructions"));
		UnityHost.Frame();
		float flash = menu.flash;
		UnityHost.Run(1f);
		Assert.Equal(flash, menu.flash);
		Assert.False(menu.instructionstext.activeSelf);

		menu.InstructionNext();
		UnityHost.Frames(2);
		Assert.True(menu.instructions1.activeSelf && menu.next1.activeSelf && !menu.back1.activeSelf);
	}

	// The quick-race menu starts on its home screen; Options shows the control and camera buttons, which write
	// "controls" and "camera"; QuickRace shows the tracks and a track loads its scene; the chase camera shows only
	// when European >= 1 was saved before the menu started.
	[Fact]
	public void QuickRaceAndOptionsMenu()
	{
		MainMenuNew menu = Build<MainMenuNew>();
		UnityHost.Frame();
		Assert.True(menu.mainmenuscreen.activeSelf && !menu.quickrace.activeSelf && !menu.optionsscreen.activeSelf);
		menu.Options();
		menu.mobile();
		menu.FollowCam1();
		UnityHost.Frame();
		Assert.True(menu.optionsscreen.activeSelf && menu.changecamerafollow.activeSelf && !menu.changecamerachase.activeSelf);
		Assert.Equal(2f, PlayerPrefs.GetFloat("controls"));
		Assert.Equal(2f, PlayerPrefs.GetFloat("camera"));
		menu.MainMenu();
		menu.QuickRace();
		Assert.True(menu.quickrace.activeSelf && menu.ljraceway.activeSelf && !menu.optionsscreen.activeSelf);
		menu.cov1();
		Assert.Equal("cov2", Loaded());

		PlayerPrefs.SetInt("European", 1);
		menu = Build<MainMenuNew>();
		UnityHost.Frame();
		menu.Options();
		menu.ChaseView1();
		Assert.True(menu.changecamerachase.activeSelf);
		Assert.Equal(3f, PlayerPrefs.GetFloat("camera"));
	}

	// The rebel menu switches its two panels; loadnorthampton writes wf=0 and loads its track; rebel10 resets
	// the series and loads build index 30-32.
	[Fact]
	public void RebelMenu()
	{
		MainMenuRebel menu = Build<MainMenuRebel>();
		UnityHost.Frame();
		Assert.True(menu.mainmenu.activeSelf && !menu.options.activeSelf);
		menu.optionsbt();
		Assert.True(!menu.mainmenu.activeSelf && menu.options.activeSelf);
		SeriesUnderway();
		menu.loadnorthampton();
		Assert.Equal("RebelNorthampton", Loaded());
		Assert.Equal(0, PlayerPrefs.GetInt("wf", -1));

		Build<MainMenuRebel>().rebel10();
		Assert.Contains(Loaded(), new[] { "30", "31", "32" });
		AssertSeriesReset();
	}

	// The plain loaders load their scenes; both restarts reload the scene they are in; exit quits;
	// deleteprogress deletes every pref and mainmenu writes wf=0 as it loads.
	[Fact]
	public void PlainLoaders()
	{
		UnityHost.Scene(7, "Stoke", () =>
		{
			UnityHost.Make<MainMenu>("MainMenu");
			UnityHost.Make<restart>("restart");
		});
		UnityHost.Load("Stoke");
		Find<MainMenu>().BangerFig8();
		Assert.Equal("Wimbo8Banger", Loaded());
		UnityHost.Load("Stoke");
		Find<MainMenu>().restart();
		UnityHost.Frame();
		Find<restart>().Restart();
		UnityHost.Frame();
		Assert.Equal(new[] { "Stoke", "Wimbo8Banger", "Stoke", "Stoke", "Stoke" }, UnityHost.Loads);

		PlayerPrefs.SetInt("level", 4);
		MainMenu menu = Find<MainMenu>();
		menu.exit();
		Assert.True(UnityHost.Quit);
		menu.deleteprogress();
		menu.mainmenu();
		Assert.Equal("mainmenu", Loaded());
		Assert.Equal(new[] { "wf" }, UnityHost.Prefs.Select(p => p.Key));
		Assert.Equal(0, PlayerPrefs.GetInt("wf", -1));

		UnityHost.Make<LoadAlternativeLevels>("alt").challenge();
		Assert.Equal("cov", Loaded());
		UnityHost.Make<MainMenuButton>("back").Restart();
		Assert.Equal("MainMenu", Loaded());
		UnityHost.Make<MainMenuButtonHover>("back").Restart();
		Assert.Equal("MainMenuHover", Loaded());
	}

	// A touch that ends on a track's texture shows the loading screen and loads that track, one that only begins
	// there does nothing; the hover and MR menus run at timeScale 1; mainmenuMR deletes Goal1/Goal2 on Awake and a
	// touch ending on "Exit" quits.
	[Fact]
	public void TouchMenus()
	{
		mainmenuBanger banger = TouchMenu<mainmenuBanger>();
		Tap("track2", TouchPhase.Began);
		Assert.False(banger.loading.activeSelf);
		Assert.Empty(UnityHost.Loads);
		Tap("track2", TouchPhase.Ended);
		Assert.True(banger.loading.activeSelf);
		Assert.Equal(new[] { "dirtoval" }, UnityHost.Loads);

		Time.timeScale = 0f;
		mainmenuHover hover = TouchMenu<mainmenuHover>();
		Tap("track9", TouchPhase.Ended);
		Assert.True(hover.loading.activeSelf);
		Assert.Equal("hovercraft8", UnityHost.SceneName);
		Assert.Equal(1f, Time.timeScale);

		PlayerPrefs.SetInt("Goal1", 2);
		PlayerPrefs.SetInt("Goal2", 3);
		TouchMenu<mainmenuMR>();
		Tap("Exit", TouchPhase.Ended);
		Assert.True(UnityHost.Quit);
		Assert.Empty(UnityHost.Prefs);
		Tap("bonusgame", TouchPhase.Ended);
		Assert.Equal("cartennis", UnityHost.SceneName);
	}

	// Back to the menu turns the sound off and hides the advert, canvas and fake GUI on Awake; a second later
	// the sound comes back and "MainMenuBangerNEW" loads. mainmenupressed.MainMenu shows its menu object.
	[Fact]
	public void BackToMenu()
	{
		AudioListener.volume = 1f;
		MainMenuButtonBanger back = Build<MainMenuButtonBanger>();
		UnityHost.Run(0.9f);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(!back.advert.activeSelf && !back.canvas.activeSelf && !back.fakegui.activeSelf);
		Assert.Empty(UnityHost.Loads);
		UnityHost.Run(0.2f);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(new[] { "MainMenuBangerNEW" }, UnityHost.Loads);

		mainmenupressed pressed = Build<mainmenupressed>();
		pressed.MainMenuObj.SetActive(false);
		pressed.MainMenu();
		Assert.True(pressed.MainMenuObj.activeSelf);
	}

	// The main menu's Career button loads the rung saved under "level" (3 -> bluetoprace) and shows the crazy
	// race and F1 test once National >= 1; CareerModeNew does the same (8 -> fig8world).
	[Fact]
	public void ContinueCareer()
	{
		PlayerPrefs.SetInt("level", 3);
		OpenMainMenu();
		CareerMode career = Find<CareerMode>();
		Assert.False(career.crazyrace.activeSelf || career.f1test.activeSelf);
		PlayerPrefs.SetInt("National", 1);
		UnityHost.Frame();
		Assert.True(career.crazyrace.activeSelf && career.f1test.activeSelf);
		career.careermode();
		Assert.Equal("bluetoprace", Loaded());

		PlayerPrefs.SetInt("level", 8);
		CareerModeNew next = UnityHost.Make<CareerModeNew>("CareerModeNew");
		UnityHost.Frame();
		next.careermode();
		Assert.Equal("fig8world", Loaded());
	}

	// The reset button and the completion scene's Start both put the career back to level 1 and save it.
	[Fact]
	public void ResetCareerToLevelOne()
	{
		PlayerPrefs.SetInt("level", 6);
		ResetCareer reset = UnityHost.Make<ResetCareer>("ResetCareer");
		UnityHost.Frame();
		reset.Reset();
		Assert.Equal(1, Saved("level"));
		PlayerPrefs.SetInt("level", 6);
		PlayerPrefs.Save();
		UnityHost.Make<ResetCareerCompletion>("ResetCareerCompletion");
		UnityHost.Frame();
		Assert.Equal(1, Saved("level"));
	}

	// The detail toggle starts on 1 with no saved value, each press cycles "detail" 2 -> 1 and swaps its
	// images, and the race's TrackDetailOnOff shows Low or High from it.
	[Fact]
	public void DetailToggle()
	{
		TrackDetail detail = Build<TrackDetail>();
		UnityHost.Frame();
		Assert.True(detail.imageon.activeSelf && !detail.imageoff.activeSelf);
		detail.addon();
		Assert.Equal(2f, PlayerPrefs.GetFloat("detail"));
		Assert.True(!detail.imageon.activeSelf && detail.imageoff.activeSelf);
		TrackDetailOnOff race = Build<TrackDetailOnOff>();
		UnityHost.Frame();
		Assert.True(race.Low.activeSelf && !race.High.activeSelf);
		detail.addon();
		Assert.Equal(1f, PlayerPrefs.GetFloat("detail"));
		Assert.True(detail.imageon.activeSelf && !detail.imageoff.activeSelf);
	}

	// Damage starts on (1) and each press cycles "damage" 2 -> 1; the bleeper starts off (2) and squeal on (1),
	// a press cycles each; the how-often buttons save 30, 15 and 2.
	[Fact]
	public void DamageAndBleeperToggles()
	{
		TrackdamageOnOff damage = Build<TrackdamageOnOff>();
		PositionBleeper bleeper = Build<PositionBleeper>();
		UnityHost.Frame();
		Assert.True(damage.imageon.activeSelf && !damage.imageoff.activeSelf);
		Assert.True(bleeper.imageoff.activeSelf && !bleeper.imageon.activeSelf);
		Assert.True(bleeper.squealimageon.activeSelf && !bleeper.squealimageoff.activeSelf);
		damage.addon();
		Assert.Equal(2f, PlayerPrefs.GetFloat("damage"));
		Assert.True(!damage.imageon.activeSelf && damage.imageoff.activeSelf);
		damage.addon();
		Assert.Equal(1f, PlayerPrefs.GetFloat("damage"));
		Assert.True(damage.imageon.activeSelf && !damage.imageoff.activeSelf);
		bleeper.addon();
		bleeper.squeal();
		Assert.Equal(1f, PlayerPrefs.GetFloat("bleeper"));
		Assert.Equal(2f, PlayerPrefs.GetFloat("squeal"));
		Assert.True(bleeper.imageon.activeSelf && !bleeper.imageoff.activeSelf);
		Assert.True(!bleeper.squealimageon.activeSelf && bleeper.squealimageoff.activeSelf);

		bleeper.low();
		Assert.Equal(30, Saved("howoften"));
		bleeper.medium();
		Assert.Equal(15, Saved("howoften"));
		bleeper.high();
		Assert.Equal(2, Saved("howoften"));
	}

	// The livery picker puts the saved livery on the car's seven renderers and saves each choice; in the race
	// YourLivery and playersSkin put materials[livery % count] on their renderers.
	[Fact]
	public void LiveryChosenAndWorn()
	{
		Material[] materials = Materials(15);
		PlayerPrefs.SetInt("livery", 5);
		RebelSelection pick = Car<RebelSelection>();
		pick.materials = materials;
		UnityHost.Frame();
		AssertWears(materials[5], Renderers(pick));
		pick.rightlivery();
		UnityHost.Frame();
		AssertWears(materials[6], Renderers(pick));
		Assert.Equal(6, PlayerPrefs.GetInt("livery"));

		UnityHost.Load("race");
		YourLivery your = Car<YourLivery>();
		your.materials = Materials(4);
		your.granada = true;
		playersSkin skin = Car<playersSkin>();
		skin.materials = your.materials;
		UnityHost.Frame();
		AssertWears(your.materials[2], your.GetComponent<Renderer>());
		AssertWears(your.materials[2], skin.GetComponent<Renderer>(), skin.rendarch, skin.rendbarg, skin.rendchas,
			skin.rendinstockbars, skin.rendstockchas, skin.rendinside);
	}

	// Right from livery 14 wraps to 0 and left from 0 wraps to 14, shown and saved.
	[Fact]
	public void LiveryWrapsAtBothEnds()
	{
		Material[] materials = Materials(15);
		PlayerPrefs.SetInt("livery", 14);
		RebelSelection pick = Car<RebelSelection>();
		pick.materials = materials;
		UnityHost.Frame();
		pick.rightlivery();
		UnityHost.Frames(2);
		AssertWears(materials[0], Renderers(pick));
		Assert.Equal(0, PlayerPrefs.GetInt("livery", -1));
		pick.leftlivery();
		UnityHost.Frame();
		AssertWears(materials[14], Renderers(pick));
		Assert.Equal(14, PlayerPrefs.GetInt("livery"));
	}

	// The main menu scene as the example builds it, a frame after it loads.
	static MainMenuController OpenMainMenu()
	{
		Scenes.Register();
		UnityHost.Load(Scenes.MainMenu);
		UnityHost.Frame();
		return Find<MainMenuController>();
	}

	static T Find<T>()
	{
		return GameObject.Find(typeof(T).Name).GetComponent<T>();
	}

	static T Build<T>() where T : Component
	{
		return UnityHost.Fill(UnityHost.Make<T>(typeof(T).Name));
	}

	// Runs the frame in which a button was pressed and gives back the scene it loaded.
	static string Loaded()
	{
		UnityHost.Frame();
		return UnityHost.Loads[UnityHost.Loads.Count - 1];
	}

	static void SeriesUnderway()
	{
		PlayerPrefs.SetInt("complete", 1);
		PlayerPrefs.SetInt("wf", 2);
		PlayerPrefs.SetFloat("positionKey", 12f);
		PlayerPrefs.SetInt("rebelraces", 4);
	}

	static void AssertSeriesReset()
	{
		Assert.Equal(0, PlayerPrefs.GetInt("complete", -1));
		Assert.Equal(5, PlayerPrefs.GetInt("wf"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("positionKey", -1f));
		Assert.Equal(0, PlayerPrefs.GetInt("rebelraces", -1));
	}

	// Reads a pref back from the saved file, as the game's next run would.
	int Saved(string key)
	{
		PlayerPrefs.path = prefsPath;
		return PlayerPrefs.GetInt(key);
	}

	// A touch menu as the editor holds it: a GUITexture for each of its fields, "Exit", and the loading screen hidden.
	static T TouchMenu<T>() where T : Component
	{
		T menu = Build<T>();
		UnityHost.Make<GUITexture>("Exit");
		GameObject.Find("loading").SetActive(false);
		return menu;
	}

	// One touch in the given phase on the named texture, then a frame.
	static void Tap(string texture, TouchPhase phase)
	{
		GameObject.Find(texture).GetComponent<GUITexture>().screenRect = new Rect(100f, 100f, 50f, 50f);
		Input.touchList = new[] { new Touch(120f, 130f, phase) };
		UnityHost.Frame();
	}

	static T Car<T>() where T : Component
	{
		GameObject car = UnityHost.Create(typeof(T).Name);
		UnityHost.Add<Renderer>(car);
		return UnityHost.Fill(UnityHost.Add<T>(car));
	}

	static Material[] Materials(int count)
	{
		Material[] materials = new Material[count];
		for (int i = 0; i < count; i++)
			materials[i] = new Material("livery" + i);
		return materials;
	}

	static Renderer[] Renderers(RebelSelection pick)
	{
		return new[] { pick.GetComponent<Renderer>(), pick.rendarch, pick.rendbarg, pick.rendchas, pick.rendinstockbars, pick.rendstockchas, pick.rendinside };
	}

	static void AssertWears(Material material, params Renderer[] renderers)
	{
		foreach (Renderer renderer in renderers)
			Assert.Same(material, renderer.material);
	}
}
