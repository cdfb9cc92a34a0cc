// The example's host loop: opens the scene named on the command line, then runs the commands read
// from stdin, one a line, each followed by one frame: touch NAME, swipe Left|Right, hold NAME,
// release NAME, wait SECONDS and show.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The length of a frame, in seconds.
	/// </summary>
	public const float Step = 0.02f;

	public static void Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: example SCENE [SCORES_URL] < commands.txt");
			return;
		}
		Scenes.Open(args[0], args.Length > 1 ? args[1] : null);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Run(string command)
	{
		string[] words = command.Trim().Split(' ');
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "touch":
				EasyTouch.Touch(arg);
				break;
			case "swipe":
				EasyTouch.Swipe((EasyTouch.SwipeType)Enum.Parse(typeof(EasyTouch.SwipeType), arg));
				break;
			case "hold":
				GameObject.Find(arg).GetComponent<EasyButton>().Hold();
				break;
			case "release":
				GameObject.Find(arg).GetComponent<EasyButton>().Release();
				break;
			case "wait":
				float end = Time.time + float.Parse(arg);
				while (Time.time < end)
				{
					Player.Frame(Step);
				}
				break;
			case "show":
				Console.Write(Show());
				break;
		}
		Player.Frame(Step);
	}

	/// <summary>
	/// The screen: each active object's path, with its text where it has one, then the game's state.
	/// </summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		foreach (GameObject g in Player.scene.Where(g => g.activeInHierarchy))
		{
			EasyFontTextMesh label = g.GetComponent<EasyFontTextMesh>();
			TextMesh mesh = g.GetComponent<TextMesh>();
			screen.AppendLine(Path(g) + (label != null ? ": " + label.Text : mesh != null ? ": " + mesh.text : ""));
		}
		GameManager game = GameManager.me;
		screen.AppendLine("level " + Application.loadedLevelName + ", money " + game.money + ", incar " + game.incar + ", inlevel " + game.inlevel + ", teamA " + game.teamA + ", teamB " + game.teamB);
		screen.AppendLine("igot " + string.Join(" ", game.car.Select(c => c.igot)));
		screen.AppendLine("upgrades " + string.Join(" ", game.stuff.Select(s => s.group)));
		screen.AppendLine("options " + string.Join(" ", game.option.Select(o => o.name[o.active])));
		control drive = Player.scene.Select(g => g.GetComponent<control>()).FirstOrDefault(c => c != null);
		if (drive != null)
		{
			screen.AppendLine("vertical " + drive.vertical + ", horizontal " + drive.horizontal);
		}
		return screen.ToString();
	}

	static string Path(GameObject g)
	{
		return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
	}
}
