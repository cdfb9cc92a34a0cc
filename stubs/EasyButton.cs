// Stand-in for EasyButton, not the library: a button component that raises the static events with
// its object's name, On_ButtonDown when it is held, On_ButtonPress each frame while it is held and
// On_ButtonUp when it is let go.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public delegate void ButtonHandler(string buttonName);

	public static event ButtonHandler On_ButtonDown;
	public static event ButtonHandler On_ButtonPress;
	public static event ButtonHandler On_ButtonUp;

	bool held;

	public void Hold()
	{
		held = true;
		Raise(On_ButtonDown);
	}

	public void Release()
	{
		held = false;
		Raise(On_ButtonUp);
	}

	void Update()
	{
		if (held)
		{
			Raise(On_ButtonPress);
		}
	}

	void Raise(ButtonHandler handler)
	{
		if (handler != null)
		{
			handler(gameObject.name);
		}
	}
}
