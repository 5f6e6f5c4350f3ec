// The scenes of the start, built from the project's own components.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	public static readonly string[] Names = { "kpay", "plasma", "asiapay", "smk", "cmbilling" };

	public static void Build(string level, string payMethod)
	{
		switch (level)
		{
			case "kpay": Sample<gui, KPayPluginMsgManager>(); break;
			case "plasma": Sample<PlasmaSampleGui, PlasmaPluginMsgManager>(); break;
			case "asiapay": Sample<asiapaygui, AsiaPayPluginMsgManager>(); break;
			case "smk": Sample<smkSample, SMKPluginMsgManager>(); break;
			case "cmbilling": CmBilling(); break;
		}
	}

	// A scene's own command; null when it was taken.
	public static string Command(string[] words)
	{
		return "unknown command " + words[0];
	}

	// What the report adds to the scene's name.
	public static string State()
	{
		return "";
	}

	// A plug-in's sample screen and its message manager.
	static void Sample<TScreen, TManager>() where TScreen : Component where TManager : Component
	{
		new GameObject("SampleScreen").AddComponent<TScreen>();
		new GameObject("MsgManager").AddComponent<TManager>();
	}

	// Runs CmBillingAndroid's calls once each and prints their answers.
	static void CmBilling()
	{
		CmBillingAndroid billing = CmBillingAndroid.Instance;
		billing.InitializeApp();
		Console.WriteLine("InitializeApp()");
		billing.InitializeApp(30);
		Console.WriteLine("InitializeApp(30)");
		Console.WriteLine("GetActivateFlag(\"001\") = " + billing.GetActivateFlag("001"));
		billing.SetActivateFlag("001", true);
		Console.WriteLine("SetActivateFlag(\"001\", true); GetActivateFlag(\"001\") = " + billing.GetActivateFlag("001"));
		Console.WriteLine("IsMusicEnabled() = " + billing.IsMusicEnabled());
		Console.WriteLine("GetBillingResult(\"002\") before billing = " + billing.GetBillingResult("002"));
		billing.RunBillingView(true, false, "002");
		Console.WriteLine("RunBillingView(true, false, \"002\"); GetBillingResult(\"002\") = " + billing.GetBillingResult("002") + " (FAILED is " + CmBillingAndroid.BillingResult.FAILED + ")");
		billing.ExitWithUI();
		Console.WriteLine("ExitWithUI()");
		billing.Exit();
		Console.WriteLine("Exit()");
	}
}
