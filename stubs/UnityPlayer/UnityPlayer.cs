// Stand-in for the Java class com.unity3d.player.UnityPlayer (Unity's Android player, not here): the activity
// that the plug-in scripts hand to the plug-ins, and UnitySendMessage, by which the plug-in stand-ins answer
// the game. As on Android, an answer arrives on the next frame: the object of that name gets
// SendMessage(method, message).
using UnityEngine;

namespace com.unity3d.player {
	public class UnityPlayer {
		// The game's Android activity; the plug-in stand-ins only keep it.
		public class Activity {
			public override string ToString() { return "UnityPlayerActivity"; }
		}

		public static object currentActivity = new Activity();

		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			Engine.Post(() => Deliver(objectName, methodName, message));
		}

		private static void Deliver(string objectName, string methodName, string message)
		{
			GameObject target = GameObject.Find(objectName);
			if (target == null)
			{
				Debug.Log("UnitySendMessage: no object named \"" + objectName + "\" for " + methodName + "(" + message + ")");
				return;
			}
			target.SendMessage(methodName, message);
		}
	}
}
