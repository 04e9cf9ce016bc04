using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

namespace BFToolBox
{
	/// <summary>
	/// Talks to the central BFToolBox web service at the appSettings address "webserverPath".
	/// Each request is a plain GET of a named page with URL-encoded values; each reply is plain
	/// text, a server or player as one line of name=value pairs joined by '&amp;'.
	/// </summary>
	public class QueryBFToolBoxServer
	{
		public Language currLanguage = new Language();

		private string webserverPath = System.Configuration.ConfigurationManager.AppSettings["webserverPath"];
		private const int timeout = 10000;

		/// <summary>
		/// Returns the reply text of a GET, or null when the service can't be reached.
		/// </summary>
		public string requestServer(string url, int timeout)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Timeout = timeout;
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
					return reader.ReadToEnd();
				}
			}
			catch (WebException)
			{
				return null;
			}
		}

		/// <summary>
		/// The game's Normal servers the service holds that match the filter. The filter is sent
		/// as it stands: getQueryFilter has already written '+' as "%2B".
		/// </summary>
		public GameServerList queryServerList(string gameType, string filter)
		{
			string reply = requestServer(webserverPath + "getServerList.php?game=" + esc(gameType) + "&filter=" + filter, timeout);
			if (reply == null)
				return null;
			GameServerList list = new GameServerList();
			foreach (string line in reply.Split('\n'))
			{
				if (line.Trim() == "")
					continue;
				GameServer currServer = new GameServer();
				currServer.ServerListType = GameServer.ListType.Normal;
				currServer.GameType = (GameServer.ServerGametype)Enum.Parse(typeof(GameServer.ServerGametype), gameType);
				foreach (string[] pair in parse(line))
				{
					switch (pair[0])
					{
						case "ip":
							currServer.ServerIP = pair[1];
							break;
						case "queryport":
							currServer.ServerQueryPort = Convert.ToInt32(pair[1]);
							break;
						case "gameport":
							currServer.ServerGamePort = Convert.ToInt32(pair[1]);
							break;
						case "country":
							currServer.Country = pair[1];
							break;
						default:
							GameServerProperty currProperty = new GameServerProperty();
							currProperty.PropertyName = pair[0].Substring(2);
							currProperty.PropertyValue = pair[1];
							currServer.PropertyList.Add(currProperty);
							break;
					}
				}
				list.Add(currServer);
			}
			return list;
		}

		/// <summary>
		/// Uploads a refreshed server: address, ports, game type, country, properties ("p_" before
		/// each name) and player names.
		/// </summary>
		public void updateServerInList(GameServer currServer)
		{
			string query = "game=" + esc(currServer.GameType.ToString()) + "&ip=" + esc(currServer.ServerIP)
				+ "&queryport=" + currServer.ServerQueryPort + "&gameport=" + currServer.ServerGamePort + "&country=" + esc(currServer.Country);
			foreach (GameServerProperty currProperty in currServer.PropertyList)
				query += "&" + esc("p_" + currProperty.PropertyName) + "=" + esc(currServer.getPropertyByName(currProperty.PropertyName));
			foreach (Player currPlayer in currServer.PlayerList)
				query += "&player=" + esc(currPlayer.PlayerName);
			requestServer(webserverPath + "updateServer.php?" + query, timeout);
		}

		/// <summary>
		/// The server the service knows for the player: [0] name, [1] IP, [2] game port, [3] query
		/// port; null when it knows none or can't be reached.
		/// </summary>
		public ArrayList getPlayerStatus(string playerName, string gameType)
		{
			string reply = requestServer(webserverPath + "getPlayerStatus.php?game=" + esc(gameType) + "&player=" + esc(playerName), timeout);
			if (reply == null || reply.Trim() == "")
				return null;
			ArrayList status = new ArrayList(new string[] { playerName, "", "", "" });
			foreach (string[] pair in parse(reply.Trim()))
			{
				int index = Array.IndexOf(new string[] { "player", "ip", "gameport", "queryport" }, pair[0]);
				if (index != -1)
					status[index] = pair[1];
			}
			if ((string)status[1] == "")
				return null;
			return status;
		}

		/// <summary>
		/// Runs as a thread: param is string[] { player, game type, IP, query port } of the server
		/// the player just joined.
		/// </summary>
		public void updatePlayerServer(object param)
		{
			string[] values = (string[])param;
			requestServer(webserverPath + "updatePlayerServer.php?player=" + esc(values[0]) + "&game=" + esc(values[1])
				+ "&ip=" + esc(values[2]) + "&queryport=" + esc(values[3]), timeout);
		}

		/// <summary>
		/// Reports the player of this client.
		/// </summary>
		public void logClientPlayer(string playerName, string gameType)
		{
			requestServer(webserverPath + "logClientPlayer.php?player=" + esc(playerName) + "&game=" + esc(gameType), timeout);
		}

		private static string esc(string value)
		{
			return Uri.EscapeDataString(value == null ? "" : value);
		}

		/// <summary>
		/// Splits a reply line "name=value&amp;name=value" into decoded pairs, in their order.
		/// </summary>
		private static ArrayList parse(string line)
		{
			ArrayList pairs = new ArrayList();
			foreach (string pair in line.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq != -1)
					pairs.Add(new string[] { Uri.UnescapeDataString(pair.Substring(0, eq)), Uri.UnescapeDataString(pair.Substring(eq + 1)) });
			}
			return pairs;
		}
	}
}
