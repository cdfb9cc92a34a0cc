using UnityEngine;

public class Secure : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Expects at least one entry in stuff; an empty list throws here.
		Debug.Log("test "+GameManager.me.stuff[0].atk);
	}
}
