// Front-end jobs: the pause menu, titles, trophy cabinets, statistics, the career ladder and the menu helpers,
// each run from its start through the frame loop.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : GameTest
{
	// Pause stops time and sound and shows the pause panels, a second Pause resumes; Restart counts the restart
	// and reloads the race; MainMenubt resets the series keys and loads the menu.
	[Fact]
	public void PauseMenuPausesRestartsAndLeaves()
	{
		PlayerPrefs.SetInt("wf", 2);
		UnityHost.Scene(5, "race", () => Parts(UnityHost.Make<PauseMenu>("PauseMenu")));
		UnityHost.Load("race");
		PauseMenu menu = Find<PauseMenu>("PauseMenu");
		UnityHost.Frame();
		menu.Pause();
		UnityHost.Frame();
		Assert.True(menu.Paused);
		Assert.Equal(0f, Time.scale);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("1110", Shown(menu.continuegui, menu.MainMenu, menu.restart, menu.nextrace));
		menu.Pause();
		Assert.Equal(1f, Time.scale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("0000", Shown(menu.continuegui, menu.MainMenu, menu.restart, menu.nextrace));

		menu.Pause();
		menu.Restart();
		UnityHost.Frame();
		Assert.Equal(new[] { "race", "race" }, UnityHost.Loads);
		Assert.Equal(1f, Time.scale);
		Find<PauseMenu>("PauseMenu").MainMenubt();
		UnityHost.Frame();
		Assert.Equal("BangersUnlimited2MainMenu", UnityHost.SceneName);
		Assert.Equal(160f, PlayerPrefs.GetFloat("positionKey"));
		Assert.Equal(0, PlayerPrefs.GetInt("wf"));
		Restart();
		Assert.Equal(1, PlayerPrefs.GetInt("restart"));
	}

	// In the rebel series (wf 5) the pause menu offers the next race instead of a restart, and leaves for the
	// rebel menu.
	[Fact]
	public void PauseMenuInRebelSeriesOffersNextRace()
	{
		PlayerPrefs.SetInt("wf", 5);
		PauseMenu menu = Parts(UnityHost.Make<PauseMenu>("PauseMenu"));
		menu.rebel = true;
		menu.bangers = false;
		UnityHost.Frame();
		menu.Pause();
		Assert.Equal("1101", Shown(menu.continuegui, menu.MainMenu, menu.restart, menu.nextrace));
		menu.Pause();
		Assert.False(menu.nextrace.activeSelf);
		menu.MainMenubt();
		UnityHost.Frame();
		Assert.Equal("RebelMainMenu", UnityHost.SceneName);
	}

	// Titles and TitlesNew show the saved title counts, each under its own name.
	[Fact]
	public void TitlesShowSavedCounts()
	{
		string[] keys = { "European", "British", "Uk", "Fig8", "World", "National" };
		for (int i = 0; i < keys.Length; i++)
			PlayerPrefs.SetInt(keys[i], i + 1);
		Titles a = UnityHost.Fill(UnityHost.Make<Titles>("Titles"));
		TitlesNew b = UnityHost.Fill(UnityHost.Make<TitlesNew>("TitlesNew"));
		UnityHost.Frame();
		Assert.Equal(new[] { "Europeans  1", "British  2", "UK Opens  3", "Fig 8 Worlds  4", "World Championships  5", "National's  6" },
			Texts(a.European, a.British, a.UK, a.Fig8, a.Worlds, a.National));
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Texts(b.European, b.British, b.UK, b.Fig8, b.Worlds, b.National));
	}

	// AddsUp turns a rebel track grade past 6 into a cup and restarts the grade, shows a cup from grade 6 and the
	// cabinet of a counted track; rebels10 waits for all three tracks.
	[Fact]
	public void AddsUpCountsRebelCups()
	{
		PlayerPrefs.SetInt("ManchesterBanger", 7);
		PlayerPrefs.SetInt("BuxtonBanger", 6);
		PlayerPrefs.SetInt("SkegBangerc", 1);
		AddsUp cabinet = Parts(UnityHost.Make<AddsUp>("AddsUp"));
		UnityHost.Frames(2);
		Assert.Equal("1110110", Shown(cabinet.mancup, cabinet.mancupwf, cabinet.buxcup, cabinet.buxcupwf,
			cabinet.skegcup, cabinet.skegcupwf, cabinet.rebels10));
		Assert.Equal(new[] { "1", "0", "1" }, Texts(cabinet.manchestern, cabinet.buxtonn, cabinet.skegn));
		Restart();
		Assert.Equal(0, PlayerPrefs.GetInt("ManchesterBanger"));
		Assert.Equal(1, PlayerPrefs.GetInt("ManchesterBangerc"));
	}

	// AddsUpCompletitions counts a track grade past 5 as a cup, a world-final win (manwf 1) as manwfwins + 1, keeps
	// the streak record, and shows the first car while no title opens the others.
	[Fact]
	public void CompletionsCabinetCountsCupsAndWorldFinals()
	{
		PlayerPrefs.SetInt("rs", 4);
		PlayerPrefs.SetInt("rw", 1);
		PlayerPrefs.SetInt("ManchesterBanger", 6);
		PlayerPrefs.SetInt("manwf", 1);
		PlayerPrefs.SetInt("manwfwins", 1);
		PlayerPrefs.SetInt("streakKey", 4);
		PlayerPrefs.SetInt("streakrecordKey", 2);
		AddsUpCompletitions cabinet = Parts(UnityHost.Make<AddsUpCompletitions>("AddsUpCompletitions"));
		UnityHost.Frames(2);
		Assert.Equal("1110", Shown(cabinet.mancup, cabinet.wcmancup, cabinet.car1, cabinet.shecup));
		Assert.Equal(new[] { "1", "2", "4" }, Texts(cabinet.manchestern, cabinet.manchesternwf, cabinet.streakrecordn));
		Restart();
		Assert.Equal(new[] { 0, 1, 0, 2, 4 }, new[] { "ManchesterBanger", "ManchesterBangerc", "manwf", "manwfwins", "streakrecordKey" }
			.Select(k => PlayerPrefs.GetInt(k)));
	}

	// Trophy shows the medals up to the saved grade of its own track only.
	[Fact]
	public void TrophyShowsMedalsUpToGrade()
	{
		PlayerPrefs.SetInt("ManchesterBanger", 3);
		PlayerPrefs.SetInt("SheffieldBanger", 6);
		Trophy trophy = Parts(UnityHost.Make<Trophy>("Trophy"));
		trophy.manchesterT = true;
		UnityHost.Frame();
		Assert.Equal("11100", Shown(trophy.mwhite, trophy.myellow, trophy.mblue, trophy.mred, trophy.msuperstar));
	}

	// stats shows the win percentages and the score, and saves a new high score; a later, lower score leaves it.
	[Fact]
	public void StatsScoreAndHighScore()
	{
		UnityHost.Scene("stats", () => UnityHost.Fill(UnityHost.Make<stats>("stats")));
		SetInts("rw", 3, "rs", 4, "rwwf", 1, "rswf", 4, "restart", 2);
		PlayerPrefs.SetFloat("HighScore", 1000f);
		UnityHost.Load("stats");
		stats s = Find<stats>("stats");
		UnityHost.Frames(2);
		Assert.Equal(new[] { "75%", "25%", "1406", "1406", "3 ", "2" }, Texts(s.RWPT, s.RWPTwf, s.scoreT, s.highscoreT, s.raceswonT, s.restartedT));
		SetInts("rw", 1);
		UnityHost.Load("stats");
		UnityHost.Frames(2);
		Assert.Equal("156", Find<stats>("stats").scoreT.text);
		Restart();
		Assert.Equal(1406.25f, PlayerPrefs.GetFloat("HighScore"));
	}

	// Rebel10Stats takes a finished series' position total as the record and grades it; an unfinished series
	// leaves the record.
	[Fact]
	public void RebelStatsGradeTheRecord()
	{
		PlayerPrefs.SetFloat("positionKey", 45f);
		PlayerPrefs.SetInt("complete", 1);
		Rebel10Stats s = UnityHost.Fill(UnityHost.Make<Rebel10Stats>("Rebel10Stats"));
		UnityHost.Frames(2);
		Assert.Equal(new[] { "45", "45", "European" }, Texts(s.latesttext, s.recordtext, s.gradetext));
		Assert.Equal(45f, PlayerPrefs.GetFloat("recordKey"));

		PlayerPrefs.SetFloat("positionKey", 12f);
		PlayerPrefs.SetInt("complete", 0);
		s = UnityHost.Fill(UnityHost.Make<Rebel10Stats>("Rebel10Stats"));
		UnityHost.Frames(2);
		Assert.Equal(new[] { "12", "45", "European" }, Texts(s.latesttext, s.recordtext, s.gradetext));
	}

	// Rung 5 starts with its message and writes level 5; a win with two European titles shows the fireworks,
	// empties the screen after 8 s and loads "eurotoprace" with European 3; a loss on rung 6 reloads "eurotoprace".
	[Fact]
	public void CareerLadderMovesUpOnAWinAndRetriesOnALoss()
	{
		PlayerPrefs.SetInt("European", 2);
		UnityHost.Scene("superstartoprace", () => Ladder(5));
		UnityHost.Scene("eurotoprace", () => Ladder(6));
		UnityHost.Load("superstartoprace");
		shit2 ladder = Find<shit2>("ladder");
		UnityHost.Frame();
		Assert.Equal("European Title 2015 Race.", ladder.endofracetext.text);
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		UnityHost.Run(5f);
		Assert.Equal("", ladder.endofracetext.text);
		Assert.False(ladder.showonce);

		UnityHost.Run(60f);
		ladder.leader = true;
		ladder.distance = 102;
		UnityHost.Frame();
		Assert.Equal("You Are The European Champion!", ladder.endofracetext.text);
		Assert.True(ladder.fireworks.activeSelf);
		UnityHost.Run(7.9f);
		Assert.Equal("111", Shown(ladder.CarCollection, ladder.canvas, ladder.fakegui));
		UnityHost.Run(0.2f);
		Assert.Equal("000", Shown(ladder.CarCollection, ladder.canvas, ladder.fakegui));
		Assert.Equal("eurotoprace", UnityHost.SceneName);
		Assert.Equal(3, PlayerPrefs.GetInt("European"));

		ladder = Find<shit2>("ladder");
		UnityHost.Run(60f);
		ladder.distance = 102;
		UnityHost.Frame();
		Assert.Equal("Keep Trying!", ladder.endofracetext.text);
		UnityHost.Run(8.1f);
		Assert.Equal(new[] { "superstartoprace", "eurotoprace", "eurotoprace" }, UnityHost.Loads);
		Restart();
		Assert.Equal(3, PlayerPrefs.GetInt("European"));
		Assert.Equal(6, PlayerPrefs.GetInt("level"));
	}

	// A win on rung 5 counts one European title even when the frame rate drops while the result is shown.
	[Fact]
	public void CareerLadderCountsATitleOnce()
	{
		PlayerPrefs.SetInt("European", 2);
		Ladder(5);
		UnityHost.Run(6f);
		shit2 ladder = Find<shit2>("ladder");
		ladder.leader = true;
		ladder.distance = 102;
		UnityHost.Run(1f);
		UnityHost.Run(7.5f, 0.1f);
		Assert.Equal(new[] { "eurotoprace" }, UnityHost.Loads);
		Assert.Equal(3, PlayerPrefs.GetInt("European"));
	}

	// Each press of the track button shows the next track alone and puts the car back at the restart point; after
	// track 10 it comes round to track 1.
	[Fact]
	public void TrackButtonCyclesTracks()
	{
		TrackSelect select = UnityHost.Fill(UnityHost.Make<TrackSelect>("TrackSelect"));
		GameObject[] tracks = Tracks(select, 10);
		select.restart.position = new Vector3(5, 0, 5);
		select.playercar.position = new Vector3(100, 0, 40);
		UnityHost.Frame();
		Assert.Equal("1000000000", Shown(tracks));
		select.track();
		UnityHost.Frame();
		Assert.Equal("0100000000", Shown(tracks));
		Assert.Equal(new Vector3(5, 0, 5), select.playercar.position);
		for (int i = 0; i < 9; i++)
		{
			select.track();
			UnityHost.Frame();
		}
		UnityHost.Frame();
		Assert.Equal("1000000000", Shown(tracks));
	}

	// The twelve track buttons appear 0.2 s apart; back hides them and starts again.
	[Fact]
	public void MenuTracksAppearInTurn()
	{
		AnimateCanvas canvas = Parts(UnityHost.Make<AnimateCanvas>("AnimateCanvas"));
		GameObject[] tracks = Tracks(canvas, 12);
		UnityHost.Run(0.3f);
		Assert.Equal("100000000000", Shown(tracks));
		UnityHost.Run(2.2f);
		Assert.Equal("111111111111", Shown(tracks));
		canvas.back();
		Assert.Equal("000000000000", Shown(tracks));
		UnityHost.Run(0.45f);
		Assert.Equal("110000000000", Shown(tracks));
	}

	// A mouse press on a link opens the page of its `selected` number.
	[Fact]
	public void LinkOpensItsPage()
	{
		LinkstoWebPages link = UnityHost.Make<LinkstoWebPages>("FacebookLink");
		UnityHost.Add<Collider>(link.gameObject);
		link.selected = 2;
		UnityHost.Frame();
		UnityHost.MouseDown(link.gameObject);
		UnityHost.Frame();
		Assert.Equal(new[] { "https://www.facebook.com/groups/ExampleRacingGroup/" }, UnityHost.Urls);
	}

	// A wide screen gives the main camera a field of view of 47, a 4:3 screen 60; the frame rate is set to 50.
	[Fact]
	public void ScreenSetUpFitsCameraAndFrameRate()
	{
		UnityHost.Scene("menu", () =>
		{
			UnityHost.Add<Camera>(UnityHost.Create("Main Camera", null, "MainCamera")).fieldOfView = 30f;
			UnityHost.Make<ScreenResoultion>("ScreenResoultion");
			UnityHost.Make<TargetFrameRate>("TargetFrameRate");
		});
		foreach (int[] screen in new[] { new[] { 1920, 1080, 47 }, new[] { 1024, 768, 60 } })
		{
			Screen.Set(screen[0], screen[1]);
			UnityHost.Load("menu");
			UnityHost.Frame();
			Assert.Equal(screen[2], Camera.main.fieldOfView);
		}
		Assert.Equal(50, Application.targetFrameRate);
	}

	// The dad car's own speed and damage set the messages: healthy while undamaged, "He is doing good!" and then
	// "HE NEEDS HELP!" once he has been slow for over a second after getting going, "Wrecked!" past 750.
	[Fact]
	public void DadsProgressFollowsTheDadCar()
	{
		PlayerPrefs.SetFloat("damage", 1f);
		GameObject dad = UnityHost.Create("Dad");
		Rigidbody body = UnityHost.Add<Rigidbody>(dad);
		body.constraints = RigidbodyConstraints.FreezePositionY;
		UnityHost.Add<AudioController>(dad);
		UnityHost.Fill(UnityHost.Add<AiCarControllerBangertest>(dad)).target.position = new Vector3(0, 0, 100);
		HowsDadDoing doing = UnityHost.Make<HowsDadDoing>("HowsDadDoing");
		doing.dad = dad;
		UnityHost.Fill(doing);
		body.velocity = new Vector3(0, 0, 40);
		UnityHost.Run(0.5f);
		Assert.Equal("He is healthy", doing.daddamage.text);
		Assert.Null(doing.dadmessage.text);
		body.velocity = new Vector3(0, 0, 0);
		UnityHost.Run(0.5f);
		Assert.Equal("He is doing good!", doing.dadmessage.text);
		UnityHost.Run(0.7f);
		Assert.Equal("HE NEEDS HELP!", doing.dadmessage.text);
		Assert.Equal(Color.red, doing.dadmessage.color);

		UnityHost.Collide(dad, UnityHost.Create("wall"), new Vector3(0, 0, 800), new Vector3(0, 0, 0), new Vector3(0, 0, -1));
		UnityHost.Frame();
		Assert.Equal("Wrecked!", doing.daddamage.text);
	}

	// The game restarts: PlayerPrefs come back from the saved file only.
	void Restart()
	{
		PlayerPrefs.path = prefsPath;
	}

	static void SetInts(params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2)
			PlayerPrefs.SetInt((string)pairs[i], (int)pairs[i + 1]);
	}

	static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// Fills the editor fields and hides every GameObject among them, as the editor leaves a menu's parts.
	static T Parts<T>(T behaviour) where T : Component
	{
		UnityHost.Fill(behaviour);
		foreach (FieldInfo f in typeof(T).GetFields())
			(f.GetValue(behaviour) as GameObject)?.SetActive(false);
		return behaviour;
	}

	static shit2 Ladder(int rung)
	{
		shit2 ladder = UnityHost.Fill(UnityHost.Make<shit2>("ladder"));
		ladder.circuitid = rung;
		ladder.fireworks.SetActive(false);
		return ladder;
	}

	static GameObject[] Tracks(object menu, int count)
	{
		return Enumerable.Range(1, count).Select(i => (GameObject)menu.GetType().GetField("track" + i).GetValue(menu)).ToArray();
	}

	static string Shown(params GameObject[] objects)
	{
		return string.Concat(objects.Select(o => o.activeSelf ? "1" : "0"));
	}

	static string[] Texts(params Text[] texts)
	{
		return texts.Select(t => t.text).ToArray();
	}
}
