using System;
using System.Collections;

namespace BFToolBox
{
	/// <summary>
	/// Talks to the central BFToolBox web service. TODO(issue 3): skeleton only.
	/// </summary>
	public class QueryBFToolBoxServer
	{
		public Language currLanguage = new Language();

		public string requestServer(string url, int timeout) { return null; }
		public GameServerList queryServerList(string gameType, string filter) { return null; }
		public void updateServerInList(GameServer currServer) { }
		public ArrayList getPlayerStaus(string playerName, string gameType) { return null; }
		public void updatePlayerServer(object param) { }
		public void logClientPlayer(string playerName, string gameType) { }
	}
}
