using UnityEngine;

public class Secure : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Expects at least one entry in stuff; an empty list throws here.
	    System.Collections.Generic.List<GameManager.Stuff> olol = GameManager.me.stuff;
		Debug.Log("test "+olol[0].atk);
	}
}
