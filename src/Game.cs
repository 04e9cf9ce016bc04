/*
 * Holds one game's launch settings, player name, password and soldier name, a type, a visibility
 * flag and four lists. The filter methods find FilterItem entries in the filter list and change
 * their Active flags in place. Public read/write properties and a parameterless constructor let
 * XmlSerializer save it, as ProgramOptions names Game as an included type.
 */
using System;
using System.Collections;
using BFToolBox;

namespace BFToolBox
{
	/// <summary>
	/// Zusammenfassung für Game.
	/// </summary>
	public class Game
	{
		/// <summary>
		/// bf2 = 0 and bf2142 = 1 are mirrored by GameServer.ServerGametype. GameServerList casts
		/// between the two and uses the member names as text, so renaming or reordering members
		/// changes both.
		/// </summary>
		public enum Gametype{bf2, bf2142};		
		#region internal variables
		private Gametype gameType;
		private string gameName = "";
		private string gameExe = "";
		private string gameStartupPath = "";
		private string gameStartupOptions = "";
		private string gameStartupTemplate = "";
		private string gamePlayerName = "";
		private string gamePlayerPassword = "";
		private string gameSoldierName = "";
		
		/// <summary>
		/// Must hold only FilterItem objects, because the lookup loops cast every element.
		/// </summary>
		private ArrayList gameFilterList = new ArrayList();
		private ArrayList gameBuddyList = new ArrayList();
		private ArrayList bfToolBoxFavoriteList = new ArrayList();
		private ArrayList gamePlayerProfileList = new ArrayList();
		
		private bool gameVisible = true;
		#endregion

		public Game()
		{			
		}		

		/// <summary>
		/// Compares case-insensitively through ToUpper, so "map" finds "MAP". Returns the first
		/// match, or null if there is none.
		/// </summary>
		public FilterItem getFilterItem(string FilterName)
		{
			foreach(FilterItem currItem in gameFilterList)
			{
				if(currItem.FilterName.ToUpper() == FilterName.ToUpper())
				{
					return currItem;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Uses the same match as getFilterItem. Only the first match changes, and an unknown name
		/// changes nothing.
		/// </summary>
		public void setFilterItem(string FilterName, bool state)
		{
			foreach(FilterItem currItem in gameFilterList)
			{
				if(currItem.FilterName.ToUpper() == FilterName.ToUpper())
				{
					currItem.Active = state;
					break;
				}
			}
		}
		
		/// <summary>
		/// ItemValue is compared case-sensitively here, and only the first equal value gets the
		/// state.
		/// </summary>
		public void setFilterItemValueState(FilterItem fItem, string value, bool state)
		{
			foreach(FilterItemValue currValue in fItem.ValueList)
			{
				if(currValue.ItemValue == value)
				{
					currValue.Active = state;
					break;
				}
			}
		}
		
		#region public properties
		public string GameName
		{
			get{	return gameName;}						
			set{ gameName = value;}			
		}
		
		public string GameExe
		{
			get{	return gameExe;}						
			set{ gameExe = value;}			
		}
		
		public string GameStartupPath
		{
			get{	return gameStartupPath;}						
			set{ gameStartupPath = value;}			
		}
		
		public string GameStartupOptions
		{
			get{	return gameStartupOptions;}						
			set{ gameStartupOptions = value;}			
		}
		
		public string GameStartupTemplate
		{
			get{	return gameStartupTemplate;}						
			set{ gameStartupTemplate = value;}			
		}
		
		public string GamePlayerName
		{
			get{	return gamePlayerName;}						
			set{ gamePlayerName = value;}			
		}
		
		public string GamePlayerPassword
		{
			get{	return gamePlayerPassword;}						
			set{ gamePlayerPassword = value;}			
		}
		
		public string GameSoldierName
		{
			get{	return gameSoldierName;}						
			set{ gameSoldierName = value;}			
		}

		public bool GameVisible
		{
			get{	return gameVisible;}						
			set{ gameVisible = value;}			
		}

		public Gametype GameType
		{
			get{	return gameType;}
			set{ gameType = value;}			
		}	
		
		/// <summary>
		/// Getters hand out the live list, so callers change it directly; setters replace the
		/// reference.
		/// </summary>
		public ArrayList BFToolBoxFavoriteList
		{
			get{	return bfToolBoxFavoriteList;}						
			set{ bfToolBoxFavoriteList = value;}			
		}
		
		public ArrayList GameFilterList
		{
			get{	return gameFilterList;}						
			set{ gameFilterList = value;}			
		}
		
		public ArrayList GameBuddyList
		{
			get{	return gameBuddyList;}						
			set{ gameBuddyList = value;}			
		}

		public ArrayList GamePlayerProfileList
		{
			get{	return gamePlayerProfileList;}
			set{ gamePlayerProfileList = value;}
		}
		#endregion		
	}
}
