// The example plays the engine's part: it builds each screen's scene in code, with the objects that
// its script looks up and the values that the scene's inspector would hold. Scenes and art are engine
// assets that are not written here: textures are blank placeholders.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	static string scoresUrl;

	/// <summary>
	/// Starts a new game on the named scene, with the URL of the score page for Ranking if given,
	/// and runs its first frame.
	/// </summary>
	public static void Open(string level, string url)
	{
		Player.Clear();
		scoresUrl = url;
		Application.buildLevel = Build;
		Game();
		Prefabs();
		Application.LoadLevel(level);
		Player.Frame(Program.Step);
	}

	/// <summary>
	/// The game's state, kept across scenes.
	/// </summary>
	static void Game()
	{
		GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
		string[] cars = { "Rookie", "Street", "Rally", "Turbo" };
		for (int i = 0; i < cars.Length; i++)
		{
			Texture blank = new Texture();
			blank.name = cars[i];
			game.car.Add(new GameManager.Stuff { name = cars[i], texture = blank, speed = 120 + 30 * i, cost = 400 * i, group = i / 2, igot = i == 0 });
		}
		for (int i = 0; i < 8; i++)
		{
			game.stuff.Add(new GameManager.Stuff { name = "upgrade" + i, cost = 50 + 10 * i, group = 1, atk = 5 + i });
		}
		game.option.Add(new GameManager.Option { name = new List<string> { "On", "Off" } });
		game.option.Add(new GameManager.Option { name = new List<string> { "On", "Off" } });
		game.option.Add(new GameManager.Option { name = new List<string> { "Low", "Medium", "High" } });
		game.money = 1000;
		game.levelStars = new int[] { 3, 2, 3, 1, 0, 2, 0, 0, 1, 0, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		game.costlvl = new int[] { 0, 200, 400, 600 };
		game.igotlvl = new int[] { 0, 1, 1, 1 };
	}

	/// <summary>
	/// The prefabs that the scripts load from Resources.
	/// </summary>
	static void Prefabs()
	{
		GameObject button = new GameObject("BtContainer");
		Child("Locked", button);
		Child("Stars", button);
		Child("BtBase", button);
		Child("A_LevelText", button).AddComponent<TextMesh>();
		Resources.Register(button);
		GameObject rank = new GameObject("Rank");
		Child("image", rank).AddComponent<Renderer>();
		foreach (string label in new string[] { "name", "score", "best", "play" })
		{
			Child(label, rank).AddComponent<EasyFontTextMesh>();
		}
		Resources.Register(rank);
	}

	/// <summary>
	/// Builds the scene of that name; the others (Loading, parking2) are empty.
	/// </summary>
	static void Build(string level)
	{
		switch (level)
		{
			case "CarSelect":
			case "LevelSelect":
			case "Boost":
				menuboost menu = new GameObject("select_menu").AddComponent<menuboost>();
				menu.create = level == "LevelSelect";
				menu.ready = false;
				Labels("money", "name", "speed", "cost", "buy");
				new GameObject("Start");
				new GameObject("image").AddComponent<Renderer>();
				Arrows();
				for (int i = 0; level == "Boost" && i < 8; i++)
				{
					new GameObject("" + i);
				}
				break;
			case "GroupSelect":
				new GameObject("select_menu").AddComponent<groupselect>().ready = false;
				Labels("money", "cost", "name", "speed", "buy");
				new GameObject("Start");
				new GameObject("BuyAll");
				for (int i = 0; i < 4; i++)
				{
					new GameObject("image" + i).AddComponent<Renderer>();
				}
				Arrows();
				break;
			case "Ranking":
				GameObject ranking = new GameObject("Ranking");
				Ranking rank = ranking.AddComponent<Ranking>();
				rank.ready = false;
				rank.i1 = 0;
				rank.i2 = 1;
				rank.i3 = 2;
				rank.i4 = 3;
				HSController php = ranking.AddComponent<HSController>();
				php.url = scoresUrl ?? php.url;
				Labels("group");
				new GameObject("Start");
				new GameObject("BuyAll");
				new GameObject("groupbt");
				for (int i = 1; i <= 4; i++)
				{
					new GameObject("image" + i).AddComponent<Renderer>();
				}
				new GameObject("select_menu");
				break;
			case "Options":
				new GameObject("Options").AddComponent<menuoption>().ready = false;
				for (int i = 0; i < GameManager.me.option.Count; i++)
				{
					Labels("text" + i);
					new GameObject("" + i);
				}
				break;
			case "level":
				new GameObject("car").AddComponent<control>();
				foreach (string button in new string[] { "haut", "bas", "gauche", "droite", "next", "back" })
				{
					new GameObject(button).AddComponent<EasyButton>();
				}
				break;
			case "Menu":
				new GameObject("Menu").AddComponent<Secure>();
				break;
		}
	}

	static void Labels(params string[] names)
	{
		foreach (string name in names)
		{
			new GameObject(name).AddComponent<EasyFontTextMesh>();
		}
	}

	static void Arrows()
	{
		GameObject camera = new GameObject("Camera");
		Child("gauche", camera);
		Child("droite", camera);
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
