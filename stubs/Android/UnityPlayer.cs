// Stand-in for the engine's Android player class: the current activity, and UnitySendMessage,
// which hands a plug-in's answer to the active GameObject of that name at the next frame.
namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static readonly object currentActivity = new object();

		public static void UnitySendMessage(string objectName, string method, string text)
		{
			UnityEngine.Engine.QueueMessage(objectName, method, text);
		}
	}
}
