using System;

namespace BFToolBox
{
	/// <summary>
	/// Zusammenfassung für Player.
	/// </summary>
	public class Player
	{
		#region internal variables
			/// <summary>
			/// Has no default, so it is null until set. Searches compare names with ==, so the
			/// match is exact and case-sensitive.
			/// </summary>
			private string playerName;
			/// <summary>
			/// Set from the reply's team_ entry at the same index. It is 1 when that entry is
			/// missing or not a number, and 0 when it is empty.
			/// </summary>
			private int playerTeam;
			private string playerServerName = "";
			private string playerServerIP = "";
			private int playerServerGamePort;
			private int playerServerQueryPort;
		#endregion

		public Player()
		{			
		}

		#region public properties
		public string PlayerName
		{
			get{	return this.playerName;}						
			set{ this.playerName = value;}			
		}
		
		public int PlayerTeam
		{
			get{	return this.playerTeam;}						
			set{ this.playerTeam = value;}			
		}

		public string PlayerServerName
		{
			get
			{				
				playerServerName = playerServerName.Replace("\u0001","");
				playerServerName = playerServerName.Trim();
				return playerServerName;
			}
			set
			{
				playerServerName = playerServerName.Replace("\u0001","");
				playerServerName = value;
			}
		}
		
		public string PlayerServerIP
		{
			get{	return this.playerServerIP;}						
			set{ this.playerServerIP = value;}			
		}
		
		public int PlayerServerGamePort
		{
			get{	return this.playerServerGamePort;}						
			set{ this.playerServerGamePort = value;}			
		}
		
		public int PlayerServerQueryPort
		{
			get{	return this.playerServerQueryPort;}						
			set{ this.playerServerQueryPort = value;}			
		}

		#endregion

	}
}
