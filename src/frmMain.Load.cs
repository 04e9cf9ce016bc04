/*
 * Sets up the main window's event wiring, its startup, its shutdown and the list of game servers
 * it shows. The load handler reads the program options from the config file, picks a language file
 * and binds the single table mDT to the server grid. It then fills a server list from two sources:
 * the General.con files of the local game profiles and the favourites stored in the options.
 * Choosing a node in the games tree turns the node's key into a DataView row filter on mDT and
 * reloads the filter panel when the game type changes. Closing either hides the window to the tray
 * or stores the column layout and trimmed favourites back into the config file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Data;

namespace BFToolBox
{
	public partial class frmMain : Form
	{
        /// <summary>
        /// Replaced in the load handler by the object read from configFile, so this initial
        /// instance only matters until then; the close handler writes it back to the same file.
        /// </summary>
        public ProgramOptions currProgramOptions = new ProgramOptions();
        /// <summary>
        /// If this file does not exist at startup, it is created from the embedded default config.
        /// </summary>
        public String configFile = Application.StartupPath + "\\config.xml";
        public GameServerList currList = new GameServerList();
        
        /// <summary>
        /// The one table bound to grdServerList; tree selection changes its RowFilter and TableName
        /// instead of binding a new table.
        /// </summary>
        public DataTable mDT = new DataTable();
        
        /// <summary>
        /// Ends with a backslash so a bare file name can be appended directly, e.g. this path plus
        /// "English.xml".
        /// </summary>
        public String langFilePath = Application.StartupPath + "\\language\\";
        public Language currLanguage = new Language();

        /// <summary>
        /// Game type whose settings the filter panel currently shows; the tree's select handler
        /// reloads the filter lists only when the selected type differs from this.
        /// </summary>
        public String currGameType = "";
       
		
		/// <summary>
		/// Stopped during a real close, before the options are serialised.
		/// </summary>
		public TBThreadPool mainThreadPool = new TBThreadPool();
        /// <summary>
        /// Read from the application settings; AppSettings gives null when the key is absent.
        /// </summary>
        public String webserverPath = System.Configuration.ConfigurationManager.AppSettings["webserverPath"];
        
        public frmMain()
		{
            // Must run before the lines below, because every handler is attached to a control that
            // InitializeComponent creates.
            InitializeComponent();

            FormClosing += new FormClosingEventHandler(frmMain_FormClosing);

            this.grdServerList.SelectionChanged += new EventHandler(grdServerList_SelectionChanged);
            this.grdServerList.MouseDown += new MouseEventHandler(this.grdServerList_MouseDown);
            this.grdServerList.MouseMove += new MouseEventHandler(this.grdServerList_MouseMove);
            this.grdServerList.CellDoubleClick += new DataGridViewCellEventHandler(this.grdServerList_CellDoubleClick);
            this.grdServerList.Sorted += new EventHandler(this.grdServerList_Sorted);
            this.grdServerList.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.grdServerList_ColumnHeaderMouseClick);

            this.trvGames.DragOver += new DragEventHandler(this.trvGames_DragOver);
            this.trvGames.DragDrop += new DragEventHandler(this.trvGames_DragDrop);
            this.trvGames.DragEnter += new DragEventHandler(this.trvGames_DragEnter);
            this.trvGames.MouseDown += new MouseEventHandler(this.trvGames_MouseDown);
			this.trvGames.BeforeSelect += new TreeViewCancelEventHandler(this.trvGames_BeforeSelect);

            this.lstCountry.ItemCheck                   += new ItemCheckEventHandler(this.lstCountry_ItemCheck);
            this.lstGameType.ItemCheck                  += new ItemCheckEventHandler(this.lstGameType_ItemCheck);
            this.lstMap.ItemCheck                       += new ItemCheckEventHandler(this.lstMap_ItemCheck);
            this.lstMapsize.ItemCheck                   += new ItemCheckEventHandler(this.lstMapsize_ItemCheck);
            this.lstMod.ItemCheck                       += new ItemCheckEventHandler(this.lstMod_ItemCheck);
            this.cboMaxPlayers.SelectedIndexChanged     += new EventHandler(this.cboMaxPlayers_SelectedIndexChanged);
            this.cboRounds.SelectedIndexChanged         += new EventHandler(this.cboRounds_SelectedIndexChanged);
			this.lstVersion.ItemCheck					+= new ItemCheckEventHandler(this.lstVersion_ItemCheck);
			
			
			this.grdBuddyList.MouseDown 				+= new MouseEventHandler(this.grdBuddyList_MouseDown);
			this.grdBuddyList.SelectionChanged  		+= new EventHandler(this.grdBuddyList_SelectionChanged);
			
			this.grdTeam1.MouseDown 					+= new MouseEventHandler(this.grdTeam1_MouseDown);
			this.grdTeam2.MouseDown 					+= new MouseEventHandler(this.grdTeam2_MouseDown);
			
			// Keeps the second panel of splitContainer2 at least 218 pixels wide or high when the
			// splitter is dragged.
			this.splitContainer2.Panel2MinSize	= 218;

			this.contextServerListColumns.MouseClick += new MouseEventHandler(this.contextServerListColumns_MouseClick);

            //Resize
            this.Resize += new EventHandler(this.frmMain_Resize);
            //Visible
            this.VisibleChanged += new EventHandler(this.frmMain_VisibleChanged);
		}

        /// <summary>
        /// Once the window is shown again, the tray icon is disposed so icon and window are not
        /// visible together.
        /// </summary>
        private void frmMain_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true && this.m_NotifyIcon != null )
            {
                m_NotifyIcon.Dispose();
            }
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Tray behaviour applies only with MinimizeAppToTray on; otherwise minimising leaves
            // the window as it is.
            if (currProgramOptions.MinimizeAppToTray == true)
            {
                switch (this.WindowState)
                {
                    case FormWindowState.Minimized:
                        // Minimising hides the window and creates the tray icon; restoring or
                        // maximising shows the window and disposes the icon.
                        this.Visible = false;
                        this.createTray();
                        break;
                    case FormWindowState.Maximized:
                    case FormWindowState.Normal:
                        this.Visible = true;
                        if (this.m_NotifyIcon != null)
                        {
                            m_NotifyIcon.Dispose();
                        }
                        break;
                }
            }
        }

		/// <summary>
		/// The steps depend on each other: the options must be loaded before the language, the tree
		/// and the favourites are built, because all of them read currProgramOptions.
		/// </summary>
		void frmMain_Load(object sender, EventArgs e)
		{
			// The close handler starts BFToolBox_update.exe when _BFToolBox.exe is present; on the
			// next start the update program is deleted here.
			if (System.IO.File.Exists(Application.StartupPath + "\\BFToolBox_update.exe") == true) {
				System.IO.File.Delete(Application.StartupPath + "\\BFToolBox_update.exe");
			}
            //Load Config
            if (System.IO.File.Exists(this.configFile) == false)
            {
                // The embedded default config is written as ISO-8859-1 text, the same encoding
                // getResourceFile used to read it.
                String cfgFile = this.getResourceFile("BFToolBox.Datas.standardConfig.xml");
                System.IO.File.WriteAllText(this.configFile, cfgFile, Encoding.GetEncoding("ISO-8859-1"));
            }
            // Deserialization returns a new options object, which replaces the placeholder created
            // by the field initializer.
            currProgramOptions = currProgramOptions.Deserialization(this.configFile);
            //Load Language File
            if (currProgramOptions.LanguageFile == "")
            {
                // A culture of "de" picks Deutsch.xml; "en" and every other culture pick
                // English.xml. The choice is saved at once, so later starts skip this step.
                switch (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                {
                    case "en":
                        currProgramOptions.LanguageFile = "English.xml";
                        break;
                    case "de":
                        currProgramOptions.LanguageFile = "Deutsch.xml";
                        break;
                    default:
                        currProgramOptions.LanguageFile = "English.xml";
                        break;
                }
                currProgramOptions.Serialization(this.configFile);
            }
            // If the configured language file is missing, Deutsch.xml from the same folder is
            // loaded instead.
            String languageFile = this.langFilePath + this.currProgramOptions.LanguageFile;
            if (System.IO.File.Exists(languageFile) == true)
            {
                this.currLanguage = currLanguage.Deserialization(languageFile);
            }
            else
            {
                this.currLanguage = currLanguage.Deserialization(this.langFilePath + "Deutsch.xml");
            }

            //Load Data
            this.setMainDataTableColumns(ref this.mDT, "");
            this.grdServerList.DataSource = this.mDT;
            this.setTableDefaults();
            
            // Passes null in place of a server, so the team and detail grids start out with no
            // server chosen.
            this.LoadServerPlayer(this.grdTeam1, this.grdTeam2, "Team 1", "Team 2", null);
            this.LoadServerDetails(this.grdServerDetail, null);
            this.createTreeviewItems(this.trvGames, this.currProgramOptions);

			// Servers from local profiles go into currList first and the favourites stored in the
			// config follow; both share the one list.
			this.addLocalServerList(ref this.currList);
			this.addFavoriteServerList(ref this.currList, this.currProgramOptions);
			
			this.bmnuHideNAServer.Checked = this.currProgramOptions.HideNAServers;
			
			//Setze Sprache
			this.setLanguage();
			
			// Runs the buddy timer's handler once directly, so buddy data is handled at startup
			// instead of waiting for the first tick.
			this.buddyTimer_Tick(sender, e);
			
			// Restores the sort expression saved in the options.
			this.mDT.DefaultView.Sort =currProgramOptions.ServerListOrder;
			// This is the reverse of CloseAppToTray: with that option on, the close handler
			// cancels the close and hides the window in the tray.
			this.m_ReallyClose = !currProgramOptions.CloseAppToTray;
		}

		
		public void frmMain_FormClosing(System.Object sender, EventArgs e)
			{
			// The window only really closes when m_ReallyClose is set, which Load derives from
			// CloseAppToTray, or when Windows shuts down. Otherwise the close is cancelled and the
			// form goes to the tray instead.
			if (e is FormClosingEventArgs && (this.m_ReallyClose || ((FormClosingEventArgs)e).CloseReason == CloseReason.WindowsShutDown))
				{
				this.formClosed = true;
				// Copies display index, visibility and width from each grid column into the
				// ServerTableColumn with the same name; a column that has no matching entry is not
				// saved.
				for (int i = 0; i < this.grdServerList.Columns.Count; i++)
					{
					foreach (ServerTableColumn stc in this.currProgramOptions.ServerTableColumns)
						{
						if (stc.Name == this.grdServerList.Columns[i].Name)
							{
							stc.Position = this.grdServerList.Columns[i].DisplayIndex;
							stc.Visible = this.grdServerList.Columns[i].Visible;        
							stc.Width   = this.grdServerList.Columns[i].Width;
							}
						}
					}
                        
				// Each favourite is reduced to its hostname and hostport properties, and its
				// player list is emptied, so the config file keeps only those two values per
				// favourite.
				foreach (Game cGame in currProgramOptions.GameList)
					{
					foreach (BFToolBoxFavorite cFavorite in cGame.BFToolBoxFavoriteList) 
						{
						// After a dialog the options are read anew from the config file, which parts
						// them from the listed servers: the listed server holds the refreshed values.
						GameServer cServer = getServerFromServerList(this.currList, cFavorite.ServerIP, cFavorite.ServerQueryPort, cFavorite.GameType.ToString(), cFavorite.ServerListType.ToString(), cFavorite.LocalProfileName);
						// If no listed server matches, the favourite keeps its own property list,
						// and the two values come from that list.
						if (cServer != null)
							cFavorite.PropertyList = cServer.PropertyList;
						GameServerProperty currGameServerProperty = new GameServerProperty();
						currGameServerProperty.PropertyName  = "hostname";
						currGameServerProperty.PropertyValue = cFavorite.getPropertyByName("hostname");
					        
						GameServerProperty currGameServerPort = new GameServerProperty();
						currGameServerPort.PropertyName  = "hostport";
						currGameServerPort.PropertyValue = cFavorite.getPropertyByName("hostport");
						// Both values are read into new property objects before the list is
						// cleared and the two are added back.
						cFavorite.PropertyList.Clear();
						cFavorite.PropertyList.Add(currGameServerProperty);
						cFavorite.PropertyList.Add(currGameServerPort);
                            
						cFavorite.PlayerList.Clear();
						}
					}
				    
				// Worker threads are stopped first: a buddy check still at work would otherwise
				// write the config file at the same time as the close below.
				mainThreadPool.StopAllThreads();

				// Writes the column layout and trimmed favourites collected above.
				currProgramOptions.Serialization(configFile);
					
				// The update program is started only when both _BFToolBox.exe and
				// BFToolBox_update.exe exist in the startup folder.
				if (System.IO.File.Exists(Application.StartupPath + "\\_BFToolBox.exe") == true)
					{
					if (System.IO.File.Exists(Application.StartupPath + "\\BFToolBox_update.exe") == true)
						{
						Process.Start(Application.StartupPath + "\\BFToolBox_update.exe");
						}
					}
						
				if (this.m_NotifyIcon != null)
					{
					m_NotifyIcon.Dispose();
					}
				}
			else
				{
				((FormClosingEventArgs)e).Cancel = true;
				// Hides the window and creates the tray icon in place of the close that was just
				// cancelled.
				this.Visible = false;
				this.createTray();
				}
			}
		
		/// <summary>
		/// Scans three fixed folders under My Documents, one per game name, and finds every
		/// General.con at any depth. For each one it adds the history lines as LocalHistory servers
		/// and the favourite lines as LocalFavorite servers. The two 2142 folders map to bf2142 and
		/// the remaining folder to bf2.
		/// </summary>
		private void addLocalServerList( ref GameServerList currServerList)
		{
			string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			String[] types = new String[] { "Battlefield 2", "Battlefield 2142", "Battlefield 2142 Demo" };

			foreach (String type in types)
				{
				DirectoryInfo currDir = new DirectoryInfo(myDocumentsPath + "\\" + type);
				if (currDir.Exists == true)
					{
					// Each General.con found marks one profile directory, whose Profile.con
					// supplies the profile name.
					FileInfo[] profiles = currDir.GetFiles("General.con", System.IO.SearchOption.AllDirectories);
					
					GameServer.ServerGametype currServerGameType = GameServer.ServerGametype.bf2;
					if (type == "Battlefield 2142" | type == "Battlefield 2142 Demo") 
						currServerGameType = GameServer.ServerGametype.bf2142;

					foreach (FileInfo currProfile in profiles)
						{
						ArrayList currList = this.getLocalServerList(currProfile.FullName, "GeneralSettings.addServerHistory");
						// getProfileName returns null for a profile named Default or one whose
						// first line is not a setName line, so such servers carry a null profile
						// name.
						String currProfileName = getProfileName(currProfile.Directory + "\\Profile.con");
						
						foreach (String currLocalLine in currList)
							{
							GameServer currServer = this.parseLocalServer(currLocalLine, currProfileName, currServerGameType, GameServer.ListType.LocalHistory);
							if (currServer != null)
								{
								// Built from the directory and the fixed name, this gives the same
								// path as currProfile.FullName, since the file found was
								// General.con.
								currServer.LocalProfileFile = currProfile.Directory + "\\General.con";
								currServerList.Add(currServer);
								}
							}
						
						// The same profile file is read a second time, this time for the favourite
						// lines.
						ArrayList currListFavorite = this.getLocalServerList(currProfile.FullName, "GeneralSettings.addFavouriteServer");
						foreach (String currLocalLine in currListFavorite)
							{
							GameServer currServer = this.parseLocalServer(currLocalLine, currProfileName, currServerGameType, GameServer.ListType.LocalFavorite);
							if (currServer != null)
								{
								currServer.LocalProfileFile = currProfile.Directory + "\\General.con";
								currServerList.Add(currServer);
								}
							}
						}
					}
				}
		}

		/// <summary>
		/// Splits a profile line on double quotes. For GeneralSettings.addServerHistory "host"
		/// 29900 "Name" the pieces are "GeneralSettings.addServerHistory ", "host", " 29900 ",
		/// "Name" and "", so piece 1 is the address, piece 2 the unquoted query port and piece 3
		/// the host name.
		/// </summary>
		private GameServer parseLocalServer(String LocalServerLine, String currProfileName, GameServer.ServerGametype currGameType, GameServer.ListType currServerListType)
		{
		String[] serverLines = LocalServerLine.Split(new Char[] {'\"'});
		
		// Returns null when the address is empty or checkZero gives 0 for the port piece; callers
		// skip null results.
		if (serverLines[1] != "" && this.checkZero(serverLines[2]) != 0)
			{
			GameServer currServer = new GameServer();
			GameServerProperty currGameServerProperty = new GameServerProperty();
			currGameServerProperty.PropertyName  = "hostname";
			currGameServerProperty.PropertyValue = serverLines[3];
			currServer.PropertyList.Add(currGameServerProperty);
            
            currServer.ServerIP = serverLines[1];
            // The port is parsed a second time with the same call, so its value is the one already
            // checked above.
            currServer.ServerQueryPort = this.checkZero(serverLines[2]);
            currServer.GameType		= currGameType;
            currServer.ServerListType = currServerListType;
            currServer.LocalProfileName = currProfileName;
			return currServer;
            }
        return null;			
		}


        /// <summary>
        /// Turns each favourite of every game in the options into a GameServer with the same
        /// address, ports, type, list type and properties. LocalProfileName is not set for these
        /// entries.
        /// </summary>
        private void addFavoriteServerList(ref GameServerList currServerList, ProgramOptions currProgramOptions)
		{
			
		foreach (Game cGame in currProgramOptions.GameList)
			{
			foreach (BFToolBoxFavorite cFavorite in cGame.BFToolBoxFavoriteList) 
				{
				GameServer currServer = new GameServer();
				currServer.GameType  = cFavorite.GameType;
		        currServer.ServerGamePort  = cFavorite.ServerGamePort;
		        currServer.ServerIP  = cFavorite.ServerIP;
		        currServer.ServerListType  = cFavorite.ServerListType;
		        currServer.ServerQueryPort  = cFavorite.ServerQueryPort;
		        currServer.PropertyList = cFavorite.PropertyList;
			
				currServerList.Add(currServer);
				}
			}
		
		}
		
		/// <summary>
		/// Rebuilds the games tree from the visible games. The node keys carry the meaning that the
		/// select handler parses by splitting on ';'. For game bf2 they are "bf2", "bf2;Favorite",
		/// "bf2;Profile", "bf2;&lt;profile&gt;", "bf2;LocalFavorite;&lt;profile&gt;" and
		/// "bf2;LocalHistory;&lt;profile&gt;".
		/// </summary>
		private void createTreeviewItems(TreeView tTreeView, ProgramOptions currProgramOptions)
		{
		tTreeView.Nodes.Clear();

        TreeNode root = tTreeView.Nodes.Add("root", "Games");
        TreeNode currGame;
		foreach (Game cGame in currProgramOptions.GameList)
			{
			if (cGame.GameVisible == true) 
				{
				currGame = root.Nodes.Add(cGame.GameType.ToString(), cGame.GameName);
		        currGame.Nodes.Add(cGame.GameType.ToString() + ";Favorite", "Favoriten");
		
		        String myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		        // The profile folder is built from GameName, while addLocalServerList uses fixed
		        // folder names, so a game's profiles appear in the tree only when its GameName
		        // matches its folder under My Documents.
		        String currProfileRoot = myDocumentsPath + "\\" + cGame.GameName;
		        String[] ProfileNames = this.getProfileNames(currProfileRoot);
		
		        if (ProfileNames.Length > 0)
			        {
			        // The Profile branch is added only when at least one Profile.con was found;
			        // entries that are null still count towards that length.
			        TreeNode profile = currGame.Nodes.Add(cGame.GameType.ToString() + ";Profile", cGame.GameType.ToString().ToUpper() + " Profile");
			        foreach (String currProfile in ProfileNames)
				        {
				        // Null names, from Default profiles or unreadable first lines, get no
				        // node.
				        if (currProfile != null)
					        {
					        TreeNode currTreeNode = profile.Nodes.Add(cGame.GameType.ToString() + ";" + currProfile, currProfile);
					        currTreeNode.Nodes.Add(cGame.GameType.ToString() + ";LocalFavorite;" + currProfile, "Favoriten");
					        currTreeNode.Nodes.Add(cGame.GameType.ToString() + ";LocalHistory;" + currProfile, "History");
					        }
				        }
			        }
				}
			}
        // Expands the root and its first and last game, then selects the root node.
        tTreeView.Nodes["root"].Expand();
        if (tTreeView.Nodes["root"].FirstNode != null) tTreeView.Nodes["root"].FirstNode.Expand();
        if (tTreeView.Nodes["root"].LastNode != null) tTreeView.Nodes["root"].LastNode.Expand();
        tTreeView.SelectedNode = tTreeView.Nodes["root"];
		}
		
		/// <summary>
		/// Returns one entry per Profile.con found at any depth below ProfileRoot, some possibly
		/// null. The result is an empty array when the folder does not exist.
		/// </summary>
		private String[] getProfileNames(String ProfileRoot)
		{
		String[] ProfileList = new String[0];
		if (Directory.Exists(ProfileRoot) == true)
			{
			DirectoryInfo currDir = new DirectoryInfo(ProfileRoot);
			
	        FileInfo[] profiles = currDir.GetFiles("Profile.con", System.IO.SearchOption.AllDirectories);
	        ProfileList = new String[profiles.Length];
	        for (int i = 0; i < profiles.Length; i ++)
		        {
		        ProfileList[i] = getProfileName(profiles[i].FullName);
		        }
			}
		return ProfileList;
		}
		/// <summary>
		/// Reads only the first line of the file. For LocalProfile.setName "Test Profile" 2 the
		/// split gives "LocalProfile.setName ", "Test Profile" and " 2", so the result is Test
		/// Profile. Trim removes the space before the keyword comparison. A profile named Default,
		/// or any other first keyword, gives null.
		/// </summary>
		internal static String getProfileName(String ProfileFile)
		{
			String[] profileCon =  File.ReadAllLines(ProfileFile);
			
			String currLine		= profileCon[0]; //LocalProfile.setName "Test Profile" 2
			String[] currLines	= currLine.Split(new Char[] {'\"'});
			
			if (currLines[0].Trim() == "LocalProfile.setName" && currLines[1] != "Default") {
				return currLines[1];
			}

		return null;
		}
		
		
		/// <summary>
		/// Reads an embedded resource as ISO-8859-1 text. The name must be the full manifest name,
		/// e.g. BFToolBox.Datas.standardConfig.xml. Returns null when no resource has that name.
		/// </summary>
		private String getResourceFile(String resourceFile)
		{
		Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile);
			if (resourceStream != null) {
				StreamReader myStreamReader = new StreamReader(resourceStream, Encoding.GetEncoding("ISO-8859-1"));
				return myStreamReader.ReadToEnd();
            }

		return null;
        }
		/// <summary>
		/// Returns the embedded resource as a list of trimmed lines, or null when it is missing.
		/// </summary>
		public System.Collections.ArrayList getFilterFields(String FilterFieldFile)
        {
        System.Collections.ArrayList filterFields = new ArrayList();
		Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(FilterFieldFile);
			if (resourceStream != null) {
				StreamReader myStreamReader = new StreamReader(resourceStream, Encoding.GetEncoding("ISO-8859-1"));
				String file = myStreamReader.ReadToEnd();
				myStreamReader.Close();
				// Removing CR first makes CRLF and LF files split the same way. A trailing newline
				// still yields a final empty entry, e.g. "a\r\nb\r\n" gives "a", "b" and "".
				file = file.Replace("\r", "");
				String[] lines = file.Split(new Char[] {'\n'});
				foreach (String currLine in lines) 
	            {
	            filterFields.Add(currLine.Trim());
	            }
				return filterFields;
            }

		return null;
        }

		/// <summary>
		/// Returns, in file order, every line of the profile file that contains LineCode anywhere.
		/// The match is case-sensitive, and an empty list means the profile has no such entries.
		/// </summary>
		private ArrayList getLocalServerList(String GeneralFile, String LineCode)
		{
		ArrayList serverList = new ArrayList();
		String[] generalCon =  File.ReadAllLines(GeneralFile);
		
		foreach (String currLine in generalCon)
			{
			if (currLine.IndexOf(LineCode) != -1) {
				serverList.Add(currLine);
				}
			}
			
		return serverList;
		}
		
		/// <summary>
		/// Turns the selected node's key into a row filter on mDT and sets the menus and the filter
		/// panel to match. Keys without ';' (game nodes and root) show a game's normal servers.
		/// Keys with one ';' are Favorite, Profile or profile-name nodes, and keys with two ';' are
		/// a profile's local favourites or history.
		/// </summary>
		void trvGames_AfterSelect(object sender, TreeViewEventArgs e)
			{
			String filter = "";
			String currGameType = "";
			String currProfileName = "";  
			//Menu Buttons refresh
			this.mnuServerAdd.Enabled = false;
			
			this.cmnuSLServerAdd.Enabled = false;
			this.cmnuTrvServerAdd.Enabled = false;
			
			
			this.cmnuTrvWriteProtected.Visible = false;
			this.lblFilterInformation.Visible = false;
			
			this.cmnuTrvWriteProtected.Tag = "";
			
			if (this.mDT != null )
				{
				// For key bf2 with hiding on, the filter becomes ToolBoxGameType='bf2' and
				// ServerListType='Normal' and Available = 'True'.
				if (e.Node.Name.IndexOf(";") == -1)
					{
					string[] currSplitString = e.Node.Name.Split(new Char[] { ';' });
					// Without ';' the split returns the whole key, so the root node yields "root";
					// loadFilterSettings then finds no matching game and leaves the filter lists
					// unchanged.
					currGameType = currSplitString[0];

					filter = "ToolBoxGameType='" + e.Node.Name + "'";
					filter += " and ServerListType='Normal'";

					if (this.bmnuHideNAServer.Checked == true) 
						filter = filter + " and Available = 'True'";

					// Only the bf2 and bf2142 game nodes get the filter panel; any other node
					// without ';' shows the information label instead.
					if (e.Node.Name == "bf2" | e.Node.Name == "bf2142")
						{
						this.panelFilter.Enabled = true;
						this.panelFilter.Visible = true;
						this.lblFilterInformation.Visible = false;
						// Filling the combo boxes runs their handlers, which write into the game currGameType names.
						this.currGameType = currGameType;
						this.loadFilterSettings(currGameType, this.currProgramOptions);
						}
					else
						{
						this.panelFilter.Enabled = false;
						this.panelFilter.Visible = false;
						this.lblFilterInformation.Visible = true;
						}
		        }
				else 
					{
					this.panelFilter.Enabled = false;
					this.panelFilter.Visible = false;
					this.lblFilterInformation.Visible = true;
		        
					String currListType = "";
		
					string[] currSplitString = e.Node.Name.Split(new Char[] { ';' });
					currGameType = currSplitString[0];
					
					switch (currSplitString.Length)
						{
						// Profile-name nodes such as "bf2;MyName" show the write-protect menu
						// item, with the profile's General.con path in its Tag. They and the
						// Profile node filter on the game type value '000'.
						case 2:
							// TreeNodes for Gametype, favorite and profile
							currListType = currSplitString[1];
		            
							if (currListType == "Favorite")
								{
								filter = "ToolBoxGameType='" + currGameType + "' and ServerListType='" + currListType + "'";
								this.mnuServerAdd.Enabled = true;
								this.cmnuSLServerAdd.Enabled = true;
								this.cmnuTrvServerAdd.Enabled = true;

								this.mnuAddServerManual.Enabled		= true;
								this.cmnuAddServerManuell.Enabled	= true;
								}
							else 
								{
								if (currListType != "Profile" & currListType != "Filter")
									{
									currProfileName 	= currSplitString[1];
									this.cmnuTrvWriteProtected.Visible	= true;
									String currGeneralFile 				= getGeneralFileByProfileName(currProfileName, currGameType);
									this.cmnuTrvWriteProtected.Tag  	= currGeneralFile;
									this.cmnuTrvWriteProtected.Checked 	= this.generalFileWriteProtected(currGeneralFile);
									}
								filter = "ToolBoxGameType='000'";
								}
							break;
						// For "bf2142;LocalHistory;Bob's" the filter is ToolBoxGameType='bf2142'
						// and ServerListType='LocalHistory' and localProfileName='Bob''s';
						// doubling the quote keeps the DataView expression valid.
						case 3:
							// TreeNodes for Gametype, Local-Favorite/History and Profilename
							currListType = currSplitString[1];
							currProfileName = currSplitString[2];

							filter = "ToolBoxGameType='" + currGameType + "' and ServerListType='" + currListType + "' and localProfileName='" + currProfileName.Replace("'", "''") + "'";
							
							this.mnuServerAdd.Enabled = true;
							this.cmnuSLServerAdd.Enabled = true;
							this.cmnuTrvServerAdd.Enabled = true;
							
							this.mnuAddServerManual.Enabled		= true;
							this.cmnuAddServerManuell.Enabled	= true;
							break;
						}
					
					// Hides every detail row whose value is not that constant, which in practice
					// empties the detail grid for list nodes.
					if (this.grdServerDetail.DataSource != null)
                        {
                        ((DataTable)this.grdServerDetail.DataSource).DefaultView.RowFilter = "ServerDetailCol_Value='99999999'";
                        }
					}
				this.PicServerPicture.Image = this.PicServerPicture.InitialImage;
				
				// The filter text is also stored as the table name before LoadServerList runs; the
				// row filter itself is applied only after loading.
				this.mDT.TableName = filter;
				this.LoadServerList();
				
				this.mDT.DefaultView.RowFilter = filter;
				
				Console.WriteLine(filter);
				
                // An empty game type or an unchanged one skips the reload, so the filter lists
                // keep any checks the user has made.
                if (this.currGameType != currGameType && currGameType != "")
                {
                    this.currGameType = currGameType;
                    this.loadFilterSettings(currGameType, this.currProgramOptions);
                }

                // The panel is enabled only for the bf2 and bf2142 game nodes, so the default view
                // is applied only there.
                if (this.panelFilter.Enabled == true)
                {
                    this.setDefaultView(this.mDT);
                }

				this.setMenuButtons(this.grdServerList);
				}
			// With any visible rows, the first is selected and the grid scrolls back to the top.
			if (this.grdServerList.Rows.Count > 0) 
				{
				this.grdServerList.Rows[0].Selected = true;				
				this.grdServerList.FirstDisplayedScrollingRowIndex = 0;
				}
			}

		/// <summary>
		/// Saves the grid's column layout into the options before the selection changes, the same
		/// way the close handler does.
		/// </summary>
		void trvGames_BeforeSelect(object sender, TreeViewCancelEventArgs e)
			{
			for (int i = 0; i < this.grdServerList.Columns.Count; i++)
				{
				foreach (ServerTableColumn stc in this.currProgramOptions.ServerTableColumns)
					{
					if (stc.Name == this.grdServerList.Columns[i].Name)
						{
						stc.Position = this.grdServerList.Columns[i].DisplayIndex;
						stc.Visible = this.grdServerList.Columns[i].Visible;        
						stc.Width   = this.grdServerList.Columns[i].Width;
						}
					}
				}
			}
		
		
		/// <summary>
		/// Enables the join, delete and ping items when mDT holds any rows at all, while the status
		/// text counts only the grid rows that pass the filter. With 50 rows in the table and none
		/// visible, the items stay enabled and the text reads "0 Server". Refresh is only ever
		/// disabled here.
		/// </summary>
		private void setMenuButtons (DataGridView cGridView)
			{
			if (mDT.Rows.Count > 0)
				{
				this.mnuServerJoin.Enabled = true;
				this.cmnuSLServerJoin.Enabled = true;
				
				this.mnuServerDelete.Enabled = true;
				this.cmnuSLServerDelete.Enabled = true;

				this.mnuListPing.Enabled = true;
				this.cmnuSLListPing.Enabled = true;
				this.bmnuListPing.Enabled = true;
				this.cmnuTrvListPing.Enabled = true;
				
				for (int i = 0; i < cGridView.Rows.Count; i++)
					{
					// Rows whose Map cell is empty are drawn in DarkSalmon.
					if (cGridView["Map", i].Value.ToString() == "")
						cGridView.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkSalmon;
					}
				
				}
			else
				{
				this.mnuServerJoin.Enabled	= false;
				this.cmnuSLServerJoin.Enabled = false;
				
				this.mnuServerDelete.Enabled = false;
				this.cmnuSLServerDelete.Enabled = false;

				this.mnuListRefresh.Enabled = false;
				this.mnuListPing.Enabled = false;
				this.cmnuSLListPing.Enabled = false;
				this.bmnuListPing.Enabled = false;
				this.cmnuTrvListPing.Enabled = false;
				}
			
			this.lblStatus.Text = cGridView.Rows.Count + " Server";
			}
		
		/// <summary>
		/// Builds a new table of all buddies across every game on each call and binds it to
		/// grdBuddyList. A buddy counts as online when its server name is not empty. Headers come
		/// from the current language, and the three address and type columns are hidden.
		/// </summary>
		private void loadBuddyList (ProgramOptions currProgramOptions)	
			{
			DataTable currDT = new DataTable("BuddyList", "BuddyList");
        	
            currDT.Columns.Add(new DataColumn("BuddyListCol_Status", typeof(String)));
            currDT.Columns.Add(new DataColumn("BuddyListCol_Name", typeof(String)));
            currDT.Columns.Add(new DataColumn("BuddyListCol_Game", typeof(String)));
            currDT.Columns.Add(new DataColumn("BuddyListCol_ServerName", typeof(String)));
            currDT.Columns.Add(new DataColumn("BuddyListCol_ServerIP", typeof(String)));
            currDT.Columns.Add(new DataColumn("BuddyListCol_ServerGamePort", typeof(String)));
            currDT.Columns.Add(new DataColumn("BuddyListCol_GameType", typeof(String)));
                	
            foreach (Game currGame in currProgramOptions.GameList) 
				{
				foreach (Player currPlayer in currGame.GameBuddyList) 
					{
			  		DataRow dr = currDT.NewRow();

					String status = "offline";
					if (currPlayer.PlayerServerName != "") 	status = "online";
					
			    	// The indexes 0 to 6 follow the order in which the columns were added above.
			    	dr[0] = status;
			    	dr[1] = currPlayer.PlayerName;
			    	dr[2] = currGame.GameName;
			    	dr[3] = currPlayer.PlayerServerName;
			    	dr[4] = currPlayer.PlayerServerIP;
			    	dr[5] = currPlayer.PlayerServerGamePort;
                    dr[6] = currGame.GameType.ToString();
			    	currDT.Rows.Add(dr);
					}
				}
			
			currDT.DefaultView.Sort = "BuddyListCol_Name ASC";
			
			this.grdBuddyList.DataSource = currDT;
			
			CaptionItem currHeaderCaption = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, "BuddyListCol_Status");
			this.grdBuddyList.Columns["BuddyListCol_Status"].HeaderText 		= currHeaderCaption.ControlCaption;
			
			currHeaderCaption = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, "BuddyListCol_Name");
			this.grdBuddyList.Columns["BuddyListCol_Name"].HeaderText 			= currHeaderCaption.ControlCaption;
			
			currHeaderCaption = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, "BuddyListCol_Game");
			this.grdBuddyList.Columns["BuddyListCol_Game"].HeaderText 			= currHeaderCaption.ControlCaption;
			currHeaderCaption = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, "BuddyListCol_ServerName");
			this.grdBuddyList.Columns["BuddyListCol_ServerName"].HeaderText 	= currHeaderCaption.ControlCaption;
			
			this.grdBuddyList.Columns["BuddyListCol_ServerGamePort"].Visible = false;
			this.grdBuddyList.Columns["BuddyListCol_GameType"].Visible = false;
			this.grdBuddyList.Columns["BuddyListCol_ServerIP"].Visible = false;
			
			// The loop looks up the status cell by column name in the sorted grid, so every
			// offline row is coloured wherever the sort places it.
			for (int i = 0; i < this.grdBuddyList.Rows.Count; i++)
				{
				if (this.grdBuddyList["BuddyListCol_Status", i].Value.ToString() == "offline") 
					this.grdBuddyList.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkSalmon;
				}
			}
		
		/// <summary>
		/// Refills the filter controls from the game whose type string equals cGameType; if no game
		/// matches, nothing changes. Each checked list is cleared, then given the item values with
		/// their stored Active state.
		/// </summary>
		private void loadFilterSettings(String cGameType, ProgramOptions currProgramOptions)
			{
			foreach (Game cGame in currProgramOptions.GameList)
                {
				if (cGame.GameType.ToString() == cGameType)
					{
					this.lstVersion.Items.Clear();
		            this.lstMod.Items.Clear();
		            this.lstGameType.Items.Clear();
		            this.lstCountry.Items.Clear();
		            this.lstMap.Items.Clear();
		            this.lstMapsize.Items.Clear();
		            this.cboMaxPlayers.Items.Clear();
		            this.cboRounds.Items.Clear();
		            

                    FilterItem currFilterItem;

                    //Version
                    currFilterItem = cGame.getFilterItem("Version");
		            this.chkVersion.Checked = currFilterItem.Active;
		            foreach (FilterItemValue v in currFilterItem.ValueList)	
			            {
			            this.lstVersion.Items.Add(v.ItemValue, v.Active);
			            }
					//Mod
                    currFilterItem = cGame.getFilterItem("Mod");
		            this.chkMod.Checked = currFilterItem.Active;
		            foreach (FilterItemValue v in currFilterItem.ValueList)	
			            {
			            this.lstMod.Items.Add(v.ItemValue, v.Active);
			            }
	            //GameType
                    currFilterItem = cGame.getFilterItem("GameType");
		            this.chkGameType.Checked = currFilterItem.Active;
		            foreach (FilterItemValue v in currFilterItem.ValueList)	
			            {
			            this.lstGameType.Items.Add(v.ItemValue, v.Active);
			            }
	            //Country
                    currFilterItem = cGame.getFilterItem("Country");
		            this.chkCountry.Checked = currFilterItem.Active;
		            foreach (FilterItemValue v in currFilterItem.ValueList)	
			            {
			            this.lstCountry.Items.Add(v.ItemValue, v.Active);
			            }
	            //Map
                    currFilterItem = cGame.getFilterItem("Map");
		            this.chkMap.Checked = currFilterItem.Active;
		            foreach (FilterItemValue v in currFilterItem.ValueList)	
			            {
			            this.lstMap.Items.Add(v.ItemValue, v.Active);
			            }
	            //MapSize
                    currFilterItem = cGame.getFilterItem("MapSize");
		            this.chkMapSize.Checked = currFilterItem.Active;
		            foreach (FilterItemValue v in currFilterItem.ValueList)	
			            {
			            this.lstMapsize.Items.Add(v.ItemValue, v.Active);
			            }
	            //MaxPlayers
                    currFilterItem = cGame.getFilterItem("MaxPlayers");
		            this.chkMaxPlayers.Checked = currFilterItem.Active;
		            
		            // The combo's text becomes the last Active value; with values 16, 32 and 64
		            // and only 32 active, the text is 32. With none active it is empty.
		            String currSelectedValue = "";
		            for (int i = 0; i < currFilterItem.ValueList.Count; i ++)
			            {
			            FilterItemValue v = new FilterItemValue();
			            v.ItemValue = ((FilterItemValue)currFilterItem.ValueList[i]).ItemValue;
			            v.Active = ((FilterItemValue)currFilterItem.ValueList[i]).Active;
			            
			            this.cboMaxPlayers.Items.Add(v.ItemValue);
			            if (v.Active == true)
				            {
				            currSelectedValue = v.ItemValue;
				            }
			            }
		            this.cboMaxPlayers.Text = currSelectedValue;

	            //Rounds
                    currFilterItem = cGame.getFilterItem("Rounds");
		            this.chkRounds.Checked = currFilterItem.Active;
		            
		            currSelectedValue = "";
		            for (int i = 0; i < currFilterItem.ValueList.Count; i ++)
			            {
			            FilterItemValue v = new FilterItemValue();
			            v.ItemValue = ((FilterItemValue)currFilterItem.ValueList[i]).ItemValue;
			            v.Active = ((FilterItemValue)currFilterItem.ValueList[i]).Active;

			            this.cboRounds.Items.Add(v.ItemValue);
			            if (v.Active == true) currSelectedValue = v.ItemValue;
			            }
		            this.cboRounds.Text = currSelectedValue;
	            //Ranked
                    currFilterItem = cGame.getFilterItem("Ranked");
		            this.chkRanked.Checked = currFilterItem.Active;
		            //Password
                    currFilterItem = cGame.getFilterItem("Password");
		            this.chkPassword.Checked = currFilterItem.Active;
			    //TeamBalance
                    currFilterItem = cGame.getFilterItem("TeamBalance");
		            this.chkTeamBalance.Checked = currFilterItem.Active;			            
			    //FriendlyFire
                    currFilterItem = cGame.getFilterItem("FriendlyFire");
		            this.chkFriendlyFire.Checked = currFilterItem.Active;
			    //Bots
                    currFilterItem = cGame.getFilterItem("Bots");
		            this.chkBots.Checked = currFilterItem.Active;
			    //Punkbuster
                    currFilterItem = cGame.getFilterItem("Punkbuster");
		            this.chkPunkbuster.Checked = currFilterItem.Active;
			    //VOIP
                    currFilterItem = cGame.getFilterItem("VOIP");
		            this.chkVOIP.Checked = currFilterItem.Active;
			    //Battlerecorder
                    currFilterItem = cGame.getFilterItem("Battlerecorder");
		            this.chkBattlerecorder.Checked = currFilterItem.Active;
			    //Globalunlocks
                    currFilterItem = cGame.getFilterItem("Globalunlocks");
		            this.chkGlobalunlocks.Checked = currFilterItem.Active;
			    
		            // The no-vehicles filter exists only for bf2. It is disabled for bf2142, and
		            // for any other type the checkbox is left as it was.
		            if (cGame.GameType.ToString() == "bf2")
		            	{
			            //Novehicles
                        currFilterItem = cGame.getFilterItem("Novehicles");
		                this.chkNovehicles.Checked = currFilterItem.Active;
		                this.chkNovehicles.Enabled = true;
				        }
				    else if (cGame.GameType.ToString() == "bf2142")
			            {
			            this.chkNovehicles.Enabled = false;
			            }
			        
			        
			    //NotFull
                    currFilterItem = cGame.getFilterItem("NotFull");
		            this.chkNotFull.Checked = currFilterItem.Active;
		            
			    //NotEmpty
                    currFilterItem = cGame.getFilterItem("NotEmpty");
		            this.chkNotEmpty.Checked = currFilterItem.Active;
		            
			        
					}
				}
			}

        /// <summary>
        /// Clears both buttons first, then checks exactly one of them according to state.
        /// </summary>
        private void setRadioControl (RadioButton cRadioButtonYes, RadioButton cRadioButtonNo, Boolean state)
    		{
    		cRadioButtonYes.Checked = false;
    		cRadioButtonNo.Checked = false;
    		if (state == true) 
    	    	{
    	    	cRadioButtonYes.Checked = true;
    	    	} 
    	    else 
    	    	{
    	    	cRadioButtonNo.Checked = true;
    	    	}
    		}
        
        /// <summary>
        /// Returns false for an empty path; otherwise returns the read-only attribute of the file,
        /// which the tree menu shows as its check mark.
        /// </summary>
        private Boolean generalFileWriteProtected (String ProfileFile)
        	{
        	Boolean currReturn = false;
			if (ProfileFile != "") 
				{
				FileInfo fInfo = new FileInfo(ProfileFile);
				currReturn 	= fInfo.IsReadOnly;
				}
			return currReturn;
			}

	}

}
