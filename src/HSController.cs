using UnityEngine;
using System.Collections;

/// <summary>
/// Score server client: fetches the score page, one line per car in the order of GameManager.me.car,
/// each "score;best;play", and fills the cars with it.
/// </summary>
public class HSController : MonoBehaviour
{
	public string url="http://localhost/scores.txt";
	// Set to 1 once the scores are in; Ranking sets it to 3 when it has shown them.
	public int ready=0;

	public IEnumerator GetScores()
	{
		WWW www=new WWW(url);
		yield return www;
		if(www.error!=null)
		{
			Debug.Log(www.error);
		}
		else
		{
			string[] lines=www.text.Split(new char[]{'\n'},System.StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<lines.Length && i<GameManager.me.car.Count;i++)
			{
				string[] s=lines[i].Trim().Split(';');
				GameManager.me.car[i].score=int.Parse(s[0]);
				GameManager.me.car[i].best=int.Parse(s[1]);
				GameManager.me.car[i].play=int.Parse(s[2]);
			}
			ready=1;
		}
	}
}
