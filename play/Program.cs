// Starts the game on the console: `dotnet run --project play -- [SCENE]`, then commands on stdin.
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Scenes.Setup("playerprefs.txt");
		Engine.LoadScene(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = System.Console.ReadLine()) != null)
			if (!Commands.Run(line)) break;
		return 0;
	}
}
