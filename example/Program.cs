// Starts the game: the main menu opens, then each line typed (or piped) on standard input is one
// command. Usage: dotnet run --project example -- <map file> [--screen WxH] [--language Name]
using System;
using UnityEngine;

public static class Program {
	public static int Main (string[] args) {
		string map = null;
		int width = 1280, height = 720;
		SystemLanguage language = SystemLanguage.English;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--screen" && i + 1 < args.Length) {
				string[] size = args[++i].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			} else if (args[i] == "--language" && i + 1 < args.Length) {
				language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i]);
			} else {
				map = args[i];
			}
		}
		if (map == null) {
			Console.WriteLine("Usage: dotnet run --project example -- <map file> [--screen WxH] [--language Name]");
			return 1;
		}
		Host.Start(map, width, height, language);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			if (!Host.Execute(line)) break;
		}
		return 0;
	}
}
