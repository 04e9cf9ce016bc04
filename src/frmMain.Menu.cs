/*
 * Handles the main window's menu and server-list actions: copying servers between lists by
 * dragging grid rows onto the game tree, adding and removing entries in a game profile's
 * General.con or in the tool box favorites, starting the game to join a server, importing HLSW
 * server lists, pinging and applying language captions. A dragged row travels as a DataRowView
 * from grdServerList_MouseMove through trvGames_DragOver, which picks the allowed effect, to
 * trvGames_DragDrop, which finds the server in currList and hands a copy to addToFavorite or
 * addToLocalFile. Those helpers and removeFromLocalFile keep currList in step with the profile
 * file, and each write to a profile file clears its read-only attribute, writes and then restores
 * it. Shared state is the form's currList, mDT, currProgramOptions and currLanguage, plus tree
 * node names whose parts, split on ';', give game, list type and an optional profile.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net.NetworkInformation;

using BFToolBox;

namespace BFToolBox
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Removes one server entry from its game profile file and removes the server from
        /// currList. The list type picks the command whose line is dropped: LocalHistory entries
        /// use GeneralSettings.addServerHistory, LocalFavorite entries
        /// GeneralSettings.addFavouriteServer.
        /// </summary>
        private void removeFromLocalFile(GameServer currServer)
        {
            string cProfileFile = currServer.LocalProfileFile;
            string cProfileCommand="";
            string cIP = currServer.ServerIP;
            string cQueryPort = currServer.ServerQueryPort.ToString();

            // The list type is compared by its enum name, so only these two names select a
            // command.
            if (currServer.ServerListType.ToString() == "LocalHistory")
            {
                cProfileCommand = "GeneralSettings.addServerHistory";
            }
            else if (currServer.ServerListType.ToString() == "LocalFavorite")
            {
                cProfileCommand = "GeneralSettings.addFavouriteServer";
            }

            if (File.Exists(cProfileFile))
            {
                string[] GeneralFile = File.ReadAllLines(cProfileFile);
                
                // The .bak copy is written only when none exists yet, so it keeps the file as it
                // was before the first removal and later removals don't overwrite it.
                if(!File.Exists(cProfileFile + ".bak"))
                {
                    File.WriteAllLines(cProfileFile + ".bak", GeneralFile);
                }

                ArrayList cList = new ArrayList();

                foreach (string Line in GeneralFile)
                {
                    // Entries have the form written by addToLocalFile. Worked example:
                    // GeneralSettings.addServerHistory "x" 29900 "Name" split on quotes gives five
                    // pieces: the command with a trailing space, the IP x, " 29900 ", the host
                    // name and an empty tail. So piece 0 is the command, piece 1 the IP and piece
                    // 2, trimmed, the query port.
                    string[] strLine = Line.Split('"');
                    // A line is kept unless command, IP and query port all match; a line with
                    // fewer than four pieces, such as a setting without two quoted values, is kept
                    // as it is.
                    if (!(strLine[0].Trim() == cProfileCommand & strLine.Length >= 4 && strLine[1].Trim() == cIP && strLine[2].Trim() == cQueryPort))
                    {
                        cList.Add(Line);
                    }
                }
                // Empty entries are dropped here, so the rewrite also removes the blank lines that
                // addToLocalFile leaves after each entry.
                string[] strArrList = arrayList2StringArray(cList);
                // The read-only state is read first, cleared for the write and restored afterward,
                // so a write-protected profile stays protected while the tool still edits it.
                bool cFilePropIsReadOnly = generalFileWriteProtected(cProfileFile);
                setGeneralFileProtectAttribute(cProfileFile, false);
                File.WriteAllLines(cProfileFile, strArrList);
                setGeneralFileProtectAttribute(cProfileFile, cFilePropIsReadOnly);
            }
            // currList loses the server even when the profile file no longer exists.
            currList.Remove(currServer);
        }

        /// <summary>
        /// Turns the kept lines into a string array and removes every empty entry from the list in
        /// place. It walks from the end backward so that RemoveAt does not shift entries that are
        /// still to be checked.
        /// </summary>
        private string[] arrayList2StringArray(ArrayList List)
        {
            for (int i = List.Count - 1; i >= 0; i--)
            {
                if (List[i].ToString().Equals("") | List[i]==null)
                {
                    List.RemoveAt(i);
                }
            }
            return (string[])List.ToArray(typeof(string));
        }

        /// <summary>
        /// Appends one server entry to its profile file and adds the server to currList, both only
        /// when the profile file exists; otherwise nothing changes.
        /// </summary>
        private void addToLocalFile(GameServer currServer)
        {
            string cProfileFile = currServer.LocalProfileFile;
            string cProfileCommand = "";

            if (currServer.ServerListType.ToString() == "LocalHistory")
            {
                cProfileCommand = "GeneralSettings.addServerHistory";
            }
            else if (currServer.ServerListType.ToString() == "LocalFavorite")
            {
                cProfileCommand = "GeneralSettings.addFavouriteServer";
            }
            
            if (File.Exists(currServer.LocalProfileFile))
            {
                // Example: a LocalFavorite server with IP x, query port 29900 and host name Name
                // gives GeneralSettings.addFavouriteServer "x" 29900 "Name". The host name comes
                // from the server's property list. The explicit \r\n plus WriteLine's own line end
                // leaves a blank line after the entry.
                string cLine = cProfileCommand + " " + "\"" + currServer.ServerIP + "\" " + currServer.ServerQueryPort + " " + "\"" + currServer.getPropertyByName("hostname") + "\"\r\n";
                // Same read-only handling as in removeFromLocalFile: cleared for the append, then
                // restored to its earlier state.
                bool cFilePropIsReadOnly = generalFileWriteProtected(cProfileFile);
                setGeneralFileProtectAttribute(cProfileFile, false);
                using (StreamWriter w = File.AppendText(currServer.LocalProfileFile))
                {
                    w.WriteLine(cLine);
                }
                setGeneralFileProtectAttribute(cProfileFile, cFilePropIsReadOnly);

                currList.Add(currServer);
            }
        }

        /// <summary>
        /// Adds the server to the tool box favorite list of the first game whose type matches, and
        /// to currList. When no game matches, neither list changes; the break keeps the server from
        /// being added twice.
        /// </summary>
        private void addToFavorite(BFToolBoxFavorite currServer, ProgramOptions currProgramOptions)
        {
            foreach (Game currGame in currProgramOptions.GameList)
            {
                if (currGame.GameType.ToString() == currServer.GameType.ToString())
                {
                    currGame.BFToolBoxFavoriteList.Add(currServer);
                    currList.Add(currServer);
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes rows of the table behind the grid whose query port, IP, game type, list type and
        /// profile name equal the given values. All five are compared as strings.
        /// </summary>
        private void removeDataRow(string ServerIP, int ServerQueryPort, string GameType, string ServerListType, string localProfileName)
        {
            for (int i = 0; i < mDT.Rows.Count; i++)
            {
                if (mDT.Rows[i]["QueryPort"].ToString() == ServerQueryPort.ToString() &&
                    mDT.Rows[i]["IP"].ToString() == ServerIP &&
                    mDT.Rows[i]["ToolBoxGameType"].ToString() == GameType &&
                    mDT.Rows[i]["ServerListType"].ToString() == ServerListType &&
                    mDT.Rows[i]["localProfileName"].ToString() == localProfileName
                    )
                {
                    mDT.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Every drag entering the tree starts as a copy; DragOver then narrows the effect node by
        /// node.
        /// </summary>
        private void trvGames_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Copies the dragged grid row's server onto the list node it is dropped on. Node names
        /// have the form game;list or game;list;profile, for example bf2;Favorite or
        /// bf2;LocalHistory;name.
        /// </summary>
        private void trvGames_DragDrop(object sender, DragEventArgs e)
        {
            // Only drops that carry a DataRowView, as started from the server grid, are handled;
            // anything else is ignored.
            if (e.Data.GetDataPresent(typeof(DataRowView)))
            {
                DataRowView drv = ((DataRowView)e.Data.GetData(typeof(DataRowView)));
                Point p = trvGames.PointToClient(new Point(e.X, e.Y));
                TreeNode tn = trvGames.GetNodeAt(p);

                string cGameType = "";
                string cListType = "";
                string cLocalProfile = "";
                string cServerIP = drv.Row["IP"].ToString();
                int cServerQueryPort = checkZero(drv.Row["QueryPort"].ToString());
                cListType = (drv.Row["ServerListType"].ToString());
                cLocalProfile = drv.Row["localProfileName"].ToString();

                //----------------- Group Content
                string[] cGroupContent = tn.Name.Split(';');
                cGameType = cGroupContent[0];

                // The source server is looked up with the row's own list type and profile before
                // cListType and cLocalProfile are overwritten with the drop target's values below.
                // Swapping this order would look up the target instead.
                GameServer existServer = getServerFromServerList(currList, cServerIP, cServerQueryPort, cGameType, cListType, cLocalProfile);
                cListType = cGroupContent[1];

                // A third part names the target profile. A two-part node is a tool box list and
                // has none, so the profile is cleared.
                if (cGroupContent.Length >= 3)
                {
                    cLocalProfile = cGroupContent[2];

                }
                if (cGroupContent.Length == 2)
                {
                    cLocalProfile = "";

                }

                // If the target list already holds a server with this IP, query port, game and
                // profile, nothing is copied and a warning is shown instead.
                GameServer destServer = getServerFromServerList(currList, cServerIP, cServerQueryPort, cGameType, cListType, cLocalProfile);
                if (destServer == null)
                {
                    // The new entry takes the source server's address, ports, player and property
                    // lists and country, and is marked available.
                    BFToolBoxFavorite currServer = new BFToolBoxFavorite();
                    currServer.ServerIP = existServer.ServerIP;
                    currServer.ServerGamePort = existServer.ServerGamePort;
                    currServer.ServerQueryPort = existServer.ServerQueryPort;
                    currServer.PlayerList = existServer.PlayerList;
                    currServer.PropertyList = existServer.PropertyList;
                    currServer.Country = existServer.Country;
                    currServer.Available = true;

                    // Game type names other than bf2 and bf2142 leave GameType unset here.
                    if (cGameType == "bf2")
                    {
                        currServer.GameType = GameServer.ServerGametype.bf2;
                    }
                    else if (cGameType == "bf2142")
                    {
                        currServer.GameType = GameServer.ServerGametype.bf2142;
                    }

                    // Sets the list type from the node name; the two-part case below sets Favorite
                    // again in any case.
                    switch (cListType)
                    {
                        case "Favorite":
                            currServer.ServerListType = GameServer.ListType.Favorite;
                            break;
                        case "LocalFavorite":
                            currServer.ServerListType = GameServer.ListType.LocalFavorite;
                            break;
                        case "LocalHistory":
                            currServer.ServerListType = GameServer.ListType.LocalHistory;
                            break;
                    }

                    // Two parts: the server goes into the tool box favorites of its game. Three
                    // parts: it is appended to the profile's General.con, found by profile name
                    // and game; when no file is found, nothing is added. Other node shapes add
                    // nothing.
                    switch (cGroupContent.Length)
                    {
                        case 2:
                            currServer.ServerListType = GameServer.ListType.Favorite;
                            addToFavorite(currServer, currProgramOptions);
                            break;

                        case 3:
                            string cLocalProfileFile = getGeneralFileByProfileName(cLocalProfile, cGameType);
                            if (cLocalProfileFile != "")
                            {
                                currServer.LocalProfileName = cLocalProfile;
                                currServer.LocalProfileFile = cLocalProfileFile;
                                addToLocalFile(currServer);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    string cMessage = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgServerAllreadyExits");
                    string cCaption = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgServerAllreadyExitsCaption");
                    MessageBox.Show(cMessage, cCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
        }

        /// <summary>
        /// Searches the profile folders of the game (bf2: "Battlefield 2", bf2142: "Battlefield
        /// 2142"; both when GameType is "") under the user's Documents folder, so a profile name
        /// used in both games finds its own game's file. The first General.con whose sibling
        /// Profile.con carries this name wins. Returns "" when none matches.
        /// </summary>
        internal static string getGeneralFileByProfileName(string ProfileName, string GameType = "")
        {
            string cStartDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string[] UserPath = { "Battlefield 2", "Battlefield 2142" };
            foreach (string itemUserPath in UserPath)
            {
                if (GameType != "" && itemUserPath.Replace("Battlefield ", "bf") != GameType)
                    continue;
                DirectoryInfo cProfileDir = new DirectoryInfo(cStartDir + "\\" + itemUserPath);
                if (cProfileDir.Exists)
                {
                    // Searches all subfolders of the game folder, so every profile directory
                    // holding a General.con is checked, in the order GetFiles returns them.
                    FileInfo[] cProFiles = cProfileDir.GetFiles("General.con", SearchOption.AllDirectories);
                    foreach (FileInfo fileName in cProFiles)
                    {
                        if (ProfileName == getProfileName(fileName.Directory + "\\" + "Profile.con"))
                        {
                            return fileName.FullName;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// A copy is allowed only onto a node of the same game (its name starts with the row's game
        /// type and ";") and not onto the node being shown. It must also be a list node. The
        /// "Favorite" test also matches "LocalFavorite". Empty space below the nodes takes nothing.
        /// </summary>
        private void trvGames_DragOver(object sender, DragEventArgs e)
        {
            Point p = trvGames.PointToClient(new Point(e.X, e.Y));
            TreeNode tn = trvGames.GetNodeAt(p);
            DataRowView drv = ((DataRowView)e.Data.GetData(typeof(DataRowView)));
            // Data dragged in from another program holds no row.
            string cDrvGameType = drv != null ? drv.Row["ToolBoxGameType"].ToString() : "";

            // Example for the ";" match: a bf2 row tests for "bf2;", which a "bf2142;Favorite"
            // node name does not contain, so bf2 servers can't be dropped onto bf2142 lists.
            if (tn != null && drv != null && trvGames.SelectedNode.Name != tn.Name && tn.Name.IndexOf(cDrvGameType + ";") != -1)
            {
                if ((tn.Name.IndexOf("LocalFavorite") != -1) | (tn.Name.IndexOf("LocalHistory") != -1) | (tn.Name.IndexOf("Favorite") != -1))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Selects the row under the pointer first, so the context menu and a following drag act on
        /// that row. A right-click on a column header opens the column menu; anywhere else it opens
        /// the server menu.
        /// </summary>
        private void grdServerList_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hInfo = grdServerList.HitTest(e.X, e.Y);
            // The selection changes only when the pointer is on a data row other than the first
            // selected row; headers and empty space give RowIndex -1 and leave the selection
            // alone.
            if (hInfo.RowIndex >= 0 && grdServerList.SelectedRows.Count > 0 && grdServerList.SelectedRows[0].Index != hInfo.RowIndex)
            {
                grdServerList.Rows[hInfo.RowIndex].Selected = true;
            }


            if (e.Button == MouseButtons.Right)
            {
                if (hInfo.Type.ToString() != "ColumnHeader")
                {
                    contextServerList.Show(grdServerList, e.X, e.Y);
                }
                else if (hInfo.Type.ToString() == "ColumnHeader")
                {
                    contextServerListColumns.Show(grdServerList, e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// Stores the grid's sort in the program options as column name plus direction. Example:
        /// column IP sorted ascending gives "IP ASC"; a descending or unsorted grid gives a DESC
        /// suffix. Only left clicks count.
        /// </summary>
        private void grdServerList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                string orderDir = " ASC";
                string sortColumn = "";
                if (grdServerList.SortOrder == SortOrder.Descending | grdServerList.SortOrder == SortOrder.None)
                {
                    orderDir = " DESC";
                }
                if (grdServerList.SortedColumn.Name != "")
                {
                    sortColumn = grdServerList.SortedColumn.Name;
                }
                currProgramOptions.ServerListOrder = sortColumn + orderDir;
            }
        }

        /// <summary>
        /// Moving with the left button held over a data row starts a copy drag that carries the
        /// row's DataRowView, which trvGames_DragOver and trvGames_DragDrop read back. DoDragDrop
        /// returns only when the drag ends.
        /// </summary>
        private void grdServerList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hInfo = grdServerList.HitTest(e.X, e.Y);
                if (hInfo.RowIndex >= 0)
                {
                    DataRowView drv = ((DataRowView)(grdServerList.Rows[hInfo.RowIndex].DataBoundItem));
                    if (drv != null)
                    {
                        grdServerList.DoDragDrop(drv, DragDropEffects.Copy);
                    }
                }
            }
        }

        /// <summary>
        /// Joins the server of the first selected row. IP, query port, list type, profile name and
        /// game type together identify the server in currList, since one server may appear in
        /// several lists.
        /// </summary>
        private void mnuServerJoin_Click(object sender, EventArgs e)
        {
            if (grdServerList.SelectedRows.Count > 0)
            {
                DataRowView drv = ((DataRowView)(grdServerList.Rows[(grdServerList.SelectedRows[0].Index)].DataBoundItem));
                string cIP = drv.Row["IP"].ToString();
                int cPort = checkZero(drv.Row["QueryPort"].ToString());
                string cListType=drv.Row["ServerListType"].ToString();
                string cLocalProfile = drv.Row["localProfileName"].ToString();
                string cTBGameType = drv.Row["ToolBoxGameType"].ToString();
                
                GameServer currServer = getServerFromServerList(currList, cIP, cPort, cTBGameType, cListType, cLocalProfile);

                // A server marked unavailable is not launched; a localized warning is shown
                // instead.
                if (currServer.Available)
                {
                    string cPlayerName = joinServer(currServer);
                    // joinServer returns an empty name when the game could not be started, and
                    // updatePlayer then does nothing.
                    updatePlayer(cPlayerName, cTBGameType, cIP, cPort.ToString());
                }
                else
                {
                    string cMessage = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgServerNA");
                    string cCaption = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgServerNACaption");
                    MessageBox.Show(cMessage, cCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void grdServerList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row, index -1, are ignored; otherwise the row just
            // selected by MouseDown is joined.
            if (e.RowIndex != -1)
            {
                mnuServerJoin_Click(sender, new System.EventArgs());
            }
        }

        #region "Menu"

        /// <summary>
        /// Starts the game of the server's type and returns the name the player appears under: the
        /// soldier name, or the player name when no soldier name is set. Returns "" when no game
        /// matches or its startup folder is missing; a missing folder also shows a warning with the
        /// expected executable path.
        /// </summary>
        private string joinServer(GameServer currServer)
        {
            string cPlayerName = "";
            foreach (Game currGame in currProgramOptions.GameList)
            {
                if (currGame.GameType.ToString() == currServer.GameType.ToString())
                {
                    if (Directory.Exists(currGame.GameStartupPath))
                    {
                        DirectoryInfo WorkingDir = new DirectoryInfo(currGame.GameStartupPath);
                        FileInfo Executable = new FileInfo(WorkingDir.FullName + "\\" + currGame.GameExe);
                        // The startup template's placeholders are filled from the server and the
                        // game settings; {SERVERPORT} takes the game port, not the query port. The
                        // game's extra startup options follow after one space.
                        string ConnectString = currGame.GameStartupTemplate;

                        ConnectString = ConnectString.Replace("{SERVERIP}", currServer.ServerIP);
                        ConnectString = ConnectString.Replace("{SERVERPORT}", currServer.ServerGamePort.ToString());
                        ConnectString = ConnectString.Replace("{PLAYERNAME}", currGame.GamePlayerName);
                        ConnectString = ConnectString.Replace("{PLAYERPASSWORD}", currGame.GamePlayerPassword);
                        ConnectString = ConnectString.Replace("{SOLDIERNAME}", currGame.GameSoldierName);
                        ConnectString = ConnectString + " " + currGame.GameStartupOptions;

                        // The program's current directory is switched to the game folder before
                        // the start, so the game runs from its own folder; the change stays in
                        // effect for the rest of the program.
                        Directory.SetCurrentDirectory(WorkingDir.FullName);
                        Process.Start(Executable.FullName, ConnectString);

                        if (currGame.GameSoldierName.Equals(""))
                        {
                            cPlayerName = currGame.GamePlayerName;
                        }
                        else
                        {
                            cPlayerName = currGame.GameSoldierName;
                        }
                    }
                    else
                    {
                        string cMessage = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgGameExeNotFound");
                        string cCaption = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgGameExeNotFoundCaption");
                        MessageBox.Show(currGame.GameStartupPath + "\\" + currGame.GameExe + " " + cMessage, cCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Only the first game of the matching type is tried, whether or not it could
                    // be started.
                    break;
                }
            }
            return cPlayerName;
        }

        /// <summary>
        /// Passes player name, game type, IP and query port, in that order, as one string array to
        /// QueryBFToolBoxServer.updatePlayerServer on a new thread, so the window does not wait for
        /// it. Nothing is sent when the name is empty.
        /// </summary>
        private void updatePlayer(string PlayerName, string GameType, string ServerIP, string ServerQueryPort)
        {
            if (PlayerName != "")
            {
                string[] Param = { PlayerName, GameType, ServerIP, ServerQueryPort };
                QueryBFToolBoxServer mserver = new QueryBFToolBoxServer();
                Thread cThread = new Thread(new ParameterizedThreadStart(mserver.updatePlayerServer));
                cThread.Start(Param);
            }       
        }

        /// <summary>
        /// m_ReallyClose must be set before Close, because Close raises the form's closing events
        /// during the call.
        /// </summary>
        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            m_ReallyClose= true;
            this.Close();
        }

        private void mnuTools_Click(object sender, System.EventArgs e)
        {
            frmTools myfrmTools = new frmTools();
            myfrmTools.currLanguage = currLanguage;
            myfrmTools.ShowDialog(this);
        }

        private void mnuHelp_Click(object sender, System.EventArgs e)
        {
            Process.Start(webserverPath + "help.php");
        }

        private void mnuRegister_Click(object sender, System.EventArgs e)
        {
            frmRegister myfrmRegister = new frmRegister();
            myfrmRegister.currLanguage = currLanguage;
            myfrmRegister.ShowDialog(this);
        }
 
        private void mnuUpdate_Click(object sender, System.EventArgs e)
        {
            frmUpdate currfrmUpdate = new frmUpdate();
            currfrmUpdate.currLanguage= currLanguage;
            currfrmUpdate.ShowDialog(this);
            // After the update dialog, the presence of _BFToolBox.exe in the program folder closes
            // the main window.
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\_BFToolBox.exe"))
            {
                this.Close();
            }
        }

        private void movieDisablerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            frmMovieDisabler currfrmMovieDisabler = new frmMovieDisabler();
            currfrmMovieDisabler.currLanguage = currLanguage;
            currfrmMovieDisabler.ShowDialog(this);
        }

        private void cmnuTrvListRefresh_Click(object sender, System.EventArgs e)
        {
            mnuListRefresh_Click(sender, e);
        }

        /// <summary>
        /// Flips the menu check and applies it to the file whose path is held in the menu item's
        /// Tag: checked makes the file read-only, unchecked clears that.
        /// </summary>
        private void cmnuTrvWriteProtected_Click(object sender, System.EventArgs e)
        {
            string cSelectedValue = trvGames.SelectedNode.Name;
            string[] cNodeSplitValue = cSelectedValue.Split(';');
            string cListType = cNodeSplitValue[1];

            if (cmnuTrvWriteProtected.Checked)
            {
                cmnuTrvWriteProtected.Checked = false;
            }
            else
            {
                cmnuTrvWriteProtected.Checked = true;
            }
            setGeneralFileProtectAttribute(cmnuTrvWriteProtected.Tag.ToString(), cmnuTrvWriteProtected.Checked);
        }

        /// <summary>
        /// Sets the file's attributes as a whole: ReadOnly alone when protecting, Archive alone
        /// otherwise. Any other attributes the file had, such as Hidden, are replaced either way.
        /// </summary>
        private void setGeneralFileProtectAttribute(string ProfileFile, bool writeProtected)
        {
            FileInfo NewFile = new FileInfo(ProfileFile);
            if (writeProtected)
            {
                File.SetAttributes(NewFile.FullName, FileAttributes.ReadOnly);
            }
            else
            {
                File.SetAttributes(NewFile.FullName, FileAttributes.Archive);
            }
        }

        /// <summary>
        /// Sends one ICMP echo with a fixed ASCII payload, a 500 ms timeout and the don't-fragment
        /// flag, and returns the round trip in milliseconds. Callers get 0 both for a failed reply
        /// and for any exception, such as a host name that can't be resolved.
        /// </summary>
        private long getPing(string Host)
        {
            try
            {
                Ping mPing = new Ping();
                PingOptions PingOptions = new PingOptions();
                PingOptions.DontFragment = true;

                string cPingData = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] PingBuffer = Encoding.ASCII.GetBytes(cPingData);
                int timeout = 500;

                PingReply mPingReply = mPing.Send(Host, timeout, PingBuffer, PingOptions);
                mPing.Dispose();
                if (mPingReply.Status == IPStatus.Success)
                {
                    return mPingReply.RoundtripTime;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Queues a refresh of the shown list on the program's thread pool; the thread runs
        /// startListRefresh with the single argument true. Nothing happens while no table is
        /// loaded.
        /// </summary>
        private void mnuListPing_Click(object sender, System.EventArgs e)
        {
            
            if (mDT != null)
            {
                ThreadPoolThread currThread = new ThreadPoolThread();
                // The thread name joins the table's namespace and the selected node name, so each
                // list gets its own name in the pool.
                currThread.Name = mDT.Namespace + trvGames.SelectedNode.Name;
                currThread.ThreadArgs.Add(true);
                Thread mThread = new Thread(new System.Threading.ParameterizedThreadStart(startListRefresh));

                currThread.PoolThread = mThread;
                mainThreadPool.AddThread(currThread, ThreadType.RefreshGameServer, true);
            }
        }

        private void bmnuListPing_Click(object sender, EventArgs e)
        {
            mnuListPing_Click(sender, e);
        }

        private void cmnuTrvListPing_Click(object sender, EventArgs e)
        {
            mnuListPing_Click(sender, e);
        }

        /// <summary>
        /// Resets the progress bar, re-enables the ping items and the tree, reloads the server
        /// list, then queues syncNow on the pool as an UpdateDB thread. The status text is fixed
        /// and does not come from the language captions.
        /// </summary>
        private void mnuCancel_Click(object sender, System.EventArgs e)
        {
            ProgressBar1.Value = 0;
            ProgressBar1.Maximum = 0;
            ProgressBar1.Visible = false;
            lblStatus.Text = "Vorgang wurde abgebrochen";
            mnuCancel.Enabled = false;
            cmnuSLCancel.Enabled = false;
            bmnuCancel.Enabled = false;
            mnuListPing.Enabled = true;
            cmnuSLListPing.Enabled = true;
            bmnuListPing.Enabled = true;

            trvGames.Enabled = true;

            LoadServerList();

            ThreadPoolThread currThread = new ThreadPoolThread();
            currThread.Name = "SyncList";
            Thread mThread = new Thread(syncNow);
            currThread.PoolThread = mThread;
            mainThreadPool.AddThread(currThread, ThreadType.UpdateDB, true);
        }

        private void bmnuCancel_Click(object sender, System.EventArgs e)
        {
            mnuCancel_Click(sender, e);
        }

        /// <summary>
        /// Applies the current language's captions to the menus, the tool strip items and the
        /// controls. Items without a caption entry keep their text.
        /// </summary>
        private void setLanguage()
        {
            for (int i = 0; i < menuStrip1.Items.Count; i++)
            {
                // Top-level menu captions get an "&" prefix, so their first letter becomes the Alt
                // access key.
                CaptionItem cCaptionItem = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList,((ToolStripDropDownItem)(menuStrip1.Items[i])).Name);
                if (cCaptionItem != null)
                {
                    ((ToolStripDropDownItem)(menuStrip1.Items[i])).Text = "&" + cCaptionItem.ControlCaption;
                }

                for (int m = 0; m < ((ToolStripDropDownItem)(menuStrip1.Items[i])).DropDownItems.Count; m++)
                {
                    CaptionItem cSubCaptionItem = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, ((ToolStripDropDownItem)(menuStrip1.Items[i])).DropDownItems[m].Name);
                    if (cSubCaptionItem != null)
                    {
                        ((ToolStripDropDownItem)(menuStrip1.Items[i])).DropDownItems[m].Text = cSubCaptionItem.ControlCaption;
                    }
                }
            }

            bmnuListPing.Text= getCaption(currLanguage, currLanguage.FrmMainCaptionList, "bmnuListPing");
            bmnuCancel.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "bmnuCancel");
            bmnuListUpdate.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "bmnuListUpdate");
               
            mnuAddServerManual.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "mnuAddServerManual");
            mnuAddServerOnlineSearch.Text= getCaption(currLanguage, currLanguage.FrmMainCaptionList, "mnuAddServerOnlineSearch");
            mnuImportHLSW.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "mnuImportHLSW");
            mnuAddBuddyManual.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "mnuAddBuddyManual");
            mnuAddBuddyOnlineSearch.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "mnuAddBuddyOnlineSearch");

            cmnuAddServerManuell.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuAddServerManuell");
            cmnuAddServerOnlineSearch.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuAddServerOnlineSearch");
            cmnuTrvImportHLSW.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuTrvImportHLSW");
            cmnuAddBuddy.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuAddBuddy");
            cmnuAddBuddyManual.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuAddBuddyManual");
            cmnuAddBuddyOnlineSearch.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuAddBuddyOnlineSearch");
            cmnuDeleteBuddy.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuDeleteBuddy");
            cmnuRefreshBuddyList.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuRefreshBuddyList");

            cmnuBuddyJoinServer.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuBuddyJoinServer");
            cmnuPlayerTeam1Add2Buddy.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuPlayerTeam1Add2Buddy");
            cmnuPlayerTeam2Add2Buddy.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuPlayerTeam2Add2Buddy");

            cmnuSLServerJoin.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuSLServerJoin");
            cmnuSLListUpdate.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuSLListUpdate");
            cmnuSLListPing.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuSLListPing");
            cmnuSLServerAdd.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuSLServerAdd");
            cmnuSLAddServerManual.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuSLAddServerManual");
            cmnuSLAddServerOnlineSearch.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuSLAddServerOnlineSearch");
            cmnuSLImportHLSW.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuSLImportHLSW");

            cmnuTrvServerAdd.Text = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "cmnuTrvServerAdd");

            // These two lookups use the caption item directly, because bmnuHideNAServer takes both
            // its text and its tool tip from it.
            CaptionItem cItem = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, "bmnuHideNAServer");
            bmnuHideNAServer.Text = cItem.ControlCaption;
            bmnuHideNAServer.ToolTipText = cItem.ControlToolTip;

            cItem = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, "cmnuTrvWriteProtected");
            cmnuTrvWriteProtected.Text = cItem.ControlCaption;

            // Set Tab controls
            Control currControl = tabControl1;
            // GetNextControl walks the form's controls in tab order, starting after tabControl1,
            // and each control with a caption entry gets its text. When the walk runs past the
            // last control, GetNextControl returns null, reading its Name throws, and the catch
            // ends the loop.
            while (currControl != null)
            {
                try
                {

                    CaptionItem cCaptionItem = currLanguage.getControlCaption(currLanguage.FrmMainCaptionList, GetNextControl(currControl, true).Name);
                    if (cCaptionItem != null)
                    {
                        GetNextControl(currControl, true).Text = cCaptionItem.ControlCaption;
                    }
                    currControl = GetNextControl(currControl, true);
                }
                catch (Exception)
                {
                    currControl = null;
                }
            }
        }

        /// <summary>
        /// Looks up a caption and turns each literal backslash-n pair into a real line break, so
        /// captions can hold multi-line messages. Returns "" when there is no entry.
        /// </summary>
        private string getCaption(Language currLanguage, ArrayList CaptionList, string ControlName)
        {
            CaptionItem CaptionResult = currLanguage.getControlCaption(CaptionList, ControlName);
            if (CaptionResult != null)
            {
                string cText = CaptionResult.ControlCaption;
                cText = cText.Replace("\\n", Environment.NewLine); 
                return cText;
            }
            return "";
        }

        /// <summary>
        /// Imports the servers of a chosen HLSW file into the selected tree node's list, reports
        /// how many were added, then reloads the grid and its buttons. On cancel the file name
        /// stays the "*.sslf" pattern, which File.Exists rejects, so nothing is imported.
        /// </summary>
        private void mnuImportHLSW_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Filter = "HLSW (*.sslf)|*.sslf|All files (*.*)|*.*";
            openFileDialog1.FileName = "*.sslf";
            openFileDialog1.ShowDialog();
            if (openFileDialog1.FileName != "" && File.Exists(openFileDialog1.FileName))
            {
                string cSelectedValue = trvGames.SelectedNode.Name;
                string[] cNodeSplitValue = cSelectedValue.Split(';');

                int serverCount = importHLSWList(openFileDialog1.FileName, cNodeSplitValue, currList, currProgramOptions);

                string cMessage = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgHLSWServerImport");
                string cCaption = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgHLSWServerImportCaption");

                MessageBox.Show(serverCount.ToString() + " "+ cMessage, cCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                //rebuild List
                LoadServerList();

                //set Button visible
                setMenuButtons(grdServerList);
            }
        }

        /// <summary>
        /// Returns the number of servers newly added. A two-part Favorite node fills the tool box
        /// favorites; a three-part LocalFavorite or LocalHistory node appends to the profile's
        /// General.con. Servers already in the target list are skipped, and any other node shape
        /// returns 0.
        /// </summary>
        private int importHLSWList(string hlswFile, string[] nodeSplitValue, GameServerList currServerList, ProgramOptions currProgrammOptions)
        {
            string cGameType = "";
            string cListType = "";
            string cLocalProfile = "";
            int serverCount = 0;

            cGameType = nodeSplitValue[0];
            cListType = nodeSplitValue[1];

            ArrayList UpdateList = getHLSWServerList(cGameType, hlswFile);

            switch (nodeSplitValue.Length)
            {
                case 2:
                    if (cListType == "Favorite")
                    {
                        foreach (BFToolBoxFavorite currServer in UpdateList)
                        {
                            //Favorite
                            currServer.ServerListType = GameServer.ListType.Favorite;
                            // cLocalProfile is still "" in this branch, so favorites carry no
                            // profile name.
                            currServer.LocalProfileName = cLocalProfile;

                            GameServer existServer = getServerFromServerList(currServerList, currServer.ServerIP, currServer.ServerQueryPort, cGameType, currServer.ServerListType.ToString(), "");

                            if (existServer == null)
                            {
                                addToFavorite(currServer, currProgrammOptions);
                                serverCount = serverCount + 1;
                            }
                        }
                        return serverCount;
                    }
                    break;

                case 3:

                    cLocalProfile = nodeSplitValue[2];

                    if (cListType == "LocalFavorite" | cListType == "LocalHistory")
                    {
                        foreach (GameServer currServer in UpdateList)
                        {   
                            if (cListType == "LocalFavorite")
                            {
                                currServer.ServerListType = GameServer.ListType.LocalFavorite;
                            }
                            else if (cListType == "LocalHistory")
                            {
                                currServer.ServerListType = GameServer.ListType.LocalHistory;
                            }
                            currServer.LocalProfileName = cLocalProfile;
                            // When no General.con matches the profile, the path is "" and
                            // addToLocalFile then writes nothing.
                            currServer.LocalProfileFile = getGeneralFileByProfileName(cLocalProfile, cGameType);

                            GameServer existServer = getServerFromServerList(currServerList, currServer.ServerIP, currServer.ServerQueryPort, cGameType, currServer.ServerListType.ToString(), currServer.LocalProfileName);

                            if (existServer == null)
                            {
                                addToLocalFile(currServer);
                                serverCount = serverCount + 1;
                            }
                        }
                        return serverCount;
                    }
                    break;

                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Reads the servers of one game from an HLSW file and builds tool box favorite objects
        /// with game type, IP, game port, query port and a hostname property. They come back in
        /// file order, with no duplicate check.
        /// </summary>
        private ArrayList getHLSWServerList(string cGameType, string HLSWFile)
        {
            ArrayList List = new ArrayList();

            // Only lines for the selected game are read, for example "Server=BF2 " for bf2, so one
            // file can hold several games (the space keeps "Server=BF2142" lines out of bf2).
            string itemServer = "Server=" + cGameType.ToUpper() + " ";
               
            string[] HLSWProfile = File.ReadAllLines(HLSWFile);

            foreach (string Line in HLSWProfile)
            {

                if (Line.IndexOf(itemServer) != -1)
                {
                    string cData = Line.Replace(itemServer, "").Trim();
                    // After the prefix a line holds ip:gameport:queryport followed by quoted
                    // fields. Example: x:16567:29900 "a" "Name" split on quotes gives the address
                    // part as piece 0 and Name, the second quoted value, as piece 3, taken as host
                    // name. Address parts with fewer than three colon-separated fields are
                    // skipped.
                    string[] cDataSplit = cData.Split('"');
                    if (cDataSplit[0].IndexOf(":") != -1)
                    {
                        if ((cDataSplit[0].Split(':').Length > 2))
                        {
                            string[] cMyDataInfo = cDataSplit[0].Split(':');
                            string cServerHostname = cDataSplit[3];
                            string cServerIP = cMyDataInfo[0];
                            string cServerGamePort = cMyDataInfo[1];
                            string cServerQueryPort = cMyDataInfo[2];


                            BFToolBoxFavorite currServer = new BFToolBoxFavorite();

                            if (cGameType == "bf2")
                            {
                                currServer.GameType = GameServer.ServerGametype.bf2;
                            }
                            else if (cGameType == "bf2142")
                            {
                                currServer.GameType = GameServer.ServerGametype.bf2142;
                            }

                            currServer.ServerIP = cServerIP;
                            currServer.ServerGamePort = checkZero(cServerGamePort);
                            currServer.ServerQueryPort = checkZero(cServerQueryPort);

                            GameServerProperty currGameServerProperty = new GameServerProperty();
                            currGameServerProperty.PropertyName = "hostname";
                            currGameServerProperty.PropertyValue = cServerHostname;
                            currServer.PropertyList.Add(currGameServerProperty);

                            List.Add(currServer);
                        }
                    }
                }
            }
            return List;
        }

        /// <summary>
        /// Returns the first game whose type name matches, or null when none does.
        /// </summary>
        private Game getGameByGameType(string GameType)
        {
            foreach (Game currGame in currProgramOptions.GameList)
            {
                if (currGame.GameType.ToString() == GameType)
                {
                    return currGame;
                }
            }
            return null;
        }

        /// <summary>
        /// Stores the MaxPlayers filter switch on the current game and rebuilds the grid view; if
        /// no game matches currGameType, only the view is rebuilt.
        /// </summary>
        private void chkMaxPlayers_Click(object sender, EventArgs e)
        {
            Game currGame = getGameByGameType(currGameType);
            if (currGame !=null)
            {
                currGame.setFilterItem("MaxPlayers", chkMaxPlayers.Checked);
            }
            setDefaultView(mDT);
        }

        #endregion
    }
}
