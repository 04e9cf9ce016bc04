// Stand-in for a Battlefield 2 / 2142 game server's status query port (GameSpy 3 style UDP
// queries, as src/QuerySocket.cs sends them), since no game server can run here. It listens on
// 127.0.0.1 and answers:
//  - the bf2 status request ("þý\0" + 4-char id + "ÿÿÿ\x01", text the program encodes with
//    Encoding.Default) with the full status;
//  - the bf2142 challenge request ("þý\t" + id ...) with '\t' + the id + a new challenge number
//    as text + '\0';
//  - the bf2142 status request (bytes FE FD 00, id, the challenge in bytes 7..10, FF FF FF 01)
//    with the full status, if the challenge is the one this client was given.
// Anything else gets no answer. The status comes from the description file, read at each query:
//   name=value          a server property (hostname, mapname, numplayers, bf2_team1, ...)
//   player=name;team[;score[;ping]]
//   team=name[;score]
//   packets=3           the status goes out as three packets instead of one (see below)
// '#' starts a comment line. The reply is one packet (number 0x80, the last and only one): the
// properties, then the players' lists (player_, score_, ping_, team_), then the teams' (team_t,
// score_t). With packets=3 it is sent as packet 0 (the properties), packet 1 (player_, score_,
// ping_) and the last, 0x82 (team_ and the teams), in that order.
// Start: mono GameServer.exe <port> <description file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BFToolBox.Stubs
{
	public class GameServer
	{
		private readonly string file;
		private readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
		private readonly Dictionary<string, int> challenges = new Dictionary<string, int>();
		private readonly Random random = new Random();

		/// <summary>Port 0 takes a free port; Port tells which after Start.</summary>
		public GameServer(int port, string descriptionFile)
		{
			file = descriptionFile;
			socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
		}

		public int Port { get { return ((IPEndPoint)socket.LocalEndPoint).Port; } }

		public static void Main(string[] args)
		{
			GameServer server = new GameServer(int.Parse(args[0]), args[1]);
			server.Start();
			Console.WriteLine("Game server stand-in on 127.0.0.1:" + server.Port + " from " + args[1]);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			Thread loop = new Thread(() =>
			{
				byte[] buffer = new byte[1400];
				while (true)
				{
					EndPoint client = new IPEndPoint(IPAddress.Any, 0);
					int n;
					try { n = socket.ReceiveFrom(buffer, ref client); }
					catch (SocketException) { continue; }
					catch (ObjectDisposedException) { return; }
					List<byte[]> reply = Answer(buffer, n, client.ToString());
					if (reply != null)
					{
						try { foreach (byte[] packet in reply) socket.SendTo(packet, client); }
						catch (ObjectDisposedException) { return; }
						catch (SocketException) { }
					}
				}
			});
			loop.IsBackground = true;
			loop.Start();
		}

		public void Stop()
		{
			socket.Close();
		}

		private List<byte[]> Answer(byte[] data, int n, string client)
		{
			string text = Encoding.Default.GetString(data, 0, n);
			if (text.StartsWith("þý\t") && text.Length >= 7)
			{
				int challenge = random.Next(1, int.MaxValue);
				lock (challenges) challenges[client] = challenge;
				return new List<byte[]> { Encoding.Default.GetBytes("\t" + text.Substring(3, 4) + challenge + "\0") };
			}
			if (text.StartsWith("þý\0") && text.Length == 11 && text.EndsWith("ÿÿÿ\x01"))
			{
				return Status(Encoding.Default.GetBytes(text.Substring(3, 4)));
			}
			if (n == 15 && data[0] == 0xFE && data[1] == 0xFD && data[2] == 0
				&& data[11] == 0xFF && data[12] == 0xFF && data[13] == 0xFF && data[14] == 1)
			{
				int sent = (data[7] << 24) | (data[8] << 16) | (data[9] << 8) | data[10];
				int given;
				lock (challenges)
				{
					if (!challenges.TryGetValue(client, out given) || given != sent) return null;
					challenges.Remove(client);
				}
				byte[] id = new byte[4];
				Array.Copy(data, 3, id, 0, 4);
				return Status(id);
			}
			return null;
		}

		/// <summary>
		/// Each packet: 00, the request's id, "splitnum" 00, the packet number, then its part of
		/// section 00 (name 00 value 00 ... 00), section 01 and 02 (list name 00, offset 00, values
		/// each ending with 00, 00 after the last).
		/// </summary>
		private List<byte[]> Status(byte[] id)
		{
			StringBuilder keys = new StringBuilder();
			List<string[]> players = new List<string[]>();
			List<string[]> teams = new List<string[]>();
			bool split = false;
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
			{
				int eq = line.IndexOf('=');
				if (line.TrimStart().StartsWith("#") || eq < 1) continue;
				string name = line.Substring(0, eq).Trim();
				string value = line.Substring(eq + 1).Trim();
				if (name == "player") players.Add(value.Split(';'));
				else if (name == "team") teams.Add(value.Split(';'));
				else if (name == "packets") split = value == "3";
				else keys.Append(name + "\0" + value + "\0");
			}
			string properties = "\0" + keys + "\0";
			string lists = "\x01" + List("player_", players, 0) + List("score_", players, 2) + List("ping_", players, 3);
			string rest = List("team_", players, 1) + "\0\x02" + List("team_t", teams, 0) + List("score_t", teams, 1) + "\0";
			if (!split) return new List<byte[]> { Packet(id, 0x80, properties + lists + rest) };
			return new List<byte[]> { Packet(id, 0, properties), Packet(id, 1, lists), Packet(id, 0x82, "\x01" + rest) };
		}

		private static byte[] Packet(byte[] id, byte number, string text)
		{
			MemoryStream packet = new MemoryStream();
			packet.WriteByte(0);
			packet.Write(id, 0, id.Length);
			Write(packet, "splitnum\0");
			packet.WriteByte(number);
			Write(packet, text);
			return packet.ToArray();
		}

		private static string List(string name, List<string[]> rows, int column)
		{
			StringBuilder s = new StringBuilder(name + "\0\0");
			foreach (string[] row in rows)
			{
				s.Append((row.Length > column ? row[column].Trim() : "0") + "\0");
			}
			return s + "\0";
		}

		private static void Write(Stream s, string text)
		{
			byte[] bytes = Encoding.Default.GetBytes(text);
			s.Write(bytes, 0, bytes.Length);
		}
	}
}
