// Stands in for the Unity player's start: `dotnet run --project host [commands.txt] [--prefs FILE]`.
using System;
using System.IO;

namespace DreamLife.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string prefs = "DreamLife.prefs", script = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
				else script = args[i];
			}
			Host host = new Host(Console.Out, prefs);
			host.Start();
			using (TextReader input = script == null ? Console.In : new StreamReader(script))
				host.RunScript(input);
			host.Stop();
			return 0;
		}
	}
}
