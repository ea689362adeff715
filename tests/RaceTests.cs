// Race jobs: careers, lap counting, positions, timers, grids, starts and switches, joined as a race scene
// joins them and run through the frame loop with the host's triggers.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	// The track as the editor holds it: the sector and lap-line triggers, the positions object just past the line
	// ("PositionsAndTotalLaps") with fifteen AI cars, and the player's car, held by releasecars on the grid.
	static positionsVelroTia Race(float laps)
	{
		Triggers();
		positionsVelroTia pos = UnityHost.Make<positionsVelroTia>("PositionsAndTotalLaps");
		UnityHost.Add<Collider>(pos.gameObject);
		pos.totallaps = laps;
		for (int i = 1; i <= 15; i++)
			Set(pos, "car" + i, AiCar("car" + i).gameObject);
		GameObject player = UnityHost.Create("player", null, "Player");
		UnityHost.Add<Collider>(player);
		UnityHost.Add<Rigidbody>(player).constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		LapCounter counter = UnityHost.Fill(UnityHost.Add<LapCounter>(player), player.transform);
		counter.totallaps = laps;
		counter.totallapstring = "/ " + laps;
		UnityHost.Fill(UnityHost.Add<CarControllerVelrotia>(player), player.transform);
		UnityHost.Add<releasecars>(player).bangers = false;
		pos.player = player;
		return UnityHost.Fill(pos);
	}

	// An AI car of the race: its lap counter, its driver and the driver's waypoint tracker.
	static LapCounterAI AiCar(string name)
	{
		GameObject car = UnityHost.Create(name, null, "Car");
		UnityHost.Add<Collider>(car);
		UnityHost.Add<Rigidbody>(car);
		UnityHost.Fill(UnityHost.Add<AiCarControllerFone3shale>(car), car.transform);
		WaypointProgressTrackerBanger tracker = UnityHost.Fill(UnityHost.Add<WaypointProgressTrackerBanger>(car), car.transform);
		tracker.waypoints = new[] { tracker.target };
		return UnityHost.Add<LapCounterAI>(car);
	}

	// A career script on the track, joined to the player's car, the AI cars and the positions object; each grid spot
	// stands apart.
	static T Career<T>(positionsVelroTia pos, int circuit) where T : MonoBehaviour
	{
		T career = UnityHost.Make<T>("Career");
		Set(career, "circuitid", circuit);
		Set(career, "player", pos.player);
		Set(career, "playercar", pos.player.transform);
		Set(career, "positionsobj", pos.gameObject);
		for (int i = 1; i <= 15; i++)
			Set(career, "car" + i, Get<GameObject>(pos, "car" + i).transform);
		UnityHost.Fill(career);
		int spot = 0;
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.Name.Contains("pos") && f.FieldType == typeof(Transform))
				((Transform)f.GetValue(career)).position = new Vector3(3, 0, -4 * ++spot);
		pos.player.GetComponent<releasecars>().circuitid = career.gameObject;
		return career;
	}

	static void Set(object target, string field, object value)
	{
		FieldInfo f = target.GetType().GetField(field);
		if (f != null)
			f.SetValue(target, value);
	}

	static T Get<T>(object target, string field) { return (T)target.GetType().GetField(field).GetValue(target); }

	static T Find<T>(string name = "Career") { return GameObject.Find(name).GetComponent<T>(); }

	// The car drives through the named triggers in turn: in one physics step, staying the next, out the step after.
	static void Cross(GameObject car, params string[] triggers)
	{
		foreach (string t in triggers)
		{
			GameObject trigger = GameObject.Find(t);
			UnityHost.TriggerEnter(car, trigger);
			UnityHost.Frames(2);
			UnityHost.TriggerExit(car, trigger);
			UnityHost.Frame();
		}
	}

	static void Lap(GameObject car) { Cross(car, "Sector1", "Sector2", "Sector3", "finishline"); }

	// A lap ending at the line and the positions object just past it.
	static void Finish(GameObject car)
	{
		Lap(car);
		Cross(car, "PositionsAndTotalLaps");
	}

	// Loads the track built by build, registered as build index 7 so that a reload builds it again.
	static void Track(System.Action build)
	{
		UnityHost.Scene(7, "track", build);
		UnityHost.Load("track");
	}

	// The banger career (bangers) or the rebel career (rebels) on a one-lap race.
	static T NewCareer<T>(int circuit, string kind = "bangers") where T : MonoBehaviour
	{
		T career = Career<T>(Race(1), circuit);
		Set(career, kind, true);
		return career;
	}

	// At grade 0 the player starts on the white spot with its message and is held until 5 s; winning the last
	// lap while first writes grade 1, and 8 s later the track reloads with the player on the yellow spot.
	[Fact]
	public void TrackCareerWinRaisesGradeAndReloads()
	{
		Track(() => Career<CircuitIdProgression>(Race(1), 1));
		CircuitIdProgression career = Find<CircuitIdProgression>();
		Rigidbody body = career.player.GetComponent<Rigidbody>();
		UnityHost.Frame();
		Assert.Equal(career.whitepos.position, career.playercar.position);
		Assert.Equal("You're Starting Off White. Win The Race To Progress.", career.endofracetext.text);
		UnityHost.Run(4.9f);
		Assert.NotEqual(0, (int)body.constraints);
		UnityHost.Run(0.2f);
		Assert.Equal(0, (int)body.constraints);
		UnityHost.Run(6f);
		Assert.False(career.player.GetComponent<releasecars>().enabled);
		Assert.Equal("", career.endofracetext.text);
		Finish(career.player);
		Assert.Equal("Congratulations You Are Up To Yellow.", career.endofracetext.text);
		Assert.Equal(1, PlayerPrefs.GetInt("ManchesterBanger"));
		Assert.False(career.pause.activeSelf);
		UnityHost.Run(8f);
		Assert.Equal(new[] { "track", "track" }, UnityHost.Loads);
		career = Find<CircuitIdProgression>();
		UnityHost.Frame();
		Assert.Equal(career.yellowpos.position, career.playercar.position);
		Assert.Equal(6f, career.player.GetComponent<releasecars>().release);
	}

	// A loss (here level on laps with a car that crossed first) says "Try Again.", keeps the grade and reloads;
	// with damage off progression is disabled, and a win then only congratulates.
	[Fact]
	public void TrackCareerLossAndDamageOff()
	{
		PlayerPrefs.SetInt("ManchesterBanger", 2);
		Track(() => Career<CircuitIdProgression>(Race(1), 1));
		CircuitIdProgression career = Find<CircuitIdProgression>();
		UnityHost.Run(11f);
		Assert.Equal(career.bluepos.position, career.playercar.position);
		Finish(GameObject.Find("car1"));
		Finish(career.player);
		Assert.Equal("Try Again.", career.endofracetext.text);
		PlayerPrefs.SetFloat("damage", 2);
		UnityHost.Run(8f);
		Assert.Equal(2, UnityHost.Loads.Count);
		career = Find<CircuitIdProgression>();
		UnityHost.Frame();
		Assert.Equal("Career Progression Disabled When Damage Off.", career.endofracetext.text);
		UnityHost.Run(11f);
		Finish(career.player);
		Assert.Equal("Congratulations You Won.", career.endofracetext.text);
		UnityHost.Run(8f);
		Assert.Equal(3, UnityHost.Loads.Count);
		Assert.Equal(2, PlayerPrefs.GetInt("ManchesterBanger"));
	}

	// Birmingham waits 0.3 s before a loss and looks at the lead again, so a win at the line never shows "Try
	// Again."; the Fone career keeps its own grade, and a win there at grade 4 makes 5.
	[Fact]
	public void BirminghamAndFoneCareers()
	{
		Track(() => Career<CircuitIdProgressionBirminghamBangers>(Race(1), 2));
		CircuitIdProgressionBirminghamBangers birmingham = Find<CircuitIdProgressionBirminghamBangers>();
		UnityHost.Run(11f);
		Lap(birmingham.player);
		Cross(birmingham.player, "PositionsAndTotalLaps");
		Assert.Equal("Congratulations You Are Up To Yellow.", birmingham.endofracetext.text);
		UnityHost.Run(0.5f);
		Assert.Equal("Congratulations You Are Up To Yellow.", birmingham.endofracetext.text);
		Assert.Equal(1, PlayerPrefs.GetInt("BirminghamBanger"));

		PlayerPrefs.SetInt("ManchesterStockcar", 4);
		Track(() => Career<CircuitIdProgressionFone>(Race(1), 1));
		CircuitIdProgressionFone fone = Find<CircuitIdProgressionFone>();
		UnityHost.Run(11f);
		Assert.Equal(fone.superstarpos.position, fone.playercar.position);
		Assert.Equal(9f, fone.player.GetComponent<releasecars>().release);
		Finish(fone.player);
		Assert.Equal("Congratulations You Won!", fone.endofracetext.text);
		Assert.Equal(5, PlayerPrefs.GetInt("ManchesterStockcar"));
		Assert.Equal(0, PlayerPrefs.GetInt("ManchesterBanger"));
	}

	// The banger career shows the grade's start message, counts the race as started ("rs") 10.5 s in; a win
	// while first plays the win sound, counts "rw" (and a top-dog win above half the races), raises the track's
	// grade and reloads the track 8 s later.
	[Fact]
	public void BangerCareerWinRaisesTrackGrade()
	{
		SetInts("SheffieldBanger", 1, "rw", 3, "rs", 4);
		Track(() => NewCareer<CircuitIdProgressionNew>(2));
		CircuitIdProgressionNew career = Find<CircuitIdProgressionNew>();
		UnityHost.Frame();
		Assert.Equal("You're Now Yellow. Win The Race To Move Up.", career.endofracetext.text);
		Assert.Equal(career.yellowpos.position, career.playercar.position);
		UnityHost.Run(10.4f);
		Assert.Equal(4, PlayerPrefs.GetInt("rs"));
		UnityHost.Run(0.2f);
		Assert.Equal(5, PlayerPrefs.GetInt("rs"));
		Finish(career.player);
		Assert.Equal("Congratulations You're Up To Blue.", career.endofracetext.text);
		Assert.True(career.winAudio.isPlaying && career.finishcamera.enabled && career.rocky.activeSelf);
		Assert.Equal(new[] { 2, 4, 1 }, new[] { PlayerPrefs.GetInt("SheffieldBanger"), PlayerPrefs.GetInt("rw"), PlayerPrefs.GetInt("tdw") });
		UnityHost.Run(8f);
		Assert.Equal(new[] { "track", "track" }, UnityHost.Loads);
	}

	// At grade 5 the field starts in the championship order behind the player's spot, at grade 6 in reverse
	// order; a win at grade 5 makes 6, shows the British title and goes to the main menu 6 s later.
	[Fact]
	public void BangerCareerChampionshipGrids()
	{
		int[][] grids = { new[] { 5, 14, 3, 12, 11, 10, 6, 8, 7, 9, 15, 4, 13, 2, 1 }, new[] { 15, 14, 13, 12, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 } };
		for (int grade = 5; grade <= 6; grade++)
		{
			PlayerPrefs.SetInt("ManchesterBanger", grade);
			Track(() => NewCareer<CircuitIdProgressionNew>(1));
			CircuitIdProgressionNew career = Find<CircuitIdProgressionNew>();
			UnityHost.Frame();
			Assert.Equal(career.britishpos.position, career.playercar.position);
			Assert.Equal(5f, career.player.GetComponent<releasecars>().release);
			for (int i = 1; i <= 15; i++)
				Assert.Equal(Get<Transform>(career, "pos" + grids[grade - 5][i - 1]).position, Get<Transform>(career, "car" + i).position);
		}
		PlayerPrefs.SetInt("ManchesterBanger", 5);
		Track(() => NewCareer<CircuitIdProgressionNew>(1));
		UnityHost.Run(11f);
		Finish(Find<CircuitIdProgressionNew>().player);
		Assert.True(Find<CircuitIdProgressionNew>().british.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("ManchesterBanger"));
		UnityHost.Run(6f);
		Assert.Equal("BangersUnlimited2MainMenu", UnityHost.SceneName);
	}

	// In the world final (wf 1) every track is grade 6: a win counts "rwwf", marks the track's final won and
	// goes to the menu 8 s later, leaving the track's grade; in three-in-a-row (wf 3) a win adds to the streak and
	// loads one of the build indexes 26-28 3 s later.
	[Fact]
	public void BangerCareerWorldFinalAndStreak()
	{
		SetInts("wf", 1, "ManchesterBanger", 2);
		Track(() => NewCareer<CircuitIdProgressionNew>(1));
		CircuitIdProgressionNew career = Find<CircuitIdProgressionNew>();
		UnityHost.Run(11f);
		Assert.Equal(6, career.grade);
		Assert.Equal(1, PlayerPrefs.GetInt("rswf"));
		Finish(career.player);
		Assert.True(career.world.activeSelf);
		Assert.Equal(new[] { 1, 1, 1, 2, 0 }, new[] { "rwwf", "manwf", "wf", "ManchesterBanger", "rw" }.Select(k => PlayerPrefs.GetInt(k)));
		UnityHost.Run(8f);
		Assert.Equal("BangersUnlimited2MainMenu", UnityHost.SceneName);

		SetInts("wf", 3, "streakKey", 1);
		Track(() => NewCareer<CircuitIdProgressionNew>(1));
		UnityHost.Run(11f);
		Finish(Find<CircuitIdProgressionNew>().player);
		Assert.Equal("World Champion!! 2", Find<CircuitIdProgressionNew>().endofracetext.text);
		Assert.Equal(2, PlayerPrefs.GetInt("streakKey"));
		UnityHost.Run(3f);
		Assert.Contains(UnityHost.Loads.Last(), new[] { "26", "27", "28" });
	}

	// A win is the race's one result: in the world final the menu follows 8 s later with no "Try Again." shown
	// from the frames before the lead was known.
	[Fact]
	public void BangerCareerWinIsTheOnlyResult()
	{
		SetInts("wf", 1);
		Track(() => NewCareer<CircuitIdProgressionNew>(1));
		CircuitIdProgressionNew career = Find<CircuitIdProgressionNew>();
		UnityHost.Run(11f);
		Finish(career.player);
		for (int i = 0; i < 390; i++)
		{
			UnityHost.Frame();
			Assert.NotEqual("Try Again.", career.endofracetext.text);
		}
		UnityHost.Run(0.3f);
		Assert.Equal(new[] { "track", "BangersUnlimited2MainMenu" }, UnityHost.Loads);
	}

	// In rebels mode the lead is followed too, so a win while first raises the track's grade.
	[Fact]
	public void BangerCareerRebelsModeWin()
	{
		Track(() => NewCareer<CircuitIdProgressionNew>(1, "rebels"));
		CircuitIdProgressionNew career = Find<CircuitIdProgressionNew>();
		UnityHost.Run(11f);
		Finish(career.player);
		Assert.Equal("Congratulations You're Up To Yellow.", career.endofracetext.text);
		Assert.Equal(1, PlayerPrefs.GetInt("ManchesterBanger"));
	}

	// A race of the rebel 10-race series (wf 5) draws its grade, counts the race, and at the end shows the race
	// number, the player's place and the position total, saves the total and loads one of indexes 30-32 6 s later.
	[Fact]
	public void RebelSeriesRaceAddsPosition()
	{
		SetInts("wf", 5, "rebelraces", 3);
		PlayerPrefs.SetFloat("positionKey", 10);
		Random.InitState(4);
		Track(() => NewCareer<CircuitIDRebels>(901, "rebels"));
		CircuitIDRebels career = Find<CircuitIDRebels>();
		UnityHost.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("rebelraces"));
		Assert.Equal(4, career.grade);
		Assert.Equal(7f, career.player.GetComponent<releasecars>().release);
		Assert.Equal(career.superstarpos.position, career.playercar.position);
		Assert.True(career.night.activeSelf && !career.day.activeSelf);
		UnityHost.Run(11f);
		Finish(GameObject.Find("car1"));
		Finish(career.player);
		Assert.Equal("Race 4 / 10 Completed", career.rebel10racestdtext.text);
		Assert.Equal("You Finished 2", career.rebel10racetext.text);
		Assert.Equal("12 Position Total", career.rebel10text.text);
		Assert.Equal(12f, PlayerPrefs.GetFloat("positionKey"));
		UnityHost.Run(6f);
		Assert.Contains(UnityHost.Loads.Last(), new[] { "30", "31", "32" });
	}

	// The nextrace button skips the race as 16th and loads the next one; the eleventh race ends the series as
	// complete and goes to the rebel menu.
	[Fact]
	public void RebelSeriesSkipAndEnd()
	{
		SetInts("wf", 5, "rebelraces", 9);
		for (int i = 30; i <= 32; i++)
			UnityHost.Scene(i, "rebel" + i, () => NewCareer<CircuitIDRebels>(901, "rebels"));
		Track(() => NewCareer<CircuitIDRebels>(901, "rebels"));
		UnityHost.Run(1f);
		CircuitIDRebels career = Find<CircuitIDRebels>();
		career.nextrace();
		Assert.Equal("Race 10 / 10 Completed", career.rebel10racestdtext.text);
		Assert.Equal("You Finished 16", career.rebel10racetext.text);
		Assert.Equal(16f, PlayerPrefs.GetFloat("positionKey"));
		UnityHost.Frames(2);
		Assert.StartsWith("rebel", UnityHost.Loads[1]);
		Assert.Equal("RebelMainMenu", UnityHost.SceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("complete"));
	}

	// A win in the rebel career (wf 0) is saved in "rw" and is the race's one result: no "Try Again." from the
	// frames before the lead was known, one reload.
	[Fact]
	public void RebelCareerWinIsSavedAndTheOnlyResult()
	{
		SetInts("rw", 2, "rs", 4);
		Track(() => NewCareer<CircuitIDRebels>(901, "rebels"));
		CircuitIDRebels career = Find<CircuitIDRebels>();
		UnityHost.Run(11f);
		Finish(career.player);
		Assert.Equal(3, PlayerPrefs.GetInt("rw"));
		for (int i = 0; i < 390; i++)
		{
			UnityHost.Frame();
			Assert.Equal("Congratulations You're Up To Yellow.", career.endofracetext.text);
		}
		UnityHost.Run(0.3f);
		Assert.Equal(new[] { "track", "track" }, UnityHost.Loads);
		Assert.Equal(1, PlayerPrefs.GetInt("SkegRebel"));
	}

	// A series race that ends as the frame rate drops still loads the next race (index 30-32), once.
	[Fact]
	public void RebelSeriesRaceLoadsNextRaceOnce()
	{
		SetInts("wf", 5, "rebelraces", 3);
		Track(() => NewCareer<CircuitIDRebels>(901, "rebels"));
		CircuitIDRebels career = Find<CircuitIDRebels>();
		UnityHost.Run(11f);
		Finish(career.player);
		UnityHost.Run(6f, 0.05f);
		Assert.Equal(2, UnityHost.Loads.Count);
		Assert.Contains(UnityHost.Loads.Last(), new[] { "30", "31", "32" });
	}

	// A lap counts only after the three sectors and then the line: the HUD shows "lap / total", the countdown
	// object for the laps to go, and at the last lap only the finish object; LapCounterAI counts the same way.
	[Fact]
	public void LapCountersCountSectorsThenLine()
	{
		Triggers();
		LapCounter player = UnityHost.Fill(UnityHost.Make<LapCounter>("player"));
		LapCounterAI ai = UnityHost.Make<LapCounterAI>("ai");
		player.totallaps = 3;
		player.totallapstring = "/ 3";
		foreach (GameObject o in new[] { player.five, player.four, player.three, player.two, player.one, player.finish })
			o.SetActive(false);
		foreach (GameObject car in new[] { player.gameObject, ai.gameObject })
		{
			Cross(car, "finishline", "Sector1", "Sector2", "finishline");
			Lap(car);
		}
		Assert.Equal(1f, ai.lap);
		Assert.Equal("1 / 3", player.lapText.text);
		Assert.True(player.three.activeSelf && player.two.activeSelf && !player.one.activeSelf);
		Lap(player.gameObject);
		Assert.True(player.one.activeSelf && !player.finish.activeSelf);
		Lap(player.gameObject);
		Assert.Equal("3 / 3", player.lapText.text);
		Assert.Equal("000001", Shown(player.five, player.four, player.three, player.two, player.one, player.finish));
	}

	// Sector1 and Sector2 mark a car's sectors on the line's Laps, which counts the car's lap at the line and
	// clears them, and counts each car that enters the line into player1pos; LapsBanger counts from the sectors it
	// holds and marks the player's car at its line, counts a car's next lap though another car sat in its line
	// between, and counts cars 11 and 12.
	[Fact]
	public void SectorLapsCountAtTheLine()
	{
		Laps laps = Trigger<Laps>("line");
		Trigger<Sector1>("s1").Finishline = laps.gameObject;
		Trigger<Sector2>("s2").Finishline = laps.gameObject;
		GameObject car = UnityHost.Create("car", null, "car2");
		GameObject player = UnityHost.Create("player", null, "player1");
		UnityHost.Add<Collider>(car);
		UnityHost.Add<Collider>(player);
		Cross(player, "line");
		Cross(car, "s1", "s2", "line", "line");
		Cross(player, "s1", "s2", "line");
		Assert.Equal(new[] { 1, 1, 0 }, new[] { laps.car2lap, laps.car5lap, laps.car1lap });
		Assert.False(laps.car2sector1 || laps.car2sector2);
		Assert.True(laps.car5);
		Assert.Equal(3, laps.player1pos);

		LapsBanger banger = Trigger<LapsBanger>("bangerline");
		banger.car8sector1 = banger.car8sector2 = true;
		car = UnityHost.Create("car8", null, "car8");
		UnityHost.Add<Collider>(car);
		Cross(car, "bangerline", "bangerline");
		Cross(player, "bangerline");
		Assert.Equal(1, banger.car8lap);
		Assert.True(banger.car5);
		banger.car8sector1 = banger.car8sector2 = true;
		Cross(player, "bangerline");
		Cross(car, "bangerline");
		Assert.Equal(2, banger.car8lap);
		banger.car11sector1 = banger.car11sector2 = banger.car12sector1 = banger.car12sector2 = true;
		foreach (string tag in new[] { "car11", "car12" })
		{
			car = UnityHost.Create(tag, null, tag);
			UnityHost.Add<Collider>(car);
			Cross(car, "bangerline");
		}
		Assert.Equal(new[] { 1, 1 }, new[] { banger.car11lap, banger.car12lap });
	}

	// At the line the player's place counts every car with at least its laps (one level on laps crossed first,
	// so is ahead), shows for 4 s and then clears; only a car ahead on laps bleeps; each finisher is marked finished
	// and counted in positioncheck, and the player's last place stays.
	[Fact]
	public void PositionsPlaceThePlayerAtTheLine()
	{
		positionsVelroTia pos = Race(2);
		UnityHost.Run(6f);
		Finish(pos.player);
		Assert.True(pos.first && pos.p1position.enabled);
		Assert.Equal("1", pos.p1position.text);
		Finish(pos.car2);
		Assert.False(pos.playbleep.isPlaying);
		UnityHost.Run(4f);
		Assert.False(pos.first || pos.p1position.enabled);
		Lap(pos.car1);
		Finish(pos.car1);
		Assert.True(pos.playbleep.isPlaying);
		Finish(pos.car2);
		Finish(pos.player);
		Assert.Equal("3", pos.p1position.text);
		Assert.Equal(3f, pos.positioncheck);
		Assert.True(pos.car1.GetComponent<AiCarControllerFone3shale>().finished && pos.car2.GetComponent<AiCarControllerFone3shale>().finished);
		Assert.True(pos.player.GetComponent<CarControllerVelrotia>().finished && pos.racefinished);
		UnityHost.Run(5f);
		Assert.Equal(3f, pos.positionP1);
	}

	// In the beat-dad race the career and positionsbeatdad follow dad's car (the human drives car11): dad
	// first at the last lap makes grade 1; both finishers are marked finished.
	[Fact]
	public void BeatDadCareerFollowsDad()
	{
		Triggers();
		positionsbeatdad pos = UnityHost.Make<positionsbeatdad>("PositionsAndTotalLaps");
		UnityHost.Add<Collider>(pos.gameObject);
		pos.totallaps = 1;
		for (int i = 1; i <= 15; i++)
			Set(pos, "car" + i, i == 11 ? Human() : Banger("car" + i).gameObject);
		AiCarControllerBangertest dad = Banger("dad", "Player");
		UnityHost.Add<releasecars>(dad.gameObject).bangers = false;
		pos.player = dad.gameObject;
		UnityHost.Fill(pos);
		CircuitIdProgressionbeatdad career = UnityHost.Make<CircuitIdProgressionbeatdad>("Career");
		career.circuitid = 1;
		career.player = dad.gameObject;
		career.playercar = dad.transform;
		career.positionsobj = pos.gameObject;
		UnityHost.Fill(career);
		UnityHost.Run(11f);
		Finish(dad.gameObject);
		Assert.Equal("Congratulations You Are Up To Yellow.", career.endofracetext.text);
		Assert.Equal(1, PlayerPrefs.GetInt("ManchesterBanger"));
		Finish(pos.car11);
		Assert.True(dad.finished && pos.car11.GetComponent<CarControllerTest>().finished);
		Assert.Equal(1f, pos.positioncheck);
	}

	// timer times each lap from the race start at the line, keeps the fastest, and stops the total clock after
	// the last lap; timerai times its car's laps between the line and sector 2.
	[Fact]
	public void TimersTimeLaps()
	{
		positionsVelroTia pos = Race(2);
		UnityHost.Make<UnityEngine.UI.Text>("TT", UnityHost.Create("HUD", UnityHost.Create("Demo_UI").transform).transform);
		timer clock = UnityHost.Fill(UnityHost.Add<timer>(pos.player));
		timerai aiClock = UnityHost.Add<timerai>(pos.car1);
		clock.selected = aiClock.selected = true;
		UnityHost.Run(1f);
		Cross(pos.player, "finishline");
		Cross(pos.car1, "finishline");
		UnityHost.Run(10f);
		Lap(pos.player);
		Cross(pos.car1, "Sector2", "finishline");
		Assert.Equal("10.320", clock.lastlaptime.text);
		Assert.Equal(10.38f, aiClock.lastlap, 2);
		UnityHost.Run(5f);
		Lap(pos.player);
		Assert.Equal(new[] { "5.360", "5.360" }, new[] { clock.lastlaptime.text, clock.fastest.text });
		string total = clock.totaltime.text;
		UnityHost.Run(1f);
		Assert.Equal(total, clock.totaltime.text);
	}

	// timer's total clock keeps real time when each frame lasts a fractional number of milliseconds.
	[Fact]
	public void TimerTotalKeepsRealTime()
	{
		positionsVelroTia pos = Race(2);
		UnityHost.Make<UnityEngine.UI.Text>("TT", UnityHost.Create("HUD", UnityHost.Create("Demo_UI").transform).transform);
		timer clock = UnityHost.Fill(UnityHost.Add<timer>(pos.player));
		UnityHost.Run(10f, 1f / 64);
		Assert.Equal("0:10.00", clock.totaltime.text);
	}

	// With a fixed seed the sixteen cars of race 1 are placed, by the end of the placing frames, on sixteen
	// distinct slots, each group on its own five (the last group six).
	[Fact]
	public void RandomGridSettlesOnDistinctSlots()
	{
		Random.InitState(7);
		RandomGrid grid = UnityHost.Fill(UnityHost.Make<RandomGrid>("grid"));
		for (int i = 1; i <= 16; i++)
			Get<Transform>(grid, "pos" + i).position = new Vector3(0, 0, -i);
		UnityHost.Frames(60);
		for (int i = 1; i <= 16; i++)
		{
			float slot = -Get<Transform>(grid, "car" + i).position.z;
			Assert.InRange(slot, i <= 5 ? 1 : i <= 10 ? 6 : 11, i <= 5 ? 5 : i <= 10 ? 10 : 16);
			for (int j = 1; j < i; j++)
				Assert.NotEqual(slot, -Get<Transform>(grid, "car" + j).position.z);
		}
	}

	// An AI banger is held with its driver off until its release time, then driven and free to move, and a
	// second later releasecars turns itself off; at the championship grades every banger goes at 5 s; a survive car
	// is held from its first frame until 5 s.
	[Fact]
	public void ReleaseCarsHoldsThenLetsGo()
	{
		for (int grade = 0; grade <= 5; grade += 5)
		{
			PlayerPrefs.SetInt("ManchesterBanger", grade);
			Track(() =>
			{
				releasecars hold = UnityHost.Add<releasecars>(Banger("banger").gameObject);
				hold.human = false;
				hold.release = 8;
				hold.circuitid = NewCareer<CircuitIdProgressionNew>(1).gameObject;
			});
			AiCarControllerBangertest banger = Find<AiCarControllerBangertest>("banger");
			Rigidbody body = banger.GetComponent<Rigidbody>();
			UnityHost.Run(grade == 0 ? 7.9f : 4.9f);
			Assert.False(banger.enabled);
			Assert.NotEqual(0, (int)body.constraints);
			UnityHost.Run(0.2f);
			Assert.True(banger.enabled);
			Assert.Equal(0, (int)body.constraints);
			UnityHost.Run(1f);
			Assert.False(banger.GetComponent<releasecars>().enabled);
			Assert.True(banger.enabled);
		}
		Track(() =>
		{
			GameObject survivor = UnityHost.Create("survivor", null, "Player");
			UnityHost.Add<Rigidbody>(survivor).constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
			releasecars survive = UnityHost.Add<releasecars>(survivor);
			survive.bangers = false;
			survive.survive = true;
		});
		Rigidbody held = GameObject.Find("survivor").GetComponent<Rigidbody>();
		UnityHost.Frame();
		Assert.NotEqual(0, (int)held.constraints);
		UnityHost.Run(4.9f);
		Assert.NotEqual(0, (int)held.constraints);
		UnityHost.Run(0.2f);
		Assert.Equal(0, (int)held.constraints);
	}

	// The graded start counts down 5 to 1 in green with the bleep, then sends each grade in its colour and
	// clears at 9.5 s; the all-go start with fireworks says "Go!" at 5 s and clears at 5.5 s.
	[Fact]
	public void StartLightsCountDown()
	{
		startprocedure graded = UnityHost.Fill(UnityHost.Make<startprocedure>("graded"));
		startprocedure allgo = UnityHost.Fill(UnityHost.Make<startprocedure>("allgo"));
		allgo.gradedstart = false;
		allgo.allgofireworks = true;
		string[] texts = { "5", "4", "3", "2", "1", "Whites Go!", "Yellows Go!", "Blues Go!", "Reds Go!" };
		Color[] colours = { Color.green, Color.green, Color.green, Color.green, Color.green, Color.white, Color.yellow, Color.blue, Color.red };
		for (int s = 0; s < 9; s++)
		{
			UnityHost.Run(s == 0 ? 0.3f : 1f);
			Assert.Equal(texts[s], graded.timescreen.text);
			Assert.Equal(colours[s], graded.timescreen.color);
			Assert.True(graded.bleep.activeSelf);
			if (s == 5)
				Assert.Equal("Go!", allgo.timescreen.text);
			if (s == 6)
				Assert.False(allgo.bleep.activeSelf || allgo.fireworks.activeSelf);
		}
		UnityHost.Run(0.9f);
		Assert.Equal("Superstars Go!", graded.timescreen.text);
		UnityHost.Run(0.5f);
		Assert.Equal("", graded.timescreen.text);
		Assert.False(graded.bleep.activeSelf);
	}

	// DisableCaution plays the green sound after sec (once: stopped, it is not started again the next frame)
	// and hides the caution 3 s later; EnableOnLap1CS shows its object after sec; Deactivate hides its object after
	// secs; SelfDestruct removes its object after its time.
	[Fact]
	public void TimedSwitches()
	{
		DisableCaution caution = UnityHost.Fill(UnityHost.Make<DisableCaution>("caution"));
		EnableOnLap1CS lap1 = UnityHost.Fill(UnityHost.Make<EnableOnLap1CS>("lap1"));
		Deactivate off = UnityHost.Fill(UnityHost.Make<Deactivate>("off"));
		UnityHost.Make<SelfDestruct>("smoke");
		lap1.objectToActivate2.SetActive(false);
		UnityHost.Run(0.9f);
		Assert.NotNull(GameObject.Find("smoke"));
		UnityHost.Run(0.2f);
		Assert.Null(GameObject.Find("smoke"));
		UnityHost.Run(2f);
		Assert.False(off.objectToDeActivate.activeSelf);
		UnityHost.Run(10.8f);
		Assert.False(lap1.objectToActivate2.activeSelf || caution.green.isPlaying);
		UnityHost.Run(0.2f);
		Assert.True(lap1.objectToActivate2.activeSelf && caution.green.isPlaying);
		Assert.True(caution.objectToActivate2.activeSelf);
		caution.green.Stop();
		UnityHost.Frame();
		Assert.False(caution.green.isPlaying);
		UnityHost.Run(3f);
		Assert.False(caution.objectToActivate2.activeSelf);
	}

	// The benchmark adds a car every interval, shows the count, records the frame rate at 10 and 20 cars, and the
	// end screen shows them, hides the distributor and shows the adverts.
	[Fact]
	public void CarCountBenchmark()
	{
		CarDistributor cars = UnityHost.Make<CarDistributor>("cars");
		cars.prefab = UnityHost.Prefab("banger");
		cars.gap = 0.4f;
		cars.fpsobj = UnityHost.Make<fpsdisplay>("fps").gameObject;
		endgame end = UnityHost.Make<endgame>("end");
		end.addcars = UnityHost.Fill(cars).gameObject;
		UnityHost.Fill(end).gameObject.SetActive(false);
		UnityHost.Run(4.6f);
		Assert.Equal("Cars on track 10", cars.number.text);
		Assert.Equal(10, Loop.Objects().Count(o => o.name == "banger(Clone)"));
		UnityHost.Run(5f, 0.025f);
		Assert.Equal(20, cars.carnumbers);
		Assert.Equal("25.0 ms (40 fps)", GUI.labels[0]);
		end.gameObject.SetActive(true);
		UnityHost.Frame();
		Assert.Equal("10 Cars FPS 50.0", end.cars10.text);
		Assert.Equal("20 Cars FPS 40.0", end.cars20.text);
		Assert.False(cars.gameObject.activeSelf);
		Assert.True(end.adverts.activeSelf);
	}

	// The four sector and line triggers of a track, tagged by name.
	static void Triggers()
	{
		foreach (string t in new[] { "Sector1", "Sector2", "Sector3", "finishline" })
			UnityHost.Add<Collider>(UnityHost.Create(t, null, t));
	}

	static T Trigger<T>(string name) where T : Component
	{
		T t = UnityHost.Make<T>(name);
		UnityHost.Add<Collider>(t.gameObject);
		return t;
	}

	// An AI banger as the editor holds it: its driver with the engine sound and waypoint tracker it switches.
	static AiCarControllerBangertest Banger(string name, string tag = "Car")
	{
		GameObject car = UnityHost.Create(name, null, tag);
		UnityHost.Add<Collider>(car);
		UnityHost.Add<Rigidbody>(car).constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		UnityHost.Add<AudioSource>(car);
		UnityHost.Add<AudioController>(car);
		WaypointProgressTrackerBanger tracker = UnityHost.Fill(UnityHost.Add<WaypointProgressTrackerBanger>(car), car.transform);
		tracker.waypoints = new[] { tracker.target };
		UnityHost.Add<LapCounterAI>(car);
		return UnityHost.Fill(UnityHost.Add<AiCarControllerBangertest>(car), car.transform);
	}

	// The human's car in the beat-dad race.
	static GameObject Human()
	{
		GameObject car = UnityHost.Create("car11", null, "Car");
		UnityHost.Add<Collider>(car);
		UnityHost.Add<Rigidbody>(car).mass = 1000;
		UnityHost.Fill(UnityHost.Add<LapCounter>(car), car.transform).totallaps = 1;
		UnityHost.Fill(UnityHost.Add<CarControllerTest>(car), car.transform);
		return car;
	}

	static void SetInts(params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2)
			PlayerPrefs.SetInt((string)pairs[i], (int)pairs[i + 1]);
	}

	static string Shown(params GameObject[] objects) { return string.Concat(objects.Select(o => o.activeSelf ? "1" : "0")); }
}
