/*
 * Builds and shows the server list for the selected game node. LoadServerList turns the GameServer
 * objects in currList into rows of the DataTable mDT and binds it to grdServerList. Picking a row
 * finds the GameServer again by five key values, then fills the detail grid, the two team grids
 * and the map picture from image files under the startup folder. A refresh runs as a thread on
 * mainThreadPool over a copy of the visible rows and reports back to the UI through Invoke. When
 * it ends, setServerListRefresh rebuilds the table and queues syncNow, which sends servers that
 * are due to QueryBFToolBoxServer. Column captions, order, width and visibility come from
 * currProgramOptions.ServerTableColumns and the current language.
 */
using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Security.Cryptography;
using System.Drawing;

using System.Drawing.Imaging ;


using System.Windows.Forms;
using System.Data ;

namespace BFToolBox
{
	public partial class frmMain : System.Windows.Forms.Form

	{
        #region Controls / buttons and their clicks

	      private void trvGames_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click first selects the node under the mouse, so the context menu's actions
			// work on the clicked game and not on the previously selected one.
			if (e.Button == MouseButtons.Right && trvGames.GetNodeAt(e.X, e.Y) !=null)
			{
				trvGames.SelectedNode = trvGames.GetNodeAt(e.X, e.Y);
				contextTreeview.Show(trvGames , new Point (e.X, e.Y));
			}
			else
			{
				trvGames.ContextMenu = null;
			}
		}

		/// <summary>
		/// The grid row holds only display copies, so the full GameServer, with its property and
		/// player lists, is found again in currList from the row's IP, query port, game type, list
		/// type and profile name.
		/// </summary>
		private void grdServerList_SelectionChanged(object sender, System.EventArgs e)
		{
                // While the bound table is being cleared the grid may still hold rows whose
                // values are gone (null); such a row counts as no selection.
                if (grdServerList.SelectedRows.Count > 0 && grdServerList.SelectedRows[0].Index != -1 && grdServerList["IP", grdServerList.SelectedRows[0].Index].Value != null)
                {
                    string ServerIP = grdServerList["IP", grdServerList.SelectedRows[0].Index].Value.ToString();
                    int ServerQueryPort = checkZero(grdServerList["QueryPort", grdServerList.SelectedRows[0].Index].Value.ToString());
                    string MapName = grdServerList["Map", grdServerList.SelectedRows[0].Index].Value.ToString();
                    string MapSize = grdServerList["MapSize", grdServerList.SelectedRows[0].Index].Value.ToString();
                    string GameType = grdServerList["ToolBoxGameType", grdServerList.SelectedRows[0].Index].Value.ToString();
                    string ServerListType = grdServerList["ServerListType", grdServerList.SelectedRows[0].Index].Value.ToString();
                    string localProfileName = grdServerList["localProfileName", grdServerList.SelectedRows[0].Index].Value.ToString();

                    string mapImage = getMapImage(GameType, MapName, MapSize);

                    LoadServerImage(PicServerPicture, mapImage);

                    GameServer currServer = getServerFromServerList(this.currList, ServerIP, ServerQueryPort, GameType, ServerListType, localProfileName);
                    // Team names are game-specific properties named "<GameType>_team1" and
                    // "<GameType>_team2"; a blank value falls back to the fixed captions "Team 1"
                    // and "Team 2".
                    string Team1 = currServer.getPropertyByName(GameType + "_team1");
                    string Team2 = currServer.getPropertyByName(GameType + "_team2");
                    if (Team1.Trim() == "")
                    {
                        Team1 = "Team 1";
                    }
                    if (Team2.Trim() == "")
                    {
                        Team2 = "Team 2";
                    }
                    LoadServerDetails(grdServerDetail, currServer);
                    LoadServerPlayer(grdTeam1, grdTeam2, Team1, Team2, currServer);
                }
                else
                {
                    // With no usable selection the panels are reset: the empty path shows the
                    // error image, and null gives empty detail and team tables.
                    LoadServerImage(PicServerPicture, "");
                    LoadServerDetails(grdServerDetail, null);
                    LoadServerPlayer(grdTeam1, grdTeam2, "Team 1", "Team 2", null);
                }
        }


		private void grdServerList_Sorted(object sender, System.EventArgs e)
		{
			setMenuButtons (grdServerList );
		}

