using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's one state, kept across scenes: cars, upgrades, options, money and the current choices.
/// The values are set in the scene.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager me;

	/// <summary>
	/// A car (or an upgrade in stuff): its texture, speed and cost, whether it is owned, its group and
	/// its scores from the server.
	/// </summary>
	public class Stuff
	{
		public string name;
		public Texture texture;
		public int speed;
		public int cost;
		public bool igot;
		public int group;
		public int score;
		public int best;
		public int play;
		public int atk;
	}

	/// <summary>
	/// An option: the names of its choices and the index of the one shown.
	/// </summary>
	public class Option
	{
		public List<string> name=new List<string>();
		public int active;
	}

	public List<Stuff> car=new List<Stuff>();
	public List<Stuff> stuff=new List<Stuff>();
	public List<Option> option=new List<Option>();
	public int money;
	public int teamA;
	public int teamB;
	public int coupe;
	public int incar;
	public int inlevel;
	public bool iamserver;
	public bool multi;
	public int[] levelStars;
	public int[] costlvl;
	public int[] igotlvl;

	void Awake()
	{
		me=this;
		DontDestroyOnLoad(gameObject);
	}
}
