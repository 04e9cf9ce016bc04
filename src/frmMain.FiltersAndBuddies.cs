/*
 * Handles the main form's filter, server-list, buddy and tray events. Filter checkboxes, checked
 * lists and combo boxes store their state in the current game's FilterItem objects. setDefaultView
 * then turns those items into a DataView row filter over mDT. getQueryFilter turns the same items
 * into a query string for the server-list download in mnuListLoad_Click. A buddy timer registers
 * pool threads that report the player name and locate buddies; those threads save the options to
 * configFile and refresh the buddy grid through Invoke. Each add dialog saves currProgramOptions
 * to configFile first and reloads it after closing, because the dialogs work on that file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Threading;


namespace BFToolBox
{
	public partial class frmMain : System.Windows.Forms.Form
	{

		#region Eventhandling

		/// <summary>
		/// Each chk..._Click handler down to chkNovehicles_Click follows this pattern: it stores
		/// the box's checked state as the filter item named by the string, then rebuilds the view.
		/// When getGameByGameType finds no game for currGameType, nothing is stored, and
		/// setDefaultView also does nothing.
		/// </summary>
		private void chkVersion_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Version",chkVersion.Checked);
			// Rebuilding after every click keeps the grid and the status count in step with the
			// stored filter state.
			setDefaultView(mDT);
		}

		private void chkMod_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Mod",chkMod.Checked);
			setDefaultView(mDT);
		}

		private void chkGameType_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("GameType",chkGameType.Checked);
			setDefaultView(mDT);
		}

		private void chkCountry_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Country",chkCountry.Checked);
			setDefaultView(mDT);
		}

		private void chkMap_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Map",chkMap.Checked);
			setDefaultView(mDT);
		}

		private void chkMapSize_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("MapSize",chkMapSize.Checked);
			setDefaultView(mDT);
		}

		private void chkRounds_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Rounds",chkRounds.Checked);
			setDefaultView(mDT);
		}

		private void chkNotFull_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			// For NotFull and NotEmpty the stored item is skipped by both filter builders, which
			// read the checkbox itself instead.
			if (currGame != null)
				currGame.setFilterItem("NotFull",chkNotFull.Checked);
			setDefaultView(mDT);
		}

		private void chkNotEmpty_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("NotEmpty",chkNotEmpty.Checked);
			setDefaultView(mDT);
		}

		private void chkRanked_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Ranked",chkRanked.Checked);
			setDefaultView(mDT);
		}

		private void chkPassword_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Password",chkPassword.Checked);
			setDefaultView(mDT);
		}

		private void chkTeamBalance_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("TeamBalance",chkTeamBalance.Checked);
			setDefaultView(mDT);
		}

		private void chkFriendlyFire_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("FriendlyFire",chkFriendlyFire.Checked);
			setDefaultView(mDT);
		}

		private void chkBots_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Bots",chkBots.Checked);
			setDefaultView(mDT);			
		}

		private void chkPunkbuster_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Punkbuster",chkPunkbuster.Checked);
			setDefaultView(mDT);
		}

		private void chkVOIP_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("VOIP",chkVOIP.Checked);
			setDefaultView(mDT);			
		}

		private void chkBattlerecorder_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Battlerecorder",chkBattlerecorder.Checked);
			setDefaultView(mDT);			
		}

		private void chkGlobalunlocks_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Globalunlocks",chkGlobalunlocks.Checked);
			setDefaultView(mDT);			
		}

		private void chkNovehicles_Click(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
				currGame.setFilterItem("Novehicles",chkNovehicles.Checked);
			setDefaultView(mDT);						
		}

		/// <summary>
		/// Each lst..._ItemCheck handler works on the list's SelectedIndex, not on e.Index. With no
		/// selection (-1), nothing changes.
		/// </summary>
		private void lstVersion_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (lstVersion.SelectedIndex != -1)
			{
				Game currGame = getGameByGameType(currGameType);
				if (currGame != null)
				{
					FilterItem currFilterItem = currGame.getFilterItem("Version");
					// ItemCheck fires before the box changes, so GetItemChecked still returns the
					// old state, and negating it gives the state the item is about to take.
					bool active = !lstVersion.GetItemChecked(lstVersion.SelectedIndex);
					currGame.setFilterItemValueState(currFilterItem,lstVersion.SelectedItem.ToString(),active);
					// Values of an inactive filter item never reach the row filter, so the view is
					// rebuilt only when the item is active.
					if (currFilterItem.Active)
						setDefaultView(mDT);
				}
			}
		}

		private void lstCountry_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (lstCountry.SelectedIndex != -1)
			{
				Game currGame = getGameByGameType(currGameType);
				if (currGame != null)
				{
					FilterItem currFilterItem = currGame.getFilterItem("Country");
					bool active = !lstCountry.GetItemChecked(lstCountry.SelectedIndex);
					currGame.setFilterItemValueState(currFilterItem,lstCountry.SelectedItem.ToString(),active);
					if (currFilterItem.Active)
						setDefaultView(mDT);
				}
			}
		}

		private void lstGameType_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (lstGameType.SelectedIndex != -1)
			{
				Game currGame = getGameByGameType(currGameType);
				if (currGame != null)
				{
					FilterItem currFilterItem = currGame.getFilterItem("GameType");
					bool active = !lstGameType.GetItemChecked(lstGameType.SelectedIndex);
					currGame.setFilterItemValueState(currFilterItem,lstGameType.SelectedItem.ToString(),active);
					if (currFilterItem.Active)
						setDefaultView(mDT);
				}
			}		
		}

		private void lstMap_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (lstMap.SelectedIndex != -1)
			{
				Game currGame = getGameByGameType(currGameType);
				if (currGame != null)
				{
					FilterItem currFilterItem = currGame.getFilterItem("Map");
					bool active = !lstMap.GetItemChecked(lstMap.SelectedIndex);
					currGame.setFilterItemValueState(currFilterItem,lstMap.SelectedItem.ToString(),active);
					if (currFilterItem.Active)
						setDefaultView(mDT);
				}
			}	
		}

		private void lstMapsize_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (lstMapsize.SelectedIndex != -1)
			{
				Game currGame = getGameByGameType(currGameType);
				if (currGame != null)
				{
					FilterItem currFilterItem = currGame.getFilterItem("Mapsize");
					bool active = !lstMapsize.GetItemChecked(lstMapsize.SelectedIndex);
					currGame.setFilterItemValueState(currFilterItem,lstMapsize.SelectedItem.ToString(),active);
					if (currFilterItem.Active)
						setDefaultView(mDT);
				}
			}			
		}
		
		/// <summary>
		/// Makes MaxPlayers a single choice: only the value equal to the combo text stays active.
		/// setDefaultView later turns it into a "&lt;=" bound, for example "(MaxPlayers&lt;='32')"
		/// when "32" is picked.
		/// </summary>
		private void cboMaxPlayers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
			{
				FilterItem currFilterItem = currGame.getFilterItem("MaxPlayers");
				foreach(FilterItemValue tmpItem in currFilterItem.ValueList)
				{
					if (tmpItem.ItemValue != cboMaxPlayers.Text)
						tmpItem.Active = false;
					else
						tmpItem.Active = true;
				}
				// The chosen value is also passed to setFilterItemValueState as active, alongside
				// the direct flag changes in the loop above.
				currGame.setFilterItemValueState(currFilterItem,cboMaxPlayers.SelectedItem.ToString(),true);
				if (currFilterItem.Active)
					setDefaultView(mDT);
			}
		}

		private void cboRounds_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Game currGame = getGameByGameType(currGameType);
			if (currGame != null)
			{
				FilterItem currFilterItem = currGame.getFilterItem("Rounds");
				foreach(FilterItemValue tmpItem in currFilterItem.ValueList)
				{
					if (tmpItem.ItemValue != cboRounds.Text)
						tmpItem.Active = false;
					else
						tmpItem.Active = true;
				}
				currGame.setFilterItemValueState(currFilterItem,cboRounds.SelectedItem.ToString(),true);
				if (currFilterItem.Active)
					setDefaultView(mDT);
			}			
		}

		private void lstMod_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (lstMod.SelectedIndex != -1)
			{
				Game currGame = getGameByGameType(currGameType);
				if (currGame != null)
				{
					FilterItem currFilterItem = currGame.getFilterItem("Mod");
					bool active = !lstMod.GetItemChecked(lstMod.SelectedIndex);
					currGame.setFilterItemValueState(currFilterItem,lstMod.SelectedItem.ToString(),active);
					if (currFilterItem.Active)
						setDefaultView(mDT);
				}
			}
		}
		
		private void cmnuTrvImportHLSW_Click(object sender, System.EventArgs e)
		{
			mnuImportHLSW_Click(sender,e);			
		}

		private void mnuListUpdate_Click(object sender, System.EventArgs e)
		{
			string nodeName = this.trvGames.SelectedNode.Name;
			// A node name without ';' is a game root node. Only "bf2" and "bf2142" download a new
			// list; any other root name does nothing.
			if (nodeName.IndexOf(";") == -1)
			{
				if (nodeName == "bf2" || nodeName == "bf2142")
				{
					mnuListLoad_Click(sender,e);
				}
			}
			else
			{
				// A name with ';' carries the list type in its second part. Only LocalFavorite,
				// LocalHistory and Favorite lists are refreshed; every other type, Profile and
				// Filter included, is ignored.
				string[] keys = nodeName.Split(';');
				string listType = keys[1];
				if (listType!="Profile" && listType!="Filter" && (listType == "LocalFavorite" || listType =="LocalHistory" || listType=="Favorite"))
				{
					mnuListRefresh_Click(sender,e);
				}
			}
		}

		private void bmnuUpdate_Click(object sender, System.EventArgs e)
		{			
			mnuListUpdate_Click(sender,e);
		}

		private void mnuListLoad_Click(object sender, System.EventArgs e)
		{
			// Die UDP-Sync-Anfragen und Parallel-Refreshs stoppen
			this.mainThreadPool.StopSyncThread();
			this.Cursor = Cursors.WaitCursor;
			// The three update entries stay disabled while the synchronous query runs, so a second
			// load cannot start. The cursor and the entries are restored at the end of both
			// branches.
			mnuListUpdate.Enabled = false;
			cmnuSLListUpdate.Enabled = false;
			cmnuTrvListUpdate.Enabled = false;
			GameServerList list = new GameServerList();
			QueryBFToolBoxServer qbtbs = new QueryBFToolBoxServer();
			qbtbs.currLanguage = this.currLanguage;
			string tmpFilter = mDT.DefaultView.RowFilter;
			// The filter sent to the server comes from getQueryFilter, in server-variable names.
			// The value read from RowFilter on the line before is replaced here.
			tmpFilter  = this.getQueryFilter();

			list = qbtbs.queryServerList(this.currGameType,tmpFilter);
			if (list !=null)
			{
				// Erstmal bestehende Serverlist-Eintraege löschen
				for (int i=currList.Count-1;i>=0;i--)
				{
					// The loop runs backwards so that RemoveAt does not shift entries not yet
					// visited. Only Normal entries of the current game go; favourites, history and
					// other games stay in currList.
					if (((GameServer)this.currList[i]).GameType.ToString() == currGameType && ((GameServer)this.currList[i]).ServerListType == GameServer.ListType.Normal)
					{
						this.currList.RemoveAt(i);
					}
				}
				foreach (GameServer newServer in list)
				{
					// A returned server is added only when getServerFromServerList finds no Normal
					// entry of this game with the same IP and query port.
					GameServer oldServer = this.getServerFromServerList(this.currList,newServer.ServerIP, newServer.ServerQueryPort,this.currGameType,"Normal","");
					if (oldServer == null)
					{
						this.currList.Add(newServer);
					}

				}
				this.LoadServerList();
				// A refresh is started only when the reply holds at least one server. An empty
				// reply still clears the old Normal entries.
				if (list.Count > 0)
				{
					mnuListRefresh_Click(sender, e);
				}
			}
			else
			{
				// A null list means the query failed; both texts come from the current language's
				// caption list.
				string msg = this.getCaption(this.currLanguage,this.currLanguage.FrmMainCaptionList,"msgNoConnectionToBFToolBoxServer");
				string msgC = this.getCaption(this.currLanguage,this.currLanguage.FrmMainCaptionList,"msgNoConnectionToBFToolBoxServerCaption");

				MessageBox.Show(msg,msgC,MessageBoxButtons.OK, MessageBoxIcon.Warning);				
			}

			this.Cursor = Cursors.Default;
			mnuListUpdate.Enabled = true;
			cmnuSLListUpdate.Enabled = true;
			cmnuTrvListUpdate.Enabled = true;

		}

		/// <summary>
		/// Builds the DataView filter as "TableName and (item) and (item) ...". TableName holds the
		/// base expression of the table, for example the list type. Each active item becomes a
		/// bracket of OR-ed comparisons, and brackets are joined by AND. The empty and trailing
		/// parts are then cut away, and the player-count conditions are appended last.
		/// </summary>
		private void setDefaultView(System.Data.DataTable currDataTable)
		{
			// Every bracket is followed by " and ", so the string always ends in one; the cleanup
			// below cuts the last one off.
			string rowFilter = currDataTable.TableName + " and ";
			Game currGame = getGameByGameType(this.currGameType);
			if (currGame != null)
			{
				foreach(FilterItem currFilterItem in currGame.GameFilterList)
				{
					bool doFilter = true;
					// The Country filter is applied only to the normal server list, which is
					// recognised by the ServerListType='Normal' part in the table's expression.
					// For other lists, no bracket is added at all.
					if (currFilterItem.FilterName =="Country" && currDataTable.TableName.IndexOf("ServerListType='Normal'")==-1)
					{
						doFilter = false;
					}

					// NotFull and NotEmpty have their own expressions below, built from the
					// checkboxes, so they are left out of the item loop.
					if (currFilterItem.Active && currFilterItem.FilterName.ToUpper() != "NOTFULL" && currFilterItem.FilterName.ToUpper() != "NOTEMPTY" )
					{
						if (doFilter)
						{
							rowFilter +="(";
							switch(currFilterItem.ValueType)
							{
								case "string":
									foreach(FilterItemValue tmpValue in currFilterItem.ValueList)
									{
										if (tmpValue.Active)
										{
											// MaxPlayers is compared with "<=", so picking 32 also
											// shows smaller servers. Every other string item is an
											// equality test.
											if (!currFilterItem.FilterName.Equals("MaxPlayers"))
												rowFilter += currFilterItem.FilterName + "='" + tmpValue.ItemValue + "' or ";
											else
												rowFilter += currFilterItem.FilterName + "<='" + tmpValue.ItemValue + "' or ";
										}
									}
									break;
								case "bool":
									// Active is always true at this point, so a bool item yields,
									// for example, "(Ranked='True')".
									rowFilter += currFilterItem.FilterName + "='" + currFilterItem.Active + "' or ";
									break;
							}
							rowFilter += ") and ";
						}
					}
				}
				// Trace with TableName T and Map values A and B active: "T and (Map='A' or Map='B'
				// or ) and " becomes "T and (Map='A' or Map='B') and " after the first Replace,
				// and "T and (Map='A' or Map='B')" after Substring. An active item with no active
				// value leaves "()", which the next two Replace calls remove.
				if (rowFilter.Length > 5)
				{
					rowFilter = rowFilter.Replace(" or )",")");
					rowFilter = rowFilter.Substring(0,rowFilter.Length-5);
					rowFilter = rowFilter.Replace("() and ","");
					rowFilter = rowFilter.Replace(" and ()","");
					// "()" alone would be an invalid expression, so it becomes an empty filter.
					if (rowFilter == "()")
					{
						rowFilter = "";
					}
				}
				if (this.chkNotEmpty.Checked)
				{
					// These conditions begin with " and " and rely on the base expression above
					// being present.
					rowFilter += " and PlayerNum > '0'";
				}
				if (this.chkNotFull.Checked)
				{
					// A server counts as full when its players plus reserved slots reach
					// MaxPlayers. For example, 30 players and 2 reserved slots with MaxPlayers 32
					// is hidden.
					rowFilter += " and (PlayerNum + [ResSlots]) <> MaxPlayers";
				}
				Console.WriteLine(rowFilter);
				currDataTable.DefaultView.RowFilter = rowFilter;
				// DefaultView.Count is the number of rows that pass the new filter.
				lblStatus.Text = currDataTable.DefaultView.Count + " Server";
			}
		}

		/// <summary>
		/// Builds the filter sent with the server-list query, with the same bracket, OR and cleanup
		/// steps as setDefaultView. It uses each item's ServerVariable instead of its FilterName,
		/// has no table base expression, and does not treat Country specially. There is no null
		/// check on currGame.
		/// </summary>
		private string getQueryFilter()
		{
			string rowFilter = "";
			Game currGame = getGameByGameType(this.currGameType);
			foreach(FilterItem currFilterItem in currGame.GameFilterList)
			{
				if (currFilterItem.Active && currFilterItem.FilterName.ToUpper() != "NOTFULL" && currFilterItem.FilterName.ToUpper() != "NOTEMPTY" )
				{
					rowFilter +="(";
					switch(currFilterItem.ValueType)
					{
						case "string":
							foreach(FilterItemValue tmpValue in currFilterItem.ValueList)
							{
								if (tmpValue.Active)
								{
									if (!currFilterItem.FilterName.Equals("MaxPlayers"))
										rowFilter += currFilterItem.ServerVariable + "='" + tmpValue.ItemValue + "' or ";
									else
										rowFilter += currFilterItem.ServerVariable + "<='" + tmpValue.ItemValue + "' or ";
								}
							}
							break;
						case "bool":
							rowFilter += currFilterItem.ServerVariable + "='" + currFilterItem.Active + "' or ";
							break;
					}
					rowFilter += ") and ";
				}
			}
			if (rowFilter.Length > 5)
			{
				rowFilter = rowFilter.Replace(" or )",")");
				rowFilter = rowFilter.Substring(0,rowFilter.Length-5);
				rowFilter = rowFilter.Replace("() and ","");
				rowFilter = rowFilter.Replace(" and ()","");
				// A lone "()" from a list with no value ticked would be an invalid expression.
				if (rowFilter == "()")
					rowFilter = "";
			}
			if (this.chkNotEmpty.Checked)
			{
				// " and " is added only when something precedes it, so the result never starts
				// with a connective.
				if (!rowFilter.Trim().Equals(""))
					rowFilter += " and ";
				rowFilter += "numplayers >'0'" ;
			}
			if (this.chkNotFull.Checked)
			{
				if (!rowFilter.Trim().Equals(""))
					rowFilter += " and ";
				// "%2B" is the URL encoding of '+'. With currGameType "bf2", the server receives
				// (numplayers+bf2_reservedslots<>maxplayers), the same rule as the local NotFull
				// filter.
				rowFilter += "(numplayers%2B"+this.currGameType+"_reservedslots<>maxplayers)";
			}
			return rowFilter;
		}

		private void mnuServerSearch_Click(object sender, System.EventArgs e)
		{
			frmSearchServer oFrm = new frmSearchServer();
			oFrm.currGrid = this.grdServerList;
			oFrm.currLanguage = this.currLanguage;
			oFrm.Show(this);
		}

		/// <summary>
		/// Maps an empty string to 0. Any other text goes through Convert.ToInt32, which returns 0
		/// for null and throws FormatException for text that is not a number.
		/// </summary>
		private int checkZero(string value)
		{
			if (value == "")
				return 0;
			return System.Convert.ToInt32(value);
		}

		private void buddyTimer_Tick(object sender, System.EventArgs e)
		{
			// Each tick wraps logClient and checkBuddyList in a Thread and registers both with
			// mainThreadPool as BuddyUpdate work. This method does not call Start itself.
			ThreadPoolThread clientLogThread = new ThreadPoolThread();
			clientLogThread.Name = "clientLog";
			Thread clientLog = new Thread (new ThreadStart(this.logClient));
			clientLogThread.PoolThread = clientLog;
			this.mainThreadPool.AddThread(clientLogThread, ThreadType.BuddyUpdate,true);
			ThreadPoolThread buddyCheckThread = new ThreadPoolThread();
			buddyCheckThread.Name = "BuddyCheck";
			Thread buddyCheck = new Thread(new ThreadStart(this.checkBuddyList));
			buddyCheckThread.PoolThread = buddyCheck;
			this.mainThreadPool.AddThread(buddyCheckThread,ThreadType.BuddyUpdate,true);
		}

		/// <summary>
		/// Runs on a worker thread and reports one name per configured game. The soldier name wins
		/// over the player name, and a game with both empty is skipped.
		/// </summary>
		private void logClient()
		{
			string playerName="";
			QueryBFToolBoxServer queryBTBServer;
			foreach (Game currGame in this.currProgramOptions.GameList)
			{
				// Errors are caught per game, so a failed report for one game does not stop the
				// next.
				try
				{
					queryBTBServer = new QueryBFToolBoxServer();
					playerName = "";
					if (currGame.GameSoldierName !="")
						playerName = currGame.GameSoldierName;
					else if (currGame.GamePlayerName != "")
						playerName = currGame.GamePlayerName;
					if (playerName != "")
						queryBTBServer.logClientPlayer(playerName,currGame.GameType.ToString());
				}
				catch (Exception)
				{
					
				}
			}			
		}

		/// <summary>
		/// Runs on a worker thread. It looks up each stored buddy in currList and copies the server
		/// name, IP and both ports onto the stored Player object.
		/// </summary>
		private void checkBuddyList()
		{
			foreach (Game currGame in this.currProgramOptions.GameList)
			{
				try
				{
					for (int i=0;i<currGame.GameBuddyList.Count;i++)
					{
						// An exception here is caught at the game level, so the remaining buddies
						// of that game keep their old location while the other games are still
						// checked.
						Player tmpPlayer = this.currList.getPlayerLocation((Player)currGame.GameBuddyList[i],currGame.GameType);
						((Player)currGame.GameBuddyList[i]).PlayerServerName = tmpPlayer.PlayerServerName;
						((Player)currGame.GameBuddyList[i]).PlayerServerIP = tmpPlayer.PlayerServerIP;
						((Player)currGame.GameBuddyList[i]).PlayerServerGamePort = tmpPlayer.PlayerServerGamePort;
						((Player)currGame.GameBuddyList[i]).PlayerServerQueryPort = tmpPlayer.PlayerServerQueryPort;
					}
				}
				catch (Exception)
				{
					
				}
			}			
			// The located servers are written to configFile, so the dialogs, which read that file,
			// see them.
			this.currProgramOptions.Serialization(this.configFile);
			BuddyListRefresh buddyListRefresh = new BuddyListRefresh(loadBuddyList);
			// Grid controls may only be touched on the UI thread, so loadBuddyList is marshalled
			// there with Invoke, which waits until it has run.
			this.Invoke(buddyListRefresh,new object[]{this.currProgramOptions});
		}

		private void hiddenCancelButton_Click(object sender, System.EventArgs e)
		{
			this.mnuCancel_Click(sender,e);
		}

		private void mnuAddServerManual_Click(object sender, System.EventArgs e)
		{
			// The dialog reads the options from the config file and saves its server there, so
			// what changed since the last save (favourites, filters, layout) is written first.
			this.currProgramOptions.Serialization(this.configFile);
			frmAddServer frmAddServer = new frmAddServer();
			frmAddServer.currNode = this.trvGames.SelectedNode;
			frmAddServer.currList = this.currList;
			frmAddServer.currLanguage = this.currLanguage;
			frmAddServer.ShowDialog(this);
			// The options reloaded from the file replace the in-memory object, so the dialog's
			// changes become visible before the list is rebuilt.
			this.currProgramOptions = this.currProgramOptions.Deserialization(this.configFile);
			this.LoadServerList();
			this.setMenuButtons(this.grdServerList);
		}

		private void cmnuAddServerManuell_Click(object sender, System.EventArgs e)
		{			
			mnuAddServerManual_Click(sender,e);
		}

		private void grdBuddyList_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.grdBuddyList.SelectedRows.Count>0)
			{
				// Join is possible only for a buddy with a server name, that is, one found on a
				// server by checkBuddyList.
				if (grdBuddyList["BuddyListCol_ServerName",this.grdBuddyList.SelectedRows[0].Index].Value.ToString() !="")
				{
					this.mnuBuddyJoinServer.Enabled = true;
					this.cmnuBuddyJoinServer.Enabled = true;
				}
				else
				{
					this.mnuBuddyJoinServer.Enabled = false;
					this.cmnuBuddyJoinServer.Enabled = false;
				}
				this.mnuDeleteBuddy.Enabled = true;
				this.cmnuDeleteBuddy.Enabled = true;
			}
			else
			{				
				// With no selection, only the context entries are disabled. The main-menu entries
				// are set by mnuBuddies_Click.
				this.cmnuDeleteBuddy.Enabled = false;
				this.cmnuBuddyJoinServer.Enabled = false;
				this.cmnuRefreshBuddyList.Enabled = false;
			}
			// Refresh needs only rows in the grid, not a selection, so it is enabled again here
			// after the else branch.
			if (this.grdBuddyList.Rows.Count>0)
			{
				this.cmnuRefreshBuddyList.Enabled = true;
			}
		}

		private void grdBuddyList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) // if RIGHT mouse button down
			{
				DataGridView.HitTestInfo info = grdBuddyList.HitTest(e.X,e.Y);
				// The row under the pointer is selected only when a row is already selected. The
				// menu opens in any case, even below the last row.
				if (info.RowIndex >=0 && this.grdBuddyList.SelectedRows.Count>0)
				{
					this.grdBuddyList.Rows[info.RowIndex].Selected = true;
				}
				this.contextBuddyList.Show(grdBuddyList,e.X,e.Y);
			}		
		}

		private void grdTeam1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) // if RIGHT mouse button down
			{
				DataGridView.HitTestInfo info = grdTeam1.HitTest(e.X,e.Y);
				// For the team grids, the menu opens only over a row and while a selection exists,
				// which the Add2Buddy handlers depend on.
				if (info.RowIndex >=0 && this.grdTeam1.SelectedRows.Count>0)
				{
					this.grdTeam1.Rows[info.RowIndex].Selected = true;
					this.contextPlayerTeam1.Show(grdTeam1,new Point(e.X,e.Y));
				}
			}			
		}
		private void grdTeam2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) // if RIGHT mouse button down
			{
				DataGridView.HitTestInfo info = grdTeam2.HitTest(e.X,e.Y);
				if (info.RowIndex >=0 && this.grdTeam2.SelectedRows.Count>0)
				{
					this.grdTeam2.Rows[info.RowIndex].Selected = true;
					this.contextPlayerTeam2.Show(grdTeam2,new Point(e.X,e.Y));
				}
			}			
		}

		private void cmnuPlayerTeam1Add2Buddy_Click(object sender, System.EventArgs e)
		{
			// Column 0 of the selected team row holds the player name. The selection is guaranteed
			// by the MouseDown check.
			string tmpName = this.grdTeam1[0,this.grdTeam1.SelectedRows[0].Index].Value.ToString();
			this.addToBuddyList(tmpName,sender,e);
		}

		private void cmnuPlayerTeam2Add2Buddy_Click(object sender, System.EventArgs e)
		{
			string tmpName = this.grdTeam2[0,this.grdTeam2.SelectedRows[0].Index].Value.ToString();
			this.addToBuddyList(tmpName,sender,e);			
		}

		/// <summary>
		/// Adds the buddy only to the in-memory options of the current game. The config file is
		/// written later by checkBuddyList.
		/// </summary>
		private void addToBuddyList(string buddyName,object sender, System.EventArgs e)
		{
			Player newPlayer = new Player();
			newPlayer.PlayerName = buddyName;
			Game currGame = this.getGameByGameType(this.currGameType);
			currGame.GameBuddyList.Add(newPlayer);
			this.loadBuddyList(this.currProgramOptions);
			// The immediate tick locates the new buddy without waiting for the timer.
			this.buddyTimer_Tick(sender,e);						
		}

		private void cmnuDeleteBuddy_Click(object sender, System.EventArgs e)
		{
			if (this.grdBuddyList.SelectedRows.Count>0)
			{
				// The grid row names both the game and the buddy, so only that game's list is
				// searched.
				string gameType = grdBuddyList["BuddyListCol_GameType",this.grdBuddyList.SelectedRows[0].Index].Value.ToString();
				string buddyName = grdBuddyList["BuddyListCol_Name",this.grdBuddyList.SelectedRows[0].Index].Value.ToString();
				foreach (Game currGame in this.currProgramOptions.GameList)
				{
					if (currGame.GameType.ToString() == gameType)
					{
						for (int i=0;i<currGame.GameBuddyList.Count;i++)
						{
							// Only the first buddy with that name is removed; break also ends the
							// loop before RemoveAt can shift the remaining indices.
							if (((Player)currGame.GameBuddyList[i]).PlayerName == buddyName)
							{
								currGame.GameBuddyList.RemoveAt(i);
								break;
							}
						}
					}
				}
				// Unlike adding, deleting saves the options at once and reloads the grid.
				this.currProgramOptions.Serialization(this.configFile);
				this.loadBuddyList(this.currProgramOptions);
			}
		}

		private void cmnuBuddyJoinServer_Click(object sender, System.EventArgs e)
		{
			if (this.grdBuddyList.SelectedRows.Count>0)
			{
				// The row's bound DataRowView gives the hidden IP and port columns that the grid
				// does not show.
				System.Data.DataRowView tmpRow = (DataRowView) this.grdBuddyList.Rows[this.grdBuddyList.SelectedRows[0].Index].DataBoundItem;
				GameServer newServer = new GameServer();
				newServer.ServerIP = tmpRow.Row["BuddyListCol_ServerIP"].ToString();
				newServer.ServerGamePort = Convert.ToInt32(tmpRow.Row["BuddyListCol_ServerGamePort"]);
				// A game type other than bf2 or bf2142 leaves GameType at its default value.
				if (tmpRow.Row["BuddyListCol_GameType"].ToString()=="bf2")
				{
					newServer.GameType = GameServer.ServerGametype.bf2;
				}
				else if (tmpRow.Row["BuddyListCol_GameType"].ToString()=="bf2142")
				{
					newServer.GameType = GameServer.ServerGametype.bf2142;
				}
				// An empty IP means the buddy was not located, so no join is attempted.
				if (newServer.ServerIP != "")
				{
					this.joinServer(newServer);
				}
			}
		}

		private void cmnuAddBuddyManual_Click(object sender, System.EventArgs e)
		{
			this.mnuAddBuddyManual_Click(sender,e);
		}

		private void cmnuRefreshBuddyList_Click(object sender, System.EventArgs e)
		{
			this.buddyTimer_Tick(sender,e);
		}

		private void mnuAddBuddyManual_Click(object sender, System.EventArgs e)
		{
			// The dialog saves its buddy to the config file, which is brought up to date first.
			this.currProgramOptions.Serialization(this.configFile);
			frmAddBuddy addBuddy = new frmAddBuddy();
			addBuddy.currLanguage = this.currLanguage;
			addBuddy.ShowDialog(this);
			this.currProgramOptions = this.currProgramOptions.Deserialization(this.configFile);
			this.loadBuddyList(this.currProgramOptions);
			this.buddyTimer_Tick(sender,e);			

		}		

		private void mnuDeleteBuddy_Click(object sender, System.EventArgs e)
		{
			this.cmnuDeleteBuddy_Click(sender,e);
		}

		private void mnuBuddyJoinServer_Click(object sender, System.EventArgs e)
		{
			this.cmnuBuddyJoinServer_Click(sender,e);
		}

		private void mnuRefreshBuddyList_Click(object sender, System.EventArgs e)
		{
			this.cmnuRefreshBuddyList_Click(sender,e);
		}

		private void mnuBuddies_Click(object sender, System.EventArgs e)
		{
			// The main Buddies menu offers join and delete only on the buddy tracker tab; there
			// the grid selection decides.
			if (!this.tabControl1.SelectedTab.Name.Equals("tabBuddyTracker"))
			{
				this.mnuBuddyJoinServer.Enabled = false;
				this.mnuDeleteBuddy.Enabled = false;
				return;
			}
			this.grdBuddyList_SelectionChanged(sender,e);		
		}

		private void mnuAddBuddyOnlineSearch_Click(object sender, System.EventArgs e)
		{
			// As for the add by hand, the config file is brought up to date first.
			this.currProgramOptions.Serialization(this.configFile);
			frmAddBuddyOnlineSearch addBuddy = new frmAddBuddyOnlineSearch();
			addBuddy.currLanguage = this.currLanguage;
			addBuddy.ShowDialog(this);
			this.currProgramOptions = this.currProgramOptions.Deserialization(this.configFile);
			this.loadBuddyList(this.currProgramOptions);
			this.buddyTimer_Tick(sender,e);			
		}

		private void cmnuAddBuddyOnlineSearch_Click(object sender, System.EventArgs e)
		{
			mnuAddBuddyOnlineSearch_Click(sender,e);			
		}

		private void mnuAddServerOnlineSearch_Click(object sender, System.EventArgs e)
		{
			// As for the add by hand, the dialog works on the config file, which is brought up to date first.
			this.currProgramOptions.Serialization(this.configFile);
			frmAddServerOnlineSearch addServer = new frmAddServerOnlineSearch();
			addServer.currNode = this.trvGames.SelectedNode;
			addServer.currList = this.currList;
			addServer.currLanguage = this.currLanguage;
			addServer.ShowDialog(this);
			this.currProgramOptions = this.currProgramOptions.Deserialization(this.configFile);
			this.LoadServerList();
					
		}

		private void cmnuSLServerJoin_Click(object sender, System.EventArgs e)
		{
			mnuServerJoin_Click(sender,e);
		}

		private void cmnuSLListRefresh_Click(object sender, System.EventArgs e)
		{
			this.mnuListRefresh_Click(sender,e);
		}

		private void cmnuSLListPing_Click(object sender, System.EventArgs e)
		{
			this.mnuListPing_Click(sender,e);
		}

		private void cmnuSLCancel_Click(object sender, System.EventArgs e)
		{
			this.mnuCancel_Click(sender,e);
		}

		private void cmnuSLAddServerOnlineSearch_Click(object sender, System.EventArgs e)
		{
			this.mnuAddServerOnlineSearch_Click(sender,e);		
		}

		private void cmnuSLAddServerManual_Click(object sender, System.EventArgs e)
		{
			this.mnuAddServerManual_Click(sender,e);
		}

		private void cmnuSLImportHLSW_Click(object sender, System.EventArgs e)
		{
			this.mnuImportHLSW_Click(sender,e);
		}

		private void cmnuSLServerDelete_Click(object sender, System.EventArgs e)
		{
			this.mnuServerDelete_Click(sender,e);
		}

		private void cmnuSLServerSearch_Click(object sender, System.EventArgs e)
		{
			this.mnuServerSearch_Click(sender,e);
		}

		private void cmnuAddServerOnlineSearch_Click(object sender, System.EventArgs e)
		{
			this.mnuAddServerOnlineSearch_Click(sender,e);
		}

		private void cmnuTrvListUpdate_Click(object sender, System.EventArgs e)
		{
			mnuListUpdate_Click(sender,e);
		}

		private void cmnuSLListUpdate_Click(object sender, System.EventArgs e)
		{
			mnuListUpdate_Click(sender,e);		
		}

		#endregion

		/// <summary>
		/// Creates the tray icon with a restore entry, a separator and an exit entry. A
		/// double-click on the icon toggles the window.
		/// </summary>
		private void createTray()
		{
			ContextMenu trayMenu = new ContextMenu();
			System.Windows.Forms.MenuItem mnuClose = new MenuItem("Beenden", new System.EventHandler(ExitApplicationHandler));
			System.Windows.Forms.MenuItem mnuShow = new MenuItem("BFToolBox wiederherstellen", new System.EventHandler(ShowMainFormHandler));
			trayMenu.MenuItems.Add(mnuShow);
			// A MenuItem with the text "-" is drawn as a separator.
			trayMenu.MenuItems.Add(new MenuItem("-"));
			trayMenu.MenuItems.Add(mnuClose);
			m_NotifyIcon = new NotifyIcon();
			m_NotifyIcon.Icon = this.Icon;
			m_NotifyIcon.Text = this.Text;
			// Add menu to tray icon and show it.
			m_NotifyIcon.ContextMenu = trayMenu;
			m_NotifyIcon.Visible = true;
			m_NotifyIcon.DoubleClick += new System.EventHandler(ToggleMainFormHandler);
		}

		public void ShowMainFormHandler(object sender, EventArgs e)
		{
			this.Visible = true;
			this.WindowState = FormWindowState.Normal;
		}

		public void ExitApplicationHandler(object sender, EventArgs e)
		{
			// The flag is set before Close, so HideMainFormHandler lets this close go through
			// instead of cancelling it.
			m_ReallyClose = true;
			this.Close();
		}

		public void ToggleMainFormHandler(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				HideMainFormHandler(sender, e);
			}
			else
			{
				ShowMainFormHandler(sender,e);
			}
		}
		
		public void HideMainFormHandler(object sender, EventArgs e)
		{
			this.Visible = false;
			// When it receives a FormClosingEventArgs and the close was not requested from the
			// tray menu, the close is cancelled, so the window only hides to the tray.
			if (e is FormClosingEventArgs && !m_ReallyClose)
				((FormClosingEventArgs)e).Cancel = true;
		}
	}
}
