// What every test starts from: an empty engine, plug-ins not yet initialised, payments unpaid.
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A scene test fails too when a script threw during it.
public class SceneTest : System.IDisposable
{
	public void Dispose() { Assert.Empty(Engine.errors); }
}

public static class Fresh
{
	public static Host Scene(string name, string payMethod = null)
	{
		Debug.quiet = true;
		com.albelix.PaymentStandIn.answerPaid = false;
		foreach (System.Type plugin in typeof(KPayPlugin).Assembly.GetTypes())
		{
			FieldInfo f = plugin.GetField("_pluginObject", BindingFlags.Static | BindingFlags.NonPublic);
			if (f != null) f.SetValue(null, null);
		}
		object smk = com.albelix.unitysmk.UnitySMKPlugin.instance();
		((System.Collections.IDictionary)smk.GetType().GetField("orders", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(smk)).Clear();
		Host host = new Host();
		Application.platform = RuntimePlatform.Android;
		com.albelix.unitycm.UnityCMPlugin.backgroundMusic = true;
		GameConfig.IS_ENABLE_MUSIC = true;
		Assert.True(host.Open(name, payMethod));
		return host;
	}

	// Runs the commands; the report after the last one.
	public static string Run(this Host host, params string[] lines)
	{
		string report = null;
		foreach (string line in lines) report = host.Run(line);
		return report;
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// Sends a native answer to the named receiver and runs the frame that delivers it.
	public static void Answer(string receiver, string method, string text)
	{
		com.unity3d.player.UnityPlayer.UnitySendMessage(receiver, method, text);
		Engine.Frame();
	}
}
