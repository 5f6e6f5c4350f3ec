// The start: does the engine's host part. It builds the named scene, then reads one command a
// line from standard input and prints what the scene shows after each.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: example SCENE [PAYMETHOD [PLATFORM]]; scenes: " + string.Join(", ", Scenes.Names));
			return 2;
		}
		Host host = new Host();
		if (args.Length > 2) UnityEngine.Application.platform = (UnityEngine.RuntimePlatform)Enum.Parse(typeof(UnityEngine.RuntimePlatform), args[2], true);
		if (!host.Open(args[0], args.Length > 1 ? args[1] : null))
		{
			Console.WriteLine("unknown scene " + args[0] + "; scenes: " + string.Join(", ", Scenes.Names));
			return 2;
		}
		Console.Write(host.Report());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Console.Write(host.Run(line));
		}
		return 0;
	}
}
