// Stand-in for the central service's server list and player locations: keeps the servers clients
// upload (keyed by game, IP and query port) and the players' reported servers, and answers the
// server list of a game filtered by the client's filter text, and a player's server.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace BFToolBox.Stubs
{
	public partial class CentralServer
	{
		private class StoredServer
		{
			public string Game, Ip, QueryPort, GamePort, Country;
			public Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			public string[] Players;
			public DateTime Time;
		}

		/// <summary>A player's last reported server (Ip null: only seen using a client).</summary>
		private class Location
		{
			public string Ip, QueryPort;
			public DateTime Time;
		}

		private readonly Dictionary<string, StoredServer> servers = new Dictionary<string, StoredServer>();
		private readonly Dictionary<string, Location> locations = new Dictionary<string, Location>();

		private void RegisterServerList()
		{
			handlers["updateServer.php"] = UpdateServer;
			handlers["getServerList.php"] = GetServerList;
			handlers["updatePlayerServer.php"] = q =>
			{
				locations[q["game"] + "|" + q["player"]] = new Location { Ip = q["ip"], QueryPort = q["queryport"], Time = DateTime.UtcNow };
				return "OK";
			};
			handlers["logClientPlayer.php"] = q =>
			{
				if (!locations.ContainsKey(q["game"] + "|" + q["player"]))
					locations[q["game"] + "|" + q["player"]] = new Location { Time = DateTime.UtcNow };
				return "OK";
			};
			handlers["getPlayerStatus.php"] = GetPlayerStatus;
		}

		private string UpdateServer(NameValueCollection q)
		{
			StoredServer server = new StoredServer { Game = q["game"], Ip = q["ip"], QueryPort = q["queryport"], GamePort = q["gameport"], Country = q["country"], Time = DateTime.UtcNow };
			foreach (string key in q.AllKeys)
				if (key != null && key.StartsWith("p_") && key.Length > 2)
					server.Properties[key.Substring(2)] = q[key];
			server.Players = q.GetValues("player") ?? new string[0];
			// The game port the server itself reports wins over the client's, which is 0 for a server known only by its query port.
			if (server.Properties.ContainsKey("hostport"))
				server.GamePort = server.Properties["hostport"];
			servers[server.Game + "|" + server.Ip + "|" + server.QueryPort] = server;
			return "OK";
		}

		/// <summary>
		/// The filter is a DataTable.Select expression over the property names. A column compared
		/// with 'True'/'False' is Boolean (servers report 0/1), one whose values are all whole
		/// numbers is Int64 (missing values 0), else String; every name the filter uses gets a column
		/// (no stored value at all: String, empty, so it matches nothing).
		/// </summary>
		private string GetServerList(NameValueCollection q)
		{
			string filter = q["filter"] ?? "";
			List<StoredServer> list = servers.Values.Where(s => s.Game == q["game"]).ToList();
			HashSet<string> boolNames = new HashSet<string>(Regex.Matches(filter, @"(\w+)\s*=\s*'(True|False)'", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Groups[1].Value), StringComparer.OrdinalIgnoreCase);
			HashSet<string> names = new HashSet<string>(list.SelectMany(s => s.Properties.Keys), StringComparer.OrdinalIgnoreCase) { "country" };
			string[] words = { "and", "or", "not", "like", "in", "is", "null", "true", "false" };
			foreach (Match m in Regex.Matches(Regex.Replace(filter, "'[^']*'", ""), @"[A-Za-z_]\w*"))
				if (!words.Contains(m.Value.ToLower()))
					names.Add(m.Value);

			DataTable table = new DataTable();
			table.Columns.Add(" index", typeof(int));
			foreach (string name in names)
			{
				long n;
				if (boolNames.Contains(name))
					table.Columns.Add(name, typeof(bool));
				else if (list.Any(s => Value(s, name) != "") && list.All(s => Value(s, name) == "" || long.TryParse(Value(s, name), out n)))
					table.Columns.Add(name, typeof(long)).DefaultValue = 0L;
				else
					table.Columns.Add(name, typeof(string));
			}
			for (int i = 0; i < list.Count; i++)
			{
				DataRow row = table.NewRow();
				row[0] = i;
				foreach (string name in names)
				{
					string value = Value(list[i], name);
					long n;
					bool b;
					if (value == "")
						continue;
					if (table.Columns[name].DataType == typeof(bool))
						row[name] = long.TryParse(value, out n) ? n != 0 : bool.TryParse(value, out b) ? (object)b : DBNull.Value;
					else if (table.Columns[name].DataType == typeof(long))
						row[name] = long.Parse(value);
					else
						row[name] = value;
				}
				table.Rows.Add(row);
			}

			DataRow[] rows;
			try
			{
				rows = table.Select(filter);
			}
			catch (Exception e)
			{
				Console.WriteLine("Filter not understood: " + filter + " (" + e.Message + ")");
				rows = new DataRow[0];
			}
			return string.Concat(rows.OrderBy(r => (int)r[0]).Select(r => Line(list[(int)r[0]]) + "\n"));
		}

		private static string Value(StoredServer server, string name)
		{
			if (name.Equals("country", StringComparison.OrdinalIgnoreCase))
				return server.Country ?? "";
			string value;
			return server.Properties.TryGetValue(name, out value) ? value : "";
		}

		private static string Line(StoredServer server)
		{
			string line = "ip=" + Esc(server.Ip) + "&queryport=" + Esc(server.QueryPort) + "&gameport=" + Esc(server.GamePort) + "&country=" + Esc(server.Country);
			foreach (KeyValuePair<string, string> p in server.Properties)
				line += "&" + Esc("p_" + p.Key) + "=" + Esc(p.Value);
			return line;
		}

		/// <summary>The newer of the player's reported server and the uploaded servers listing the player.</summary>
		private string GetPlayerStatus(NameValueCollection q)
		{
			string player = q["player"];
			Location location;
			locations.TryGetValue(q["game"] + "|" + player, out location);
			StoredServer listed = servers.Values.Where(s => s.Game == q["game"] && s.Players.Contains(player)).OrderBy(s => s.Time).LastOrDefault();
			string ip = null, queryPort = null;
			if (listed != null && (location == null || location.Ip == null || listed.Time > location.Time))
			{
				ip = listed.Ip;
				queryPort = listed.QueryPort;
			}
			else if (location != null && location.Ip != null)
			{
				ip = location.Ip;
				queryPort = location.QueryPort;
			}
			if (ip == null)
				return location == null ? "" : "player=" + Esc(player);
			StoredServer server;
			servers.TryGetValue(q["game"] + "|" + ip + "|" + queryPort, out server);
			return "player=" + Esc(player) + "&ip=" + Esc(ip) + "&gameport=" + Esc(server == null ? "" : server.GamePort) + "&queryport=" + Esc(queryPort);
		}

		private static string Esc(string value)
		{
			return Uri.EscapeDataString(value ?? "");
		}
	}
}
