using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using BFToolBox;

namespace BFToolBox
{
	/// <summary>
	/// Zusammenfassung für Serverliste.
	/// </summary>
	[XmlInclude(typeof(BFToolBoxFavorite))]
	public class GameServerList:ArrayList
	{
		public GameServerList()
		{						
		}
		
		#region public methods
		/// <summary>
		/// Queries the server once; a null reply marks it unavailable and leaves its previous
		/// property and player lists untouched.
		/// </summary>
		public void refreshServer(GameServer currGameServer, ArrayList FilterFields)
		{			
			QuerySocket currQuerySocket = new QuerySocket();
			string serverReply = currQuerySocket.getCurrentServerDatas(currGameServer);									
			
			if(serverReply != null)
			{
				currGameServer.Available = true;
				// Filtert die Daten aus der Antwort raus.				
				createGameServerProperties(ref currGameServer, serverReply,FilterFields);		
				// The game port is the one the server reports, as the grid shows it.
				currGameServer.ServerGamePort = checkZero(currGameServer.getPropertyByName("hostport"));
				
				// liest alle Spieler aus der Serverabfrage und fügt sie der Playerliste des ServerObjektes hinzu
				createGameServerPlayerList(ref currGameServer, serverReply);	
			}
			else
			{
				currGameServer.Available = false;
			}
		}		
		#endregion

