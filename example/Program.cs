// The host: does what the Unity player does. It starts at scene0, builds each scene's objects,
// runs frames and reads one command a line from standard input.
using System;

static class Program {
	static void Main (string[] args) {
		int width = 480, height = 800;
		bool android = false;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--android") android = true;
			if (args[i] == "--screen" && i + 1 < args.Length) {
				string[] wh = args[++i].Split('x');
				width = int.Parse(wh[0]);
				height = int.Parse(wh[1]);
			}
		}
		Host host = new Host("playerprefs.txt", android, width, height);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string output = host.Run(line);
			if (output == null) break;
			if (output.Length > 0) Console.Write(output);
		}
	}
}
