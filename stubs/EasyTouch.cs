// Stand-in for EasyTouch, not the library: the Gesture that the scripts read, and a touch or a swipe
// broadcast to the scene's objects as On_TouchStart and On_SwipeEnd, as its broadcast mode does.
using UnityEngine;

public class Gesture
{
	public GameObject pickObject;
	public EasyTouch.SwipeType swipe;
}

public static class EasyTouch
{
	public enum SwipeType
	{
		None,
		Left,
		Right,
		Up,
		Down
	}

	/// <summary>
	/// A touch on the active object of that name; with none, it picks nothing.
	/// </summary>
	public static void Touch(string objectName)
	{
		Gesture gesture = new Gesture();
		gesture.pickObject = GameObject.Find(objectName);
		Player.Broadcast("On_TouchStart", gesture);
	}

	public static void Swipe(SwipeType swipe)
	{
		Gesture gesture = new Gesture();
		gesture.swipe = swipe;
		Player.Broadcast("On_SwipeEnd", gesture);
	}
}