		#region private methods
		/// <summary>
		/// Reply fields are separated by '\0'; a field that names a filter field becomes a property
		/// and the next field is its value. Index 0 is never checked as a name.
		/// </summary>
		private void createGameServerProperties(ref GameServer currGameServer, string ResultString, ArrayList FilterFields)
		{
			if(ResultString != null)
			{								
				string[] SplittedData = ResultString.Split('\0');
				
				// Cleared before refilling, so only filter fields present in the latest reply
				// remain.
				currGameServer.PropertyList.Clear();
				for(int i = 1; i < SplittedData.Length; i++)
				{
					// Fügt alle Container zur Property List hinzu, die in der FilterFields liste vorkommen.
					if(FilterFields.IndexOf(SplittedData[i]) != -1)
					{
						GameServerProperty tempServerProp = new GameServerProperty();
						tempServerProp.PropertyName = SplittedData[i].Trim();
						// A name that is the last field gets no value and keeps the empty default.
						if(SplittedData.Length > i + 1)
						{
							tempServerProp.PropertyValue = SplittedData[i + 1].Trim();
						}
						currGameServer.PropertyList.Add(tempServerProp);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Player names and teams are matched by position: the n-th non-empty player takes the n-th
		/// team value.
		/// </summary>
		private void createGameServerPlayerList(ref GameServer currGameServer, string ResultString)
		{	
			if(ResultString != "" & ResultString != null)
			{
				// holt eine Liste aller Player mit ihren Teams
				ArrayList tempPlayerList = getListValues(ResultString, "player_");
				ArrayList tempTeamList = getListValues(ResultString, "team_");
				
				// Leert alte Spielerliste
				currGameServer.PlayerList.Clear();
				
				int count = 0;
				// Schreibt alle gültigen Player in die Player-Property des GameServerObjektes
				foreach(string player in tempPlayerList)
				{
					if(player != "")
					{
						Player currPlayer = new Player();
						currPlayer.PlayerName = player;
						try
						{
							// A missing team entry (index out of range) or a non-numeric one falls
							// back to team 1.
							currPlayer.PlayerTeam = checkZero((string)tempTeamList[count]);
						}
						catch(Exception)
						{
							currPlayer.PlayerTeam = 1;
						}																		
						// Properties must be filled before this runs, otherwise the server name is
						// empty.
						currPlayer.PlayerServerName = currGameServer.getPropertyByName("hostname");
						currPlayer.PlayerServerIP = currGameServer.ServerIP;
						currPlayer.PlayerServerGamePort = currGameServer.ServerGamePort;
						currPlayer.PlayerServerQueryPort = currGameServer.ServerQueryPort;						
						currGameServer.PlayerList.Add(currPlayer);						
					}
					// Counted for empty names too, so the team index stays aligned with the player
					// list.
					count++;
				}
			}
		}
			
		/// <summary>
		/// Holt den Spieler von dem angeforderten Typ
		/// </summary>
		/// <param name="Buddy">Der zu suchende Spieler</param>
		/// <param name="GameType">Der Spielertyp (im Enumerator: "BF2" oder "BF2142")</param>
		public Player getPlayerLocation(Player Buddy, Game.Gametype GameType)
		{				
			Console.WriteLine("search: " + Buddy.PlayerName);

			// Zuerst wird einmal die lokale Serverliste durchsucht
			Player buddyOnline = searchPlayerInServerList(this, Buddy);			
			
			// Wenn der Spieler nicht gefunden wurde, wird der BFToolBox Server angefragt.
			if(buddyOnline == null)				
			{
				buddyOnline = searchPlayerOnline(Buddy, GameType);
			}
			
			// Wird ein Spieler aufgefunden, diese Spielers Daten zurückgeben.
			if(buddyOnline != null)
			{
				return buddyOnline;
			}			
			else
			{
				// Wenn nicht, leere Werte für den Server eintragen
				Buddy.PlayerServerName = "";
				Buddy.PlayerServerIP = "";
				Buddy.PlayerServerGamePort = 0;
				Buddy.PlayerServerQueryPort = 0;
				return Buddy;
			}
		}

		/// <summary>
		/// Sucht einen Spieler Online.
		/// </summary>
		/// <param name="Buddy">Der zu suchende Spieler</param>
		/// <param name="GameType">Der Spielertyp (im Enumerator: "BF2" oder "BF2142")</param>
		private Player searchPlayerOnline(Player Buddy, Game.Gametype GameType)
		{			
			QueryBFToolBoxServer currBFToolBoxServerQuery = new QueryBFToolBoxServer();
			ArrayList currStatus = currBFToolBoxServerQuery.getPlayerStatus(Buddy.PlayerName, GameType.ToString());
			if(currStatus != null)
			{
				GameServer currServer = new GameServer();
				// The cast relies on ServerGametype sharing the numeric values of Game.Gametype.
				currServer.GameType = (GameServer.ServerGametype)GameType;
				currServer.ServerIP = (string) currStatus[1];
				currServer.ServerGamePort = checkZero((string) currStatus[2]);
				currServer.ServerQueryPort = checkZero((string) currStatus[3]);				
				Buddy = checkServerForPlayer(Buddy, currServer);
				return Buddy;
			}
			return null;
		}		

		/// <summary>
		/// Durchsucht alle Server in der Liste nach einem Spieler, und gibt ihn wenn gefunden, mit Serverdaten aus.
		/// </summary>
		/// <param name="cServerList">Die Liste der GameServer</param>
		/// <param name="Buddy">Der zu suchende Spieler.</param>
		/// <returns>Ist der Spieler gefunden wird ein Player Objekt, wenn nicht null zurückgegeben.</returns>
		private Player searchPlayerInServerList(ArrayList cServerList, Player Buddy)			
		{															
			foreach(GameServer currGameServer in this)
			{				
				foreach(Player CurrPlayer in currGameServer.PlayerList)
				{					
					// Wenn der Spieler online ist, bestimmte Werte zurückgeben.
					if(CurrPlayer.PlayerName == Buddy.PlayerName)
					{
						return checkServerForPlayer(Buddy, currGameServer);
					}
				}
			}			
			return null;
		}		

		/// <summary>
		/// Re-queries the server with the filter fields of its game type, so the returned player
		/// carries fresh server data; returns null if the player has left meanwhile.
		/// </summary>
		private Player checkServerForPlayer(Player Buddy, GameServer tServer)
		{
			// The resource name is built from the enum name, e.g.
			// "BFToolBox.Datas.bf2FilterFieldNames.txt".
			ArrayList FilterFields = getFilterFields("BFToolBox.Datas." + tServer.GameType.ToString() + "FilterFieldNames.txt");
			refreshServer(tServer, FilterFields);

			foreach(Player playerTest in tServer.PlayerList)
			{
				if(playerTest.PlayerName == Buddy.PlayerName)
				{
					return playerTest;
				}
			}
			return null;
		}

		/// <summary>
		/// Gibt ein Array mit Filterfeldern zurück.
		/// </summary>
		/// <param name="FilterFieldFile"></param>
		/// <returns></returns>
		public ArrayList getFilterFields(string FilterFieldFile)
		{
			ArrayList FilterFieldNames = new ArrayList();						
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream file = thisExe.GetManifestResourceStream(FilterFieldFile);			
			if(file != null)
			{
				StreamReader FilterFieldsReader = new StreamReader(file, System.Text.Encoding.GetEncoding("ISO-8859-1"));									
				string FilterFieldsString = FilterFieldsReader.ReadToEnd();
				FilterFieldsReader.Close();
				FilterFieldsString = FilterFieldsString.Replace("\r","");
				
				string[] FieldArray = FilterFieldsString.Split('\n');
				foreach(string field in FieldArray)
				{
					FilterFieldNames.Add(field.Trim());
				}			
				return FilterFieldNames;
			}
			return null;
		}
		
		/// <summary>
		/// Prüft ob der Wert leer ist und liefert wenn ja "0"
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private int checkZero(string value)
		{
			if(value =="")
			{
				return 0;
			}
			return Convert.ToInt32(value);
		}
		
		/// <summary>
		/// holt aus einer Zeichenkette (data) alle Parameter (eingegrenzt von '\0') die dem Pattern pattern entspricht und gibt alle Werte in einem Standart Array zurück.
		/// </summary>
		/// <param name="data">Daten aus denen die Parameter geholt werden sollen.</param>
		/// <param name="pattern">Das Kriterium nach dem gesucht werden soll.</param>
		/// <returns></returns>
		private ArrayList getListValues(string data, string pattern)
		{
			ArrayList currList = new ArrayList();
			bool isStart = false;
			string[] splittedData = data.Split('\0');
			bool writeBefore = false;
			foreach(string currValue in splittedData)
			{
				if(currValue != "")
				{
						if(currValue.IndexOf(pattern) > -1)
						{
							isStart = true;
						}
						if(isStart)
						{
							isStart = CollectValue(pattern, currValue);
						}
	
						if(isStart)
						{
							if(currValue == "\u0001\u0001" + pattern & currList.Count > 0)
							{				
								currList.RemoveAt(currList.Count - 1);
								writeBefore = true;
							}			
							if(currValue.IndexOf(pattern) == -1)
							{
								if(writeBefore)
								{
									currList.Add(currValue.Substring(1));										
								}
								else
								{
									currList.Add(currValue);										
								}				
								writeBefore = false;
							}
						}
				}
			}			
			return currList;
		}	
		
		/// <summary>
		/// Returns false once the value contains any other known list pattern. The check is by
		/// substring, so "team_t" also contains "team_".
		/// </summary>
		private bool CollectValue(string pattern, string value)
		{
			bool returnValue = true;
			string[] checkPattern = new string[]{"BF2Qsplitnum","player_","score_","ping_","deaths_","pid_","skill_","team_","team_t","score_t"};
			foreach(string pat in checkPattern)
			{
				if(pattern != pat)
				{
					if(value.IndexOf(pat) != -1)
					{						
						returnValue = false;
					}
				}					
			}
			return returnValue;
		}			
		#endregion
	}
}
