/*
 * Holds what is known about one queried game server: address and ports, ping, type, list kind,
 * flags, and two lists filled by GameServerList.refreshServer. That method sets Available from
 * whether the query answered and rebuilds PropertyList from the reply's name/value pairs. It then
 * reads "hostport" back through getPropertyByName and rebuilds PlayerList. GameServerProperty is
 * the name/value pair stored in PropertyList.
 */
using System;
using System.Collections;
using BFToolBox;

namespace BFToolBox
{
	/// <summary>
	/// Zusammenfassung für Gameserver.
	/// </summary>
	public class GameServer
	{

		#region enumerations
		public enum ListType{Normal, Favorite, LocalHistory, LocalFavorite}
		#endregion		

		#region public variables				
		/// <summary>
		/// Values are taken from Game.Gametype, so a Game.Gametype cast to this type keeps its
		/// meaning, as searchPlayerOnline does.
		/// </summary>
		public enum ServerGametype{bf2 = (int)Game.Gametype.bf2, bf2142 = (int)Game.Gametype.bf2142}
		#endregion

		#region internal variables
		
		private ListType serverListType;	

		/// <summary>
		/// Must hold only GameServerProperty objects, because getPropertyByName casts each element.
		/// </summary>
		private ArrayList propertyList = new ArrayList();
		private ArrayList playerList = new ArrayList();	
		
		private string serverIP = "";
		/// <summary>
		/// refreshServer overwrites this with the server-reported hostport, or 0 when that property
		/// is missing or empty.
		/// </summary>
		private int serverGamePort;
		private int serverQueryPort;
		private long serverPing;
		private int serverLastUpdate;
		private ServerGametype gameType;
		private string localProfileName = "";
		private string localProfileFile = "";
		private string country = "";
		private bool available;
		
		private bool doUpdate;
		
		private bool isSynced;
		
		#endregion		

		public GameServer()
		{}

		public string getPropertyByName(string FilterFieldName)
		{
			string returnValue = "";			
			foreach(GameServerProperty currGameServerProperty in propertyList)
			{
				if(currGameServerProperty.PropertyName == FilterFieldName)
				{
					string tempStr = currGameServerProperty.PropertyValue;
					tempStr = tempStr.Replace("\u0001","").Trim();
					return tempStr;
				}
				
			}	
			return returnValue;
		}
		

		#region public properties
		public ArrayList PropertyList
		{
			get{return this.propertyList;}
			set{this.propertyList = value;}
		}
		
		public ArrayList PlayerList
		{
			get{return this.playerList;}
			set{this.playerList = value;}
		}

		public ListType ServerListType
		{
			get{return this.serverListType;}
			set{this.serverListType = value;}
		}
		
		public string ServerIP
		{
			get{return serverIP;}
			set{serverIP = value;}
		}
		
		public int ServerGamePort
		{
			get{return serverGamePort;}
			set{serverGamePort = value;}
		}
		
		public int ServerQueryPort
		{
			get{return serverQueryPort;}
			set{serverQueryPort = value;}
		}
		
		public long ServerPing
		{
			get{return serverPing;}
			set{serverPing = value;}
		}
		
		public int ServerLastUpdate
		{
			get{return serverLastUpdate;}
			set{serverLastUpdate = value;}
		}
		
		public ServerGametype GameType
		{
			get{return gameType;}
			set{gameType = value;}
		}
		
		public string LocalProfileName
		{
			get{return localProfileName;}
			set{localProfileName = value;}
		}
		
		public string LocalProfileFile
		{
			get{return localProfileFile;}
			set{localProfileFile = value;}
		}
		
		public string Country
		{
			get{return country;}
			set{country = value;}
		}

		public bool Available
		{
			get{return this.available;}
			set{this.available = value;}
		}
		
		public bool DoUpdate
		{
			get{return this.doUpdate;}
			set{this.doUpdate = value;}
		}
		
		public bool IsSynced
		{
			get{return this.isSynced;}
			set{this.isSynced = value;}
		}
		
		#endregion
	}

	public class GameServerProperty
	{
		/// <summary>
		/// PropertyValue stays "" when the name is the reply's last token and has no value after
		/// it.
		/// </summary>
		private string propertyName = "";
		private string propertyValue = "";

		public GameServerProperty()
		{			
		}
		#region public properties
		public string PropertyName
		{
			get{return propertyName;}
			set{propertyName = value;}
		}
		
		public string PropertyValue
		{
			get{return propertyValue;}
			set{propertyValue = value;}
		}
		#endregion
	}
}
