// Each job run through the example's own scenes and commands, as a player would; the stand-in's
// scene is global state, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test drives the example the way its host loop does, so a test's state is only the scene,
/// the GameManager and the clock that its own commands leave behind.
/// </summary>
public class ScreenTests
{
	/// <summary>
	/// Scenes.Open first destroys every object, kept ones too, so each call starts a new game. The
	/// commands then run one by one, each followed by a frame.
	/// </summary>
	static void Open(string scene, string url, params string[] commands)
	{
		Scenes.Open(scene, url);
		// Before this call, Scenes.Open has already run one frame.
		Run(commands);
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			// Program.Run runs one extra frame after each command. A "wait" command also runs
			// frames until the clock reaches its end.
			Program.Run(command);
		}
	}

	/// <summary>
	/// GameObject.Find returns only active objects. An inactive or missing label therefore throws
	/// here instead of returning null.
	/// </summary>
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<EasyFontTextMesh>().Text;
	}

	/// <summary>
	/// An object counts as shown only while it and every parent are active.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	static string Scores(string lines)
	{
		// The scores are written to a temporary file and passed on as a file URI. WWW reads such a
		// URI from disk, so no server is needed.
		string path = Path.GetTempFileName();
		File.WriteAllText(path, lines);
		return new Uri(path).AbsoluteUri;
	}

	[Fact]
	public void CarSelectPagesWithLabelsAndHidesTheArrowsAtEachEnd()
	{
		Open("CarSelect", null, "wait 1");
		Assert.False(Shown("Camera/gauche"));
		Run("swipe Left", "swipe Left");
		// Street is car 1. Its speed is 120 + 30 × 1 = 150 and its cost is 400 × 1 = 400.
		Assert.Equal("Street", Text("name"));
		Assert.Equal("Speed :150", Text("speed"));
		Assert.Equal("Cost :400", Text("cost"));
		Assert.Equal("1000$", Text("money"));
		Run("wait 2", "touch droite", "wait 2", "touch droite", "wait 2");
		// After two touches on droite, the menu is on page 3, the last of the four cars, and the
		// right arrow is hidden.
		Assert.Equal(3, GameObject.Find("select_menu").GetComponent<menuboost>().page);
		Assert.False(Shown("Camera/droite"));
		Run("swipe Left", "touch gauche", "wait 2");
		Assert.Equal("Rally", Text("name"));
		Assert.True(Shown("Camera/droite"));
	}

	[Fact]
	public void BuyShowsForAnUnownedCarThatTheMoneyCoversAndMarksItOwned()
	{
		Open("CarSelect", null, "wait 1", "swipe Left", "wait 2");
		Assert.False(Shown("Start"));
		// Street costs 400, so buying it takes the money from 1000 to 600.
		Run("touch buy");
		Assert.True(GameManager.me.car[1].igot);
		Assert.Equal(600, GameManager.me.money);
		Assert.Equal("600$", Text("money"));
		Assert.True(Shown("Start"));
		Assert.False(Shown("buy"));
		// At 100 the next car's cost of 800 is not covered. Its cost stays on show but buy does
		// not.
		GameManager.me.money = 100;
		Run("swipe Left", "wait 2");
		Assert.False(Shown("buy"));
		Assert.True(Shown("cost"));
	}

	[Fact]
	public void StartTakesTheCarOnShowToTheLevelOrAHostToLevelSelect()
	{
		Scenes.Open("CarSelect", null);
		// Owning car 1 before the first wait lets Start show on its page.
		GameManager.me.car[1].igot = true;
		Run("wait 1", "swipe Left", "wait 2", "touch Start");
		Assert.Equal(1, GameManager.me.incar);
		Assert.Equal("level", Application.loadedLevelName);
		Open("CarSelect", null, "wait 1");
		GameManager.me.multi = GameManager.me.iamserver = true;
		Run("touch Start");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void LevelGridHasTwentyButtonsInRowsOfFiveAndStartsTheTouchedLevel()
	{
		Open("LevelSelect", null, "wait 1");
		for (int n = 1; n <= 20; n++)
		{
			Assert.Equal("" + n, GameObject.Find(n + "/A_LevelText").GetComponent<TextMesh>().text);
			// The Stars child is shown only when that level has stars. For example, levelStars
			// gives level 1 three stars and level 5 none.
			Assert.Equal(GameManager.me.levelStars[n - 1] > 0, Shown(n + "/Stars"));
		}
		Vector3 seventh = GameObject.Find("7").transform.position;
		Assert.Equal(-16f, seventh.x);
		Assert.Equal(6f, seventh.y);
		Assert.Equal(74f, GameObject.Find("12").transform.position.x);
		Run("touch 7");
		Assert.Equal(7, GameManager.me.inlevel);
		Assert.Equal("parking2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPagesShowTheCostBuyAndStartTheLevelOnShow()
	{
		Open("LevelSelect", null, "wait 1");
		Assert.Equal("0$", Text("cost"));
		Assert.True(Shown("Start"));
		Assert.False(Shown("buy"));
		// The page 2 cost of 200 is costlvl[1], so a purchase leaves 300 − 200 = 100.
		GameManager.me.money = 300;
		Run("swipe Left", "wait 2");
		Assert.Equal("200$", Text("cost"));
		Assert.False(Shown("Start"));
		Run("touch buy");
		Assert.Equal(100, GameManager.me.money);
		Assert.True(Shown("Start"));
		Run("touch Start");
		Assert.Equal(2, GameManager.me.inlevel);
		Assert.Equal("parking2", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradeTakesCostTimesGroupUntilTheMoneyIsShortOrGroupEight()
	{
		// Upgrade 3 costs 50 + 10 × 3 = 80 and starts in group 1. The first touch takes 80 × 1 and
		// the second 80 × 2, which leaves group 3.
		Open("Boost", null, "wait 1", "touch 3", "touch 3");
		Assert.Equal(3, GameManager.me.stuff[3].group);
		Assert.Equal(1000 - 80 - 160, GameManager.me.money);
		// The next step would cost 80 × 3 = 240, one more than the money.
		GameManager.me.money = 239;
		Run("touch 3");
		Assert.Equal(3, GameManager.me.stuff[3].group);
		GameManager.me.money = 10000;
		// At group 8, a touch changes nothing even with ample money.
		GameManager.me.stuff[0].group = 8;
		Run("touch 0");
		Assert.Equal(8, GameManager.me.stuff[0].group);
		Assert.Equal(10000, GameManager.me.money);
	}

	[Fact]
	public void GroupSelectShowsTheGroupPagesBuysAllAndStartsTheLevelOnShow()
	{
		Open("GroupSelect", null, "wait 1");
		Assert.Equal("Street", GameObject.Find("image0").renderer.sharedMaterial.mainTexture.name);
		Assert.False(Shown("Camera/gauche"));
		Run("swipe Left");
		Assert.Equal("Street", Text("name"));
		Run("wait 1", "touch BuyAll");
		Assert.True(GameManager.me.car.TrueForAll(c => c.igot));
		Run("touch buy");
		// The money falls from 1000 to 800, a drop of 200, and igotlvl[1] goes from 1 to 0.
		Assert.Equal("800$", Text("money"));
		Assert.Equal(0, GameManager.me.igotlvl[1]);
		Run("touch Start");
		Assert.Equal(2, GameManager.me.inlevel);
		Assert.Equal("parking2", Application.loadedLevelName);
		Open("GroupSelect", null, "wait 1", "touch 12");
		Assert.Equal(12, GameManager.me.inlevel);
	}

	[Fact]
	public void GroupSelectInCarSelectBuysAndStartsWithTheCarOnShow()
	{
		Open("GroupSelect", null, "wait 1", "swipe Left", "wait 1");
		// The scene stays GroupSelect's while the level name says CarSelect.
		Application.loadedLevelName = "CarSelect";
		Run("touch buy");
		Assert.True(GameManager.me.car[1].igot);
		Assert.Equal(600, GameManager.me.money);
		Run("touch Start");
		Assert.Equal(1, GameManager.me.incar);
		Assert.Equal("level", Application.loadedLevelName);
	}

	[Fact]
	public void RankingShowsOneRowPerCarSortedByScore()
	{
		// In car order, the file gives scores of Rookie 120, Street 45, Rally 310 and Turbo 80.
		// Sorted from low to high, that is Street, Turbo, Rookie, Rally. Row i sits at y = i.
		Open("Ranking", Scores("120;300;4\n45;90;2\n310;310;7\n80;150;3\n"), "wait 1");
		string[] names = { "Street", "Turbo", "Rookie", "Rally" };
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(names[i], Text(i + "/name"));
			Assert.Equal((float)i, GameObject.Find("" + i).transform.position.y);
		}
		Assert.Equal("45", Text("0/score"));
		Assert.Equal("310", Text("3/best"));
		Assert.Equal("7", Text("3/play"));
		// HSController sets ready to 1 once the scores are in. Ranking then raises it to 3 after
		// showing them.
		Assert.Equal(3, GameObject.Find("Ranking").GetComponent<HSController>().ready);
	}

	[Fact]
	public void RankingShowsNoRowsWhenTheScoresCannotBeFetched()
	{
		// The missing file makes WWW set an error, so ready stays 0 and no rows are built.
		Open("Ranking", new Uri(Path.Combine(Path.GetTempPath(), "no-scores.txt")).AbsoluteUri, "wait 1");
		Assert.False(Shown("0"));
		Assert.Equal(0, GameObject.Find("Ranking").GetComponent<HSController>().ready);
	}

	[Fact]
	public void RankingPicksTheTeamCyclesGroupsBuysAllAndPages()
	{
		Open("Ranking", Scores("1;1;1\n"), "wait 1");
		Ranking ranking = GameObject.Find("Ranking").GetComponent<Ranking>();
		for (int i = 1; i <= 8; i++)
		{
			Run("touch groupbt");
			// The group goes 1 through 7 and wraps back to 0 on the eighth touch.
			Assert.Equal(i % 8, ranking.group);
		}
		Run("touch BuyAll", "swipe Left");
		Assert.True(GameManager.me.car.TrueForAll(c => c.igot));
		Assert.Equal(1, ranking.page);
		GameManager.me.coupe = 1;
		Run("wait 1", "touch image3");
		// With coupe at 1, image3 gives teamA 2 and the scene stays Ranking. With coupe at 0,
		// image2 gives teamA 1, a teamB in 0..3 and a load of Loading.
		Assert.Equal(2, GameManager.me.teamA);
		Assert.Equal("Ranking", Application.loadedLevelName);
		GameManager.me.coupe = 0;
		Run("touch image2");
		Assert.Equal(1, GameManager.me.teamA);
		Assert.InRange(GameManager.me.teamB, 0, 3);
		Assert.Equal("Loading", Application.loadedLevelName);
		// An empty score file still counts as fetched.
		Open("Ranking", Scores(""), "wait 1", "touch Start");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsShowTheActiveChoiceAndWrapToTheFirst()
	{
		// This first touch comes before any wait and leaves option 2 at index 0.
		Open("Options", null, "touch 2");
		Assert.Equal(0, GameManager.me.option[2].active);
		Run("wait 1", "touch 0");
		Assert.Equal("Off", Text("text0"));
		// Option 0 has two choices, so a second touch brings it back to On. Option 2 goes through
		// 0, 1 and 2 and then wraps to Low.
		Run("touch 0", "touch 2", "touch 2");
		Assert.Equal("On", Text("text0"));
		Assert.Equal("High", Text("text2"));
		Run("touch 2");
		Assert.Equal("Low", Text("text2"));
	}

	[Fact]
	public void DrivingButtonsSetTheAxesWhileHeldAndChangeSceneOnRelease()
	{
		Open("level", null, "hold haut");
		control drive = GameObject.Find("car").GetComponent<control>();
		Assert.Equal(1, drive.vertical);
		Run("release haut", "hold gauche");
		Assert.Equal(0, drive.vertical);
		Assert.Equal(-1, drive.horizontal);
		Run("release gauche", "hold bas", "hold droite");
		Assert.Equal(-1, drive.vertical);
		Assert.Equal(1, drive.horizontal);
		// While the car is inactive, releasing bas leaves vertical at -1.
		drive.gameObject.SetActive(false);
		Run("release bas");
		Assert.Equal(-1, drive.vertical);
		drive.gameObject.SetActive(true);
		Run("release next");
		// Releasing next loads the level again, which builds a new car and a new control.
		Assert.NotSame(drive, GameObject.Find("car").GetComponent<control>());
		UnityEngine.Object.Destroy(GameObject.Find("car"));
		Run("release back");
		Assert.Equal("level", Application.loadedLevelName);
		Open("level", null, "release back");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void StartUpCheckLogsTheFirstUpgradesAtk()
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		// The first upgrade's atk is 5 + 0 = 5.
		Open("Menu", null);
		Console.SetOut(console);
		Assert.Contains("test 5", log.ToString());
	}
}