		/// <summary>
		/// Each item's Checked was set by setTableDefaults from the column's current visibility, so
		/// negating it toggles that column; setTableDefaults then reapplies the options to the grid
		/// and rebuilds this menu, which moves the check mark.
		/// </summary>
		private void contextServerListColumns_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				ToolStripMenuItem item = (ToolStripMenuItem)contextServerListColumns.GetItemAt(new Point(e.X , e.Y)); 
				foreach (ServerTableColumn serverTableColumn in currProgramOptions.ServerTableColumns)
				{
					if (serverTableColumn.Name == item.Tag.ToString())
					{
						serverTableColumn.Visible = !item.Checked ;
						break;
					}
				}
				setTableDefaults();
			}
		}



		/// <summary>
		/// Each grid gets a one-column table named after its team caption, so the caption is also
		/// the column header. Players with PlayerTeam 1 go to the first grid; every other team
		/// value, including 0, goes to the second. A null server binds both tables empty, which
		/// clears the grids.
		/// </summary>
		private void LoadServerPlayer( DataGridView cgrdTeam1, DataGridView cgrdTeam2, string headerTeam1, string headerTeam2, GameServer cGameServer)
		{
			DataTable dtTeam1 = new DataTable ("Team1", "Team1");
			dtTeam1.Columns.Add(new DataColumn (headerTeam1 , typeof (string)));
			
			DataTable dtTeam2 = new DataTable ("Team2", "Team2");
			dtTeam2.Columns.Add(new DataColumn (headerTeam2 , typeof (string)));
			
			if (cGameServer !=null)
			{
				foreach (Player cPlayer in cGameServer.PlayerList)
				{
					if (cPlayer.PlayerTeam == 1)
					{
						DataRow dr1 = dtTeam1.NewRow();
						dr1[0] = cPlayer.PlayerName;
						dtTeam1.Rows.Add(dr1);
					}
					else
					{
						DataRow dr2 = dtTeam2.NewRow();
						dr2[0] = cPlayer.PlayerName;
						dtTeam2.Rows.Add(dr2);
					}
				}
				// The sort is set on DefaultView, the view the grid shows when bound to the table,
				// so names are listed alphabetically and not in PlayerList order.
				dtTeam1.DefaultView.Sort = headerTeam1 + " ASC";
				dtTeam2.DefaultView.Sort = headerTeam2 + " ASC";
				cgrdTeam1.DataSource = dtTeam1;
				cgrdTeam2.DataSource = dtTeam2;
			}
			else
			{
				cgrdTeam1.DataSource = dtTeam1;
				cgrdTeam2.DataSource = dtTeam2;
			}
		}


		/// <summary>
		/// Lists every property of the server as one name/value row in PropertyList order; a null
		/// server binds an empty table, so the detail grid is cleared but keeps its headers.
		/// </summary>
		private void LoadServerDetails(DataGridView cGridView, GameServer cGameServer)
		{
			DataTable dtServerDetail = new DataTable ("ServerDetail", "ServerDetail");
			dtServerDetail.Columns.Add(new DataColumn ("ServerDetailCol_Name", typeof (string)));
			dtServerDetail.Columns.Add(new DataColumn ("ServerDetailCol_Value", typeof (string)));
			
			if (cGameServer !=null)
			{
				foreach (GameServerProperty cGameServerProperty in cGameServer.PropertyList)
				{
					DataRow dr = dtServerDetail.NewRow();
					dr[0] = cGameServerProperty.PropertyName;
					dr[1] = cGameServerProperty.PropertyValue;
					dtServerDetail.Rows.Add(dr);
				}
			}
			cGridView.DataSource = dtServerDetail;
			cGridView.Columns["ServerDetailCol_Name"].Width = 200;
			// A caption the language file lacks leaves the header empty.
			cGridView.Columns["ServerDetailCol_Name"].HeaderText = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "ServerDetailCol_Name");

			cGridView.Columns["ServerDetailCol_Value"].HeaderText = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "ServerDetailCol_Value");
			cGridView.Refresh();
		}


		/// <summary>
		/// Linear scan that returns the first server matching all five keys, or null. GameType and
		/// ServerListType are compared through ToString because the grid and mDT store them as
		/// strings.
		/// </summary>
		private GameServer getServerFromServerList(ArrayList currList, string ServerIP, int ServerQueryPort, string GameType, string ServerListType, string localProfileName)
		{
			foreach (GameServer currServer in currList)
			{
				if (currServer.ServerQueryPort == ServerQueryPort && currServer.ServerIP == ServerIP && currServer.GameType.ToString() == GameType && currServer.ServerListType.ToString() == ServerListType && currServer.LocalProfileName == localProfileName)
				{
					return currServer;
				}
			}
			return null;
		}


		/// <summary>
		/// Tries four candidates under
		/// &lt;startup&gt;\images\&lt;GameType&gt;\&lt;Map&gt;\panorama\&lt;Map&gt;: .jpg as named,
		/// .jpg with spaces turned into underscores in the folder and file name, then the same two
		/// as .png. For map "A B" the second candidate is ...\A_B\panorama\A_B.jpg. Returns the
		/// first path that exists, else "".
		/// </summary>
		public string getPanoramaImage(string GameType, string MapName)
		{
			FileInfo fi = new FileInfo(Application.StartupPath + @"\images\" + GameType + @"\" + MapName + @"\panorama\" + MapName + ".jpg");
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType + @"\" + MapName.Replace(" ", "_") + @"\panorama\" + MapName.Replace(" ", "_") + ".jpg");
			}
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType + @"\" + MapName + @"\panorama\" + MapName + ".png");
			}
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType + @"\" + MapName.Replace(" ", "_") + @"\panorama\" + MapName.Replace(" ", "_") + ".png");
			}
			if (fi.Exists)
			{
				return fi.FullName;
			}
			else
			{
				return "";
			}
		}
		
		
		/// <summary>
		/// Looks for &lt;MapSize&gt; under ...\images\&lt;GameType&gt;\&lt;Map&gt;\maps\ in six
		/// fixed tries: .jpg, .jpg with an underscored map folder, then .png, _titan.png and
		/// _titan.jpg with an underscored game-type folder, and last .png with both names as given.
		/// For size "32" the first try is ...\maps\32.jpg. Returns the first existing full path, or
		/// "" when none exists.
		/// </summary>
		public string getMapImage(string GameType, string MapName, string MapSize)
		{
			FileInfo fi = new FileInfo(Application.StartupPath + @"\images\" + GameType + @"\" + MapName  + @"\maps\" + MapSize + ".jpg" );
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType + @"\" + MapName.Replace(" ", "_")  + @"\maps\" + MapSize + ".jpg" );
			}
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType.Replace(" ", "_") + @"\" + MapName  + @"\maps\" + MapSize +".png" );
			}
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType.Replace(" ", "_") + @"\" + MapName  + @"\maps\" + MapSize +"_titan.png" );
			}
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType.Replace(" ", "_") + @"\" + MapName  + @"\maps\" + MapSize +"_titan.jpg" );
			}
			if (!fi.Exists)
			{
				fi = new FileInfo(Application.StartupPath + @"\images\" + GameType + @"\" + MapName  + @"\maps\" + MapSize +".png" );
			}
			if (fi.Exists)
			{
				return fi.FullName;
			}
			else
			{
				return "";
			}
		}


		void LoadServerImage(PictureBox PBox, string PFile)
		{

			// An empty or missing path, or a file that is no readable picture, shows the
			// PictureBox's error image instead of throwing.
			if ( File.Exists ( PFile ))
			{
				try
				{
					PBox.Load (PFile);
				}
				catch (Exception)
				{
					PBox.Image =  PBox.ErrorImage ;
				}
			}
			else
			{
				PBox.Image =  PBox.ErrorImage ;
			}
		}



		/// <summary>
		/// Does nothing without a selected game node or before mDT exists. The false added to
		/// ThreadArgs is the refreshChecked flag that startListRefresh expects as the first element
		/// of its ArrayList argument, so this is a full re-query.
		/// </summary>
		private void mnuListRefresh_Click(object sender, System.EventArgs e)
		{

			if (trvGames.SelectedNode != null )
			{
				if (mDT != null)
				{
					ThreadPoolThread thread ;

					 thread = new ThreadPoolThread ();
					// The thread name joins the table namespace ("ServerList" plus the node name,
					// from setMainDataTableColumns) with the node name again.
					thread.Name = mDT.Namespace + trvGames.SelectedNode.Name;
					thread.ThreadArgs.Add ( false);
					
					Thread currThread ;
					ParameterizedThreadStart pts = new ParameterizedThreadStart (startListRefresh);
					
					currThread = new Thread (pts);
					
					thread.PoolThread = currThread ;
					mainThreadPool.AddThread ( thread , ThreadType.RefreshGameServer , true );
				}				
			}

		}



		/// <summary>
		/// Runs on a worker thread: every change to controls goes through Invoke, while the
		/// GameServer objects in currList are changed directly.
		/// </summary>
		private void startListRefresh(object args)
		{

			ArrayList parameter = (ArrayList) args;
			Boolean refreshChecked = (Boolean) parameter[0];

			serverRefresh srefresh;

			// The sync thread is stopped before this thread starts changing the same GameServer
			// objects in currList.
			mainThreadPool.StopSyncThread();

			// The loop works on a snapshot so the UI thread can clear and refill mDT while it
			// runs. Copy does not carry the DefaultView filter, which is why the filter is set
			// again below.
			DataTable curMDT = mDT.Copy();
			if (!refreshChecked)
			{
				// For a full refresh the filter is the table name with the hide-unavailable clause
				// cut out, so servers hidden only as unavailable are queried again. For example,
				// "Ping < 100 and Available = 'True'" becomes "Ping < 100".
				curMDT.DefaultView.RowFilter = mDT.TableName.Replace(" and Available = 'True'", "");
			}
			else
			{
				curMDT.DefaultView.RowFilter = mDT.DefaultView.RowFilter;
			}

			srefresh = new serverRefresh(setServerListRefresh);
			// Adds the row count to the progress maximum and locks the tree and the refresh and
			// ping menus until the matching call with false.
			this.Invoke(srefresh, new object[] { true , curMDT.DefaultView.Count});

			try
			{
			for (int i = 0; i < curMDT.DefaultView.Count; i++)
			{
				string currGameType = curMDT.DefaultView[i].Row["ToolBoxGameType"].ToString();
				// The filter field list is read per row from the resource
				// "BFToolBox.Datas.<GameType>FilterFieldNames.txt", so a list that mixes games
				// uses each server's own game.
				ArrayList filterFields = getFilterFields("BFToolBox.Datas." + currGameType + "FilterFieldNames.txt");
				string ServerIP = curMDT.DefaultView[i].Row["IP"].ToString();
				int ServerQueryPort = checkZero(curMDT.DefaultView[i].Row["QueryPort"].ToString());
				string localProfileName = curMDT.DefaultView[i].Row["localProfileName"].ToString();
				string ServerListType = curMDT.DefaultView[i].Row["ServerListType"].ToString();
				string country = curMDT.DefaultView[i].Row["Country"].ToString();
				// Returns null when the server was deleted from currList after the table was
				// copied; it then only counts on the progress bar.
				GameServer currServer = getServerFromServerList(currList,ServerIP, ServerQueryPort, currGameType, ServerListType, localProfileName);
				if (currServer == null) { this.Invoke(new changeProgressBar(updateProgressbar), new object[] { "Value", 0, 1, ""}); continue; }
				// Only a full refresh re-queries the server and sets DoUpdate, which syncNow needs
				// before it sends a server. Otherwise the flag is cleared and only ping, country
				// and IsSynced are updated.
				if (!refreshChecked)
				{
					currList.refreshServer (currServer, filterFields);
					currServer.DoUpdate = true ;
				}
				else
				{
					currServer.DoUpdate = false;
				}
				currServer.ServerPing = getPing(currServer.ServerIP);
				currServer.Country = country;
				currServer.IsSynced = false ;

				string serverName = currServer.getPropertyByName("hostname");
				changeProgressBar changeProgBar = new changeProgressBar(updateProgressbar);
				// Every row advances the bar by exactly one, matching the maximum added at the
				// start, and shows the server's hostname in the status label.
				this.Invoke(changeProgBar, new object[] { "Value", 0, 1, serverName});
			}
			srefresh = new serverRefresh(setServerListRefresh);
			this.Invoke(srefresh, new object[] {false , curMDT.DefaultView.Count});
			}
			catch (Exception e)
			{
				e.ToString();
				// A refresh that fails still ends as one that has finished; an aborted one leaves
				// the controls to the cancel, new refresh or close that stopped it.
				if (!(e is ThreadAbortException))
					this.Invoke(new serverRefresh(setServerListRefresh), new object[] {false , curMDT.DefaultView.Count});
			}
		}


		/// <summary>
		/// setServerListRefresh : switches the controls when a server list refresh starts or ends.
		/// </summary>
		/// <param name="start">True when the refresh begins, false when it has finished.</param>
		/// <param name="itemCount">Number of servers to refresh.</param>
		private void setServerListRefresh(bool start, int itemCount)
		{
                // With start set, the row count is added to the maximum rather than replacing it,
                // so runs that overlap share one progress bar.
                if (start)
                {
                    trvGames.Enabled = false;
                    updateProgressbar("Maximum", itemCount, 0, "");
                    mnuCancel.Enabled = true;
                    cmnuSLCancel.Enabled = true;
                    bmnuCancel.Enabled = true;
                    mnuListRefresh.Enabled = false;
                    mnuListPing.Enabled = false;
                    bmnuListPing.Enabled = false;
                }
                else if (!start)
                {
                    // The end branch rebuilds mDT from the updated currList, resets the bar and
                    // re-enables the controls, then queues syncNow as the "SyncList" UpdateDB
                    // thread for the servers the refresh marked.
                    LoadServerList();
                    trvGames.Enabled = true;
                    updateProgressbar("Reset", 0, 0, "");
                    lblStatus.Text = grdServerList.Rows.Count + " Server";
                    mnuCancel.Enabled = false;
                    cmnuSLCancel.Enabled = false;
                    bmnuCancel.Enabled = false;
                    mnuListPing.Enabled = true;
                    bmnuListPing.Enabled = true;

                    ThreadPoolThread thread2;
                    thread2 = new ThreadPoolThread();
                    thread2.Name = "SyncList";

                    Thread currThread2 = new Thread(new ThreadStart(syncNow));

                    thread2.PoolThread = currThread2;
                    mainThreadPool.AddThread(thread2, ThreadType.UpdateDB, true);
                    setMenuButtons(grdServerList);
                }
		}


		/// <summary>
		/// Gets the current server time from the web service, then walks currList. Each server with
		/// DoUpdate set and IsSynced clear whose ServerLastUpdate is more than 300 seconds old is
		/// re-queried; if it is still Available it is sent with updateServerInList and stamped with
		/// the server time. There is a 3-second pause after each upload.
		/// </summary>
		private void syncNow()
		{
                #region Refresh Server -> Update Datatable
                // Holen der aktuellen Serverzeit.
                QueryBFToolBoxServer currQueryBFToolBoxServer = new QueryBFToolBoxServer();
                // The web service replies with "ServerTime=<seconds>". The prefix is stripped
                // before the number is read; any other reply ends the sync.
                string currServerTime = currQueryBFToolBoxServer.requestServer(webserverPath + "getServerTime.php" , 5000);
                // Without an answer from the web service there is nothing to sync with.
                if (currServerTime == null) return;
                currServerTime = currServerTime.Replace("ServerTime=", "");

                int NewServerTime;
                if (!int.TryParse(currServerTime, out NewServerTime)) return;
                for (int i = 0; i < currList.Count; i++)
                {
                    if (((GameServer)currList[i]).DoUpdate  && ! ((GameServer)currList[i]).IsSynced )
                    {
                        long ServerLastPoll = checkZero(((GameServer)currList[i]).ServerLastUpdate.ToString());
                        // Times are in the web service's seconds, so local clock skew does not
                        // matter. Example: time 10000 with last update 9600 gives 400 > 300 and
                        // the server is synced; last update 9800 gives 200 and it is skipped.
                        if (NewServerTime - ServerLastPoll > 300)
                        {
                            // The form being closed ends the thread with Abort, which is the
                            // ThreadAbortException case that startListRefresh also leaves alone.
                            if (!formClosed)
                            {
                                QueryBFToolBoxServer currQueryBFToolBoxServer2 = new QueryBFToolBoxServer();
                                ArrayList filterFields = getFilterFields("BFToolBox.Datas." + ((GameServer)currList[i]).GameType.ToString() + "FilterFieldNames.txt");
                                currList.refreshServer(((GameServer)currList[i]), filterFields);

                                if (((GameServer)currList[i]).Available)
                                {
                                    currQueryBFToolBoxServer2.updateServerInList(((GameServer)currList[i]));
                                    ((GameServer)currList[i]).ServerLastUpdate = NewServerTime;
                                    try
                                    {
                                        Thread.Sleep(3000);
                                    }
                                    catch (Exception e)
                                    {
                                        e.ToString();
                                    }
                                }
                            }
                            else
                            {
                                Thread.CurrentThread.Abort();
                            }
                        }
                    }
                }
                #endregion
        }

        /// <summary>
        /// getCurrTreenodeName : Retrieve the current games specific name
        /// </summary>
        /// <returns></returns>
		private string getCurrTreenodeName()
		{
			// SelectedNode must not be null when this is called.
			return trvGames.SelectedNode.Name; 
		}

		private void bmnuListRefresh_Click(object sender, System.EventArgs e)
		{
			mnuListRefresh_Click(sender, e);
		}


		/// <summary>
		/// "Maximum" adds to the maximum and shows the bar. "Value" adds to the value and shows the
		/// server name. "Reset" hides and zeroes the bar only once Value has reached Maximum. Any
		/// other key is ignored. Example: refreshes of 10 and 5 servers give a maximum of 15; the
		/// first finishing at value 10 does not reset it, and only the second finishing at 15 does.
		/// </summary>
		private void updateProgressbar(string changeWhat, int max, int value, string ServerName)
		{
			switch (changeWhat)
			{
				case "Maximum":
					ProgressBar1.Maximum += max;
					ProgressBar1.Visible = true;
                        break ;

				case "Value" :
					ProgressBar1.Value += value;
					lblStatus.Text = ServerName;
					break;

				case "Reset" :
                        if (ProgressBar1.Value == ProgressBar1.Maximum)
                        {
                            ProgressBar1.Value = 0;
                            ProgressBar1.Maximum = 0;
                            lblStatus.Text = "";
                            ProgressBar1.Visible = false;
                        }
					break;
			}
		}


		/// <summary>
		/// Rebuilds mDT from currList on every call and rebinds it, keeping the index of the
		/// selected row rather than the server it showed.
		/// </summary>
		private void LoadServerList()
		{
			// serverList einlesen -> datatable; datatable an grid binden
			
			// set current selected row
			int cRow = 0;
			if (grdServerList.SelectedRows.Count > 0)
			{
				cRow = grdServerList.SelectedRows[0].Index;
			}
			if (mDT != null)
			{
				// The existing table is cleared rather than recreated, so its
				// DefaultView.RowFilter, such as the hide-unavailable filter, is kept.
				// Nothing stays selected while the rows go, or SelectionChanged reads a cleared row.
				grdServerList.ClearSelection();
				mDT.Rows.Clear();
			}
			else
			{
			// The first call creates the table; later calls reuse it so its filter and name stay.
			setMainDataTableColumns(ref mDT, trvGames.SelectedNode.Name );
			}

            DataRow dr;
			foreach (GameServer cServer in currList)
			{
				dr = mDT.NewRow();
				// Shared query fields use plain property names; game-specific ones are looked up
				// as "<GameType>_<field>", for example "<GameType>_mapsize".
				dr["Name"] = cServer.getPropertyByName("hostname");
                dr["IP"] = cServer.ServerIP;
                dr["GamePort"] = checkZero(cServer.getPropertyByName("hostport"));
                dr["QueryPort"] = cServer.ServerQueryPort;
                dr["PlayerNum"] = checkZero(cServer.getPropertyByName("numplayers"));
                dr["MaxPlayers"] = checkZero(cServer.getPropertyByName("maxplayers"));
                dr["ResSlots"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_reservedslots"));
                dr["Map"] = cServer.getPropertyByName("mapname");
                dr["MapSize"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_mapsize"));
                dr["Ping"] = cServer.ServerPing;
                dr["ToolBoxGameType"] = cServer.GameType.ToString();
                dr["ServerListType"] = cServer.ServerListType.ToString();
                dr["localProfileName"] = cServer.LocalProfileName;
                dr["localProfileFile"] = cServer.LocalProfileFile;
                dr["Version"] = cServer.getPropertyByName("gamever");
                dr["Mod"] = cServer.getPropertyByName("gamevariant");
                dr["Country"] = cServer.Country;
                dr["Ranked"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_ranked"));
                dr["Password"] = checkZero(cServer.getPropertyByName("password"));
                dr["TeamBalance"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_autobalanced"));
                dr["FriendlyFire"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_friendlyfire"));
                dr["Bots"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_bots"));
                dr["Punkbuster"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_anticheat"));
                dr["VOIP"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_voip"));
                dr["Battlerecorder"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_autorec"));
                dr["Globalunlocks"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_globalunlocks"));
                dr["Novehicles"] = checkZero(cServer.getPropertyByName(cServer.GameType.ToString() + "_novehicles"));
                dr["NotFull"] = checkZero(cServer.getPropertyByName("notFull"));
                dr["NotEmpty"] = checkZero(cServer.getPropertyByName("notEmpty"));
                dr["Rounds"] = checkZero(cServer.getPropertyByName("roundtime"));
                dr["GameType"] = cServer.getPropertyByName("gametype");
                dr["Available"] = cServer.Available;
                dr["DoUpdate"] = cServer.DoUpdate;

				mDT.Rows.Add(dr);
			}

			// mDT an grdServerList binden
			grdServerList.DataSource = mDT;

			if (grdServerList.Rows.Count > 0)
			{
				// The old index is clamped to the new row count: row 7 selected in a list that now
				// has 5 rows selects row 4.
				if (cRow >= grdServerList.Rows.Count)
				{
					cRow = grdServerList.Rows.Count - 1;
				}
				try
				{
					grdServerList.Rows[cRow].Selected = true;
					grdServerList.FirstDisplayedScrollingRowIndex = cRow;
				}
				catch ( Exception )
				{
				}
			}
			// Runs after binding because the grid's columns are generated from mDT, and each
			// rebind can reset their headers and visibility.
			setTableDefaults();
		}


		private void setMainDataTableColumns(ref DataTable dataTable , string Tablename)
		{
			// The first argument becomes TableName ("ServerList"), which the hide-unavailable
			// filter later appends to. The second is the namespace, which includes the node name
			// and is used in the refresh thread's name.
			dataTable = new DataTable("ServerList","ServerList" + Tablename);

			dataTable.Columns.Add(new DataColumn ("Name" , typeof (string)));
			dataTable.Columns.Add(new DataColumn ("IP" , typeof (string)));
			dataTable.Columns.Add(new DataColumn ("GamePort" , typeof (int)));
			dataTable.Columns.Add(new DataColumn ("QueryPort" , typeof (int)));
			dataTable.Columns.Add(new DataColumn ("PlayerNum" , typeof (int)));
			dataTable.Columns.Add(new DataColumn ("MaxPlayers" , typeof (int)));
			dataTable.Columns.Add(new DataColumn ("ResSlots" , typeof (int)));
			dataTable.Columns.Add(new DataColumn ("Map" , typeof (string)));
			dataTable.Columns.Add(new DataColumn ("MapSize" , typeof (int)));
			dataTable.Columns.Add(new DataColumn ("Ping" , typeof (long)));

			dataTable.Columns.Add(new DataColumn ("ToolBoxGameType" , typeof (string)));
			dataTable.Columns.Add(new DataColumn ("ServerListType" , typeof (string)));
			dataTable.Columns.Add(new DataColumn ("localProfileName" , typeof (string)));
			dataTable.Columns.Add(new DataColumn ("localProfileFile" , typeof (string)));

			dataTable.Columns.Add(new DataColumn ("Version" , typeof (string)));

			dataTable.Columns.Add(new DataColumn ("Mod" , typeof (string)));

			dataTable.Columns.Add(new DataColumn ("Country" , typeof (string)));

			dataTable.Columns.Add(new DataColumn ("Ranked" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("Password" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("TeamBalance" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("FriendlyFire" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("Bots" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("Punkbuster" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("VOIP" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("Battlerecorder" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("Globalunlocks" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("Novehicles" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("NotFull" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("NotEmpty" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("Rounds" , typeof (int)));
			dataTable.Columns.Add(new DataColumn ("GameType" , typeof (string)));
			dataTable.Columns.Add(new DataColumn ("Available" , typeof (bool)));
			dataTable.Columns.Add(new DataColumn ("DoUpdate" , typeof (bool)));
		}
			



		/// <summary>
		/// AutoSize is turned off so the stored widths stick. Each grid column found in
		/// ServerTableColumns gets its caption, display order, width, visibility and a menu item
		/// tagged with the column name. Columns that have no entry are hidden and get no menu item,
		/// so the user cannot show them.
		/// </summary>
		private void setTableDefaults()
		{
			grdServerList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			contextServerListColumns.Items.Clear();
			foreach (DataGridViewColumn dgvc in grdServerList.Columns)
			{
				string[] tabs = getServerListColumnValues(currProgramOptions , dgvc.Name);
				if (tabs != null )
				{
					dgvc.HeaderCell.Value = tabs[0];
					dgvc.DisplayIndex = checkZero(tabs[1]);
					dgvc.Width = checkZero(tabs[2]);
					dgvc.Visible = Convert.ToBoolean(tabs[3]);
					ToolStripMenuItem serverListMenuItem = new ToolStripMenuItem();
					serverListMenuItem.Text = tabs[0];
					serverListMenuItem.Tag = dgvc.Name;
					serverListMenuItem.Checked = Convert.ToBoolean(tabs[3]);
					contextServerListColumns.Items.Add(serverListMenuItem);
				}
				else
				{
					dgvc.Visible = false;
				}
			}
		}


		/// <summary>
		/// Returns { caption, position, width, visible } as strings, or null when the column is not
		/// configured. The caption comes from the language entry "ServerListCol_&lt;name&gt;", or
		/// is the column name itself when that entry is missing; visible is "True" or "False" for
		/// Convert.ToBoolean.
		/// </summary>
		private string[] getServerListColumnValues(ProgramOptions currProgramOptions , string ColumnName)
		{
			string[] returnValue = new string[4];
			foreach (ServerTableColumn serverTableColumn in currProgramOptions.ServerTableColumns)
			{
				if (serverTableColumn.Name == ColumnName)
				{
					CaptionItem cColumnCaption = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList , "ServerListCol_" + ColumnName);
					if ( cColumnCaption != null)
					{
						returnValue[0]  = cColumnCaption.ControlCaption;
					}
					else
					{
						returnValue[0] = ColumnName;
					}
					returnValue[1] = serverTableColumn.Position.ToString();
					returnValue[2] = serverTableColumn.Width.ToString();
					returnValue[3] = serverTableColumn.Visible.ToString();					
					return returnValue;
				}
			}
			return null;
		}


		private void splitContainer2_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			tabControl1.Refresh();
		}


		/// <summary>
		/// After the dialog the options are read back from the config file. A changed language file
		/// reloads the captions, resets the detail and team grids and the buddy display, and then
		/// filters, tree and tray behaviour are reapplied for every dialog close.
		/// </summary>
		private void mnuProgramOptions_Click(object sender, System.EventArgs e)
		{
			// The dialog reads and writes the config file, which is brought up to date first.
			currProgramOptions.Serialization(configFile);
			frmProgramOptions curForm = new frmProgramOptions();
			curForm.currLanguage = currLanguage;
			curForm.ShowDialog(this);
			// This still holds the value from before the dialog, because the dialog changed only
			// the file and currProgramOptions is replaced on the next line.
			string oldLanguageFile = currProgramOptions.LanguageFile ;
			currProgramOptions = currProgramOptions.Deserialization(configFile);
			if (oldLanguageFile != currProgramOptions.LanguageFile)
			{
				currLanguage = currLanguage.Deserialization(langFilePath + currProgramOptions.LanguageFile);
				setLanguage();
				LoadServerPlayer(grdTeam1 , grdTeam2 , "Team 1" , "Team 2" , null );
				LoadServerDetails( grdServerDetail , null );
				buddyTimer_Tick(sender, e);
			}
			loadFilterSettings(currGameType , currProgramOptions);
			createTreeviewItems(trvGames , currProgramOptions);
			// m_ReallyClose is the inverse of CloseAppToTray.
			m_ReallyClose = ! currProgramOptions.CloseAppToTray;
		}


		private void mnuInfo_Click(object sender, System.EventArgs e)
		{
			// show frmInfo
			frmInfo curForm = new frmInfo();
			curForm.ShowDialog( this );
		}


		private void PicServerPicture_Click(object sender, System.EventArgs e)
		{
			// show maps and sponsorpic
			if (grdServerList.SelectedRows.Count > 0 && grdServerList.SelectedRows[0].Index != -1)
			{
				string ServerIP = grdServerList["IP", grdServerList.SelectedRows[0].Index].Value.ToString();
				int ServerQueryPort = checkZero(grdServerList["QueryPort", grdServerList.SelectedRows[0].Index].Value.ToString());
				string MapName = grdServerList["Map", grdServerList.SelectedRows[0].Index].Value.ToString();
				string MapSize = grdServerList["MapSize", grdServerList.SelectedRows[0].Index].Value.ToString();
				string GameType = grdServerList["ToolBoxGameType", grdServerList.SelectedRows[0].Index].Value.ToString();
				string ServerListType = grdServerList["ServerListType", grdServerList.SelectedRows[0].Index].Value.ToString();
				string localProfileName = grdServerList["localProfileName", grdServerList.SelectedRows[0].Index].Value.ToString();

				GameServer currServer = getServerFromServerList(this.currList, ServerIP, ServerQueryPort, GameType, ServerListType, localProfileName);
				// The community logo URL is the game-specific property
				// "<GameType>_communitylogo_url"; frmPictures gets it together with the
				// DownloadServerPic option.
				string SponsorLogoURL = currServer.getPropertyByName(GameType + "_communitylogo_url");

				string mapImage = getMapImage(GameType, MapName, MapSize);
				string panoramaImage = getPanoramaImage(GameType, MapName);

                // The picture form opens only when at least one local map or panorama image
                // exists; a sponsor logo alone does not open it.
                if (mapImage != "" | panoramaImage != "")
			    {
				    frmPictures framePictures = new frmPictures();
				    framePictures.currLanguage = this.currLanguage;
				    framePictures.sponsorPic = SponsorLogoURL;
				    framePictures.mapPic = mapImage;
				    framePictures.panoramaPic = panoramaImage;
				    framePictures.downloadSponsorPic = currProgramOptions.DownloadServerPic;
				    framePictures.ShowDialog(this);
			    }
			}	

		}


		private void cmdShowPictures_Click(object sender, System.EventArgs e)
		{
			PicServerPicture_Click(sender , e);
		}


		/// <summary>
		/// Turning the option on appends " Available = 'True'" to the view filter, joined with "
		/// and" when a filter already exists: "" becomes " Available = 'True'" and "Ping &lt; 100"
		/// becomes "Ping &lt; 100 and Available = 'True'". Turning it off removes both forms. The
		/// option is saved at once.
		/// </summary>
		private void bmnuHideNAServer_Click(object sender, System.EventArgs e)
		{
			string filter = mDT.DefaultView.RowFilter ;
			if (bmnuHideNAServer.Checked )
			{
				if (filter != "")
				{
					filter += " and";
				}
				mDT.DefaultView.RowFilter = filter + " Available = 'True'";
				// The table name is the base the Filters tab rebuilds the view from (setDefaultView).
				mDT.TableName += " and Available = 'True'";
			}
			else
			{
				mDT.DefaultView.RowFilter = mDT.DefaultView.RowFilter.Replace(" and Available = 'True'", "").Replace(" Available = 'True'", "");
				mDT.TableName = mDT.TableName.Replace(" and Available = 'True'", "");
			}
			currProgramOptions.HideNAServers = bmnuHideNAServer.Checked;
			currProgramOptions.Serialization(configFile);

			setMenuButtons(grdServerList);
		}


		/// <summary>
		/// The row leaves the grid table in every case. LocalHistory and LocalFavorite servers are
		/// also removed from the local file and Favorite servers from the saved favourites; other
		/// list types are only dropped from the table.
		/// </summary>
		private void mnuServerDelete_Click(object sender, System.EventArgs e)
		{
			if (grdServerList.SelectedRows.Count > 0 && grdServerList.SelectedRows[0].Index != -1)
			{
				string ServerIP = grdServerList["IP", grdServerList.SelectedRows[0].Index].Value.ToString();
				int ServerQueryPort = checkZero(grdServerList["QueryPort", grdServerList.SelectedRows[0].Index].Value.ToString());
				string GameType = grdServerList["ToolBoxGameType", grdServerList.SelectedRows[0].Index].Value.ToString();
				string ServerListType = grdServerList["ServerListType", grdServerList.SelectedRows[0].Index].Value.ToString();
				string localProfileName = grdServerList["localProfileName", grdServerList.SelectedRows[0].Index].Value.ToString();

				GameServer currServer = getServerFromServerList(this.currList, ServerIP, ServerQueryPort, GameType, ServerListType, localProfileName);
				removeDataRow(ServerIP, ServerQueryPort, GameType, ServerListType, localProfileName);
				if (ServerListType == "LocalHistory" | ServerListType == "LocalFavorite")
				{
					removeFromLocalFile(currServer);
				}
				else if (ServerListType == "Favorite")
				{
					removeFromFavorite(currServer, currProgramOptions);
				}
			}
		}


		/// <summary>
		/// Finds the favourite by game type (compared as text), IP and query port, and removes it
		/// together with the server's entry in currList.
		/// </summary>
		private void removeFromFavorite(GameServer currServer , ProgramOptions currProgramOptions)
		{
			foreach (Game currGame in currProgramOptions.GameList)
			{
				if( currGame.GameType.ToString() == currServer.GameType.ToString())
				{
					foreach (BFToolBoxFavorite currFavorite in currGame.BFToolBoxFavoriteList)
					{
						if (currFavorite.ServerIP == currServer.ServerIP && currFavorite.ServerQueryPort == currServer.ServerQueryPort)
						{
							currGame.BFToolBoxFavoriteList.Remove(currFavorite);
							currList.Remove(currServer);
							// Leaves the inner loop right after Remove, since changing
							// BFToolBoxFavoriteList would break the foreach enumeration if it kept
							// going.
							break;
						}
					}
				}
			}

		}


		#endregion

    }
}
