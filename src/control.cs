/*
 * Turns EasyButton events into axis values, vertical and horizontal, each -1, 0 or 1, and into
 * scene loads. Handlers are attached in OnEnable and detached in OnDisable and OnDestroy, so the
 * static events stop calling this component once it is off. Holding a direction button sets its
 * axis, and releasing it sets that axis back to 0. Releasing next or back loads a scene.
 */
using UnityEngine;

public class control : MonoBehaviour {
	

	// Use this for initialization
	private GameManager GameManager;
	public float vertical;
	public float horizontal;
	void Start () {
		vertical = 0;
		horizontal = 0;
		
	}
	
	/* Mobil :( */

	void OnEnable() {
		EasyButton.On_ButtonDown += this.On_ButtonDown;
		EasyButton.On_ButtonPress += this.On_ButtonPress;
		EasyButton.On_ButtonUp += this.On_ButtonUp;
	}
	
	void OnDisable() {
		EasyButton.On_ButtonDown -= this.On_ButtonDown;
		EasyButton.On_ButtonPress -= this.On_ButtonPress;
		EasyButton.On_ButtonUp -= this.On_ButtonUp;
	}
	
	void OnDestroy() {
		// Detaching again here has no effect if OnDisable already removed the handlers.
		EasyButton.On_ButtonDown -= this.On_ButtonDown;
		EasyButton.On_ButtonPress -= this.On_ButtonPress;
		EasyButton.On_ButtonUp -= this.On_ButtonUp;
	
	}
	

	void On_ButtonDown( string buttonName ){
	
	}
	
	
	void On_ButtonPress( string buttonName ){
		Debug.Log("ok ");
		if (buttonName == "haut")
		{
			 vertical = 1;
		}
		else if (buttonName == "bas")
		{
			 vertical = -1;
		}
		else if (buttonName == "gauche")
		{
			 horizontal = -1;
		}
		else if (buttonName == "droite")
		{
			 horizontal = +1;
		}
		else if (buttonName == "next")
		{
			
		}
		else if (buttonName == "back")
		{
			
		}
	}
	
	
	void On_ButtonUp ( string buttonName ){
		// Releasing either button of an axis zeros that axis, whatever value the other button set.
		if (buttonName == "haut")
		{
			 vertical = 0;
		}
		else if (buttonName == "bas")
		{
			 vertical = 0;
		}
		else if (buttonName == "gauche")
		{
			 horizontal = 0;
		}
		else if (buttonName == "droite")
		{
			 horizontal = 0;
		}
		else if (buttonName == "next")
		{
		Application.LoadLevel("level");
		}
		else if (buttonName == "back")
		{
		Application.LoadLevel("Menu");
		}}

}
