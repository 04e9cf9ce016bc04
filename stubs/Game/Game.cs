// Stand-in for a game's executable (BF2.exe, BF2142.exe), which can't run here. It appends its
// working folder and its command line to Game.log beside it, then exits.
// A user sets it as the game's executable and folder in the program's options (GameExe,
// GameStartupPath); Mono runs it when the program starts the game.
using System;
using System.IO;

namespace BFToolBox.Stubs
{
	public class Game
	{
		public static void Main(string[] args)
		{
			string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Game.log");
			File.AppendAllText(log, Environment.CurrentDirectory + "\n" + Environment.CommandLine + "\n");
		}
	}
}
