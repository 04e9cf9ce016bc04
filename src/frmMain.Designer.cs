using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BFToolBox
{
    /// <summary>
    /// Hauptfenster der Anwendung.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Initialisiert die Controls des Fensters.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            statusStrip1 = new StatusStrip();
            ProgressBar1 = new ToolStripProgressBar();
            lblStatus = new ToolStripStatusLabel();
            menuStrip1 = new MenuStrip();
            mnuFile = new ToolStripMenuItem();
            mnuClose = new ToolStripMenuItem();
            mnuServer = new ToolStripMenuItem();
            mnuServerJoin = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            mnuListUpdate = new ToolStripMenuItem();
            mnuListPing = new ToolStripMenuItem();
            mnuListLoad = new ToolStripMenuItem();
            mnuListRefresh = new ToolStripMenuItem();
            ToolStripMenuItem3 = new ToolStripSeparator();
            mnuCancel = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            mnuServerAdd = new ToolStripMenuItem();
            mnuAddServerManual = new ToolStripMenuItem();
            mnuAddServerOnlineSearch = new ToolStripMenuItem();
            mnuImportHLSW = new ToolStripMenuItem();
            mnuServerDelete = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            mnuServerSearch = new ToolStripMenuItem();
            mnuBuddies = new ToolStripMenuItem();
            mnuAddBuddy = new ToolStripMenuItem();
            mnuAddBuddyManual = new ToolStripMenuItem();
            mnuAddBuddyOnlineSearch = new ToolStripMenuItem();
            mnuDeleteBuddy = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            mnuBuddyJoinServer = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            mnuRefreshBuddyList = new ToolStripMenuItem();
            mnuExtras = new ToolStripMenuItem();
            movieDisablerToolStripMenuItem = new ToolStripMenuItem();
            mnuTools = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripSeparator();
            mnuProgramOptions = new ToolStripMenuItem();
            mnuInformations = new ToolStripMenuItem();
            mnuHelp = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            mnuUpdate = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripSeparator();
            mnuRegister = new ToolStripMenuItem();
            mnuInfo = new ToolStripMenuItem();
            toolStrip1 = new ToolStrip();
            bmnuListUpdate = new ToolStripButton();
            bmnuHideNAServer = new ToolStripButton();
            bmnuListPing = new ToolStripButton();
            bmnuCancel = new ToolStripButton();
            splitContainer2 = new SplitContainer();
            splitContainer1 = new SplitContainer();
            trvGames = new TreeView();
            grdServerList = new DataGridView();
            tabControl1 = new TabControl();
            tabServer = new TabPage();
            PicServerPicture = new PictureBox();
            grdServerDetail = new DataGridView();
            tabPlayer = new TabPage();
            splitContainer3 = new SplitContainer();
            grdTeam1 = new DataGridView();
            grdTeam2 = new DataGridView();
            tabBuddyTracker = new TabPage();
            grdBuddyList = new DataGridView();
            tabFilter = new TabPage();
            lblFilterInformation = new Label();
            panelFilter = new Panel();
            groupBoxGame = new GroupBox();
            lstCountry = new CheckedListBox();
            chkCountry = new CheckBox();
            lstGameType = new CheckedListBox();
            chkGameType = new CheckBox();
            lstVersion = new CheckedListBox();
            lstMod = new CheckedListBox();
            chkMod = new CheckBox();
            chkVersion = new CheckBox();
            groupBoxServeroptions = new GroupBox();
            chkNovehicles = new CheckBox();
            chkBots = new CheckBox();
            chkGlobalunlocks = new CheckBox();
            chkBattlerecorder = new CheckBox();
            chkVOIP = new CheckBox();
            chkPunkbuster = new CheckBox();
            chkFriendlyFire = new CheckBox();
            chkTeamBalance = new CheckBox();
            chkPassword = new CheckBox();
            chkRanked = new CheckBox();
            groupBoxMapPlayer = new GroupBox();
            cboRounds = new ComboBox();
            cboMaxPlayers = new ComboBox();
            chkNotEmpty = new CheckBox();
            chkNotFull = new CheckBox();
            chkRounds = new CheckBox();
            chkMaxPlayers = new CheckBox();
            lstMapsize = new CheckedListBox();
            chkMapSize = new CheckBox();
            lstMap = new CheckedListBox();
            chkMap = new CheckBox();
            contextServerList = new ContextMenuStrip(components);
            cmnuSLServerJoin = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            cmnuSLListUpdate = new ToolStripMenuItem();
            cmnuSLListPing = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            cmnuSLCancel = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            cmnuSLServerAdd = new ToolStripMenuItem();
            cmnuSLAddServerManual = new ToolStripMenuItem();
            cmnuSLAddServerOnlineSearch = new ToolStripMenuItem();
            cmnuSLImportHLSW = new ToolStripMenuItem();
            cmnuSLServerDelete = new ToolStripMenuItem();
            toolStripSeparator8 = new ToolStripSeparator();
            cmnuSLServerSearch = new ToolStripMenuItem();
            contextTreeview = new ContextMenuStrip(components);
            cmnuTrvListUpdate = new ToolStripMenuItem();
            cmnuTrvListPing = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            cmnuTrvServerAdd = new ToolStripMenuItem();
            cmnuAddServerManuell = new ToolStripMenuItem();
            cmnuAddServerOnlineSearch = new ToolStripMenuItem();
            cmnuTrvImportHLSW = new ToolStripMenuItem();
            cmnuTrvWriteProtected = new ToolStripMenuItem();
            tableLayoutPanel2 = new TableLayoutPanel();
            listBox1 = new ListBox();
            label2 = new Label();
            openFileDialog1 = new OpenFileDialog();
            buddyTimer = new System.Windows.Forms.Timer(components);
            hiddenCancelButton = new Button();
            contextBuddyList = new ContextMenuStrip(components);
            cmnuAddBuddy = new ToolStripMenuItem();
            cmnuAddBuddyManual = new ToolStripMenuItem();
            cmnuAddBuddyOnlineSearch = new ToolStripMenuItem();
            cmnuDeleteBuddy = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripSeparator();
            cmnuBuddyJoinServer = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripSeparator();
            cmnuRefreshBuddyList = new ToolStripMenuItem();
            contextPlayerTeam1 = new ContextMenuStrip(components);
            cmnuPlayerTeam1Add2Buddy = new ToolStripMenuItem();
            contextPlayerTeam2 = new ContextMenuStrip(components);
            cmnuPlayerTeam2Add2Buddy = new ToolStripMenuItem();
            contextServerListColumns = new ContextMenuStrip(components);
            statusStrip1.SuspendLayout();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)grdServerList).BeginInit();
            tabControl1.SuspendLayout();
            tabServer.SuspendLayout();
            ((ISupportInitialize)PicServerPicture).BeginInit();
            ((ISupportInitialize)grdServerDetail).BeginInit();
            tabPlayer.SuspendLayout();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((ISupportInitialize)grdTeam1).BeginInit();
            ((ISupportInitialize)grdTeam2).BeginInit();
            tabBuddyTracker.SuspendLayout();
            ((ISupportInitialize)grdBuddyList).BeginInit();
            tabFilter.SuspendLayout();
            panelFilter.SuspendLayout();
            groupBoxGame.SuspendLayout();
            groupBoxServeroptions.SuspendLayout();
            groupBoxMapPlayer.SuspendLayout();
            contextServerList.SuspendLayout();
            contextTreeview.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            contextBuddyList.SuspendLayout();
            contextPlayerTeam1.SuspendLayout();
            contextPlayerTeam2.SuspendLayout();
            SuspendLayout();
            // statusStrip1
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                ProgressBar1,
                lblStatus });
            statusStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            statusStrip1.Location = new Point(0, 557);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(865, 22);
            statusStrip1.TabIndex = 0;
            statusStrip1.Text = "statusStrip1";
            // ProgressBar1
            ProgressBar1.Alignment = ToolStripItemAlignment.Right;
            ProgressBar1.AutoSize = false;
            ProgressBar1.ForeColor = SystemColors.ButtonShadow;
            ProgressBar1.Maximum = 0;
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new Size(150, 10);
            ProgressBar1.Style = ProgressBarStyle.Continuous;
            ProgressBar1.Visible = false;
            // lblStatus
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(10, 17);
            lblStatus.Text = " ";
            // menuStrip1
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                mnuFile,
                mnuServer,
                mnuBuddies,
                mnuExtras,
                mnuInformations });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(865, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            // mnuFile
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                mnuClose });
            mnuFile.Name = "mnuFile";
            mnuFile.Size = new Size(44, 20);
            mnuFile.Text = "&Datei";
            // mnuClose
            mnuClose.Name = "mnuClose";
            mnuClose.Size = new Size(116, 22);
            mnuClose.Text = "Beenden";
            mnuClose.Click += new System.EventHandler(mnuClose_Click);
            // mnuServer
            mnuServer.DropDownItems.AddRange(new ToolStripItem[] {
                mnuServerJoin,
                toolStripMenuItem2,
                mnuListUpdate,
                mnuListPing,
                mnuListLoad,
                mnuListRefresh,
                ToolStripMenuItem3,
                mnuCancel,
                toolStripMenuItem5,
                mnuServerAdd,
                mnuServerDelete,
                toolStripMenuItem1,
                mnuServerSearch });
            mnuServer.Name = "mnuServer";
            mnuServer.Size = new Size(51, 20);
            mnuServer.Text = "&Server";
            // mnuServerJoin
            mnuServerJoin.Image = global::BFToolBox.Properties.Resources.internetconnection;
            mnuServerJoin.Name = "mnuServerJoin";
            mnuServerJoin.Size = new Size(162, 22);
            mnuServerJoin.Text = "Beitreten";
            mnuServerJoin.Click += new System.EventHandler(mnuServerJoin_Click);
            // toolStripMenuItem2
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(159, 6);
            // mnuListUpdate
            mnuListUpdate.Image = global::BFToolBox.Properties.Resources.online;
            mnuListUpdate.Name = "mnuListUpdate";
            mnuListUpdate.ShortcutKeys = Keys.F5;
            mnuListUpdate.Size = new Size(162, 22);
            mnuListUpdate.Text = "Update";
            mnuListUpdate.Click += new System.EventHandler(mnuListUpdate_Click);
            // mnuListPing
            mnuListPing.Image = global::BFToolBox.Properties.Resources.ping;
            mnuListPing.Name = "mnuListPing";
            mnuListPing.ShortcutKeys = Keys.F6;
            mnuListPing.Size = new Size(162, 22);
            mnuListPing.Text = "Ping";
            mnuListPing.Click += new System.EventHandler(mnuListPing_Click);
            // mnuListLoad
            mnuListLoad.Name = "mnuListLoad";
            mnuListLoad.Size = new Size(162, 22);
            mnuListLoad.Text = "Liste laden";
            mnuListLoad.Visible = false;
            mnuListLoad.Click += new System.EventHandler(mnuListLoad_Click);
            // mnuListRefresh
            mnuListRefresh.Image = global::BFToolBox.Properties.Resources.refresh;
            mnuListRefresh.Name = "mnuListRefresh";
            mnuListRefresh.Size = new Size(162, 22);
            mnuListRefresh.Text = "Aktualisieren";
            mnuListRefresh.Visible = false;
            mnuListRefresh.Click += new System.EventHandler(mnuListRefresh_Click);
            // ToolStripMenuItem3
            ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            ToolStripMenuItem3.Size = new Size(159, 6);
            // mnuCancel
            mnuCancel.Enabled = false;
            mnuCancel.Image = global::BFToolBox.Properties.Resources.error;
            mnuCancel.Name = "mnuCancel";
            mnuCancel.Size = new Size(162, 22);
            mnuCancel.Text = "Abbrechen";
            mnuCancel.Click += new System.EventHandler(mnuCancel_Click);
            // toolStripMenuItem5
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(159, 6);
            // mnuServerAdd
            mnuServerAdd.DropDownItems.AddRange(new ToolStripItem[] {
                mnuAddServerManual,
                mnuAddServerOnlineSearch,
                mnuImportHLSW });
            mnuServerAdd.Name = "mnuServerAdd";
            mnuServerAdd.Size = new Size(162, 22);
            mnuServerAdd.Text = "Hinzufügen";
            // mnuAddServerManual
            mnuAddServerManual.Name = "mnuAddServerManual";
            mnuAddServerManual.Size = new Size(190, 22);
            mnuAddServerManual.Text = "Manuell...";
            mnuAddServerManual.Click += new System.EventHandler(mnuAddServerManual_Click);
            // mnuAddServerOnlineSearch
            mnuAddServerOnlineSearch.Name = "mnuAddServerOnlineSearch";
            mnuAddServerOnlineSearch.ShortcutKeys = Keys.Control | Keys.S;
            mnuAddServerOnlineSearch.Size = new Size(190, 22);
            mnuAddServerOnlineSearch.Text = "Online-Suche...";
            mnuAddServerOnlineSearch.Click += new System.EventHandler(mnuAddServerOnlineSearch_Click);
            // mnuImportHLSW
            mnuImportHLSW.Name = "mnuImportHLSW";
            mnuImportHLSW.Size = new Size(190, 22);
            mnuImportHLSW.Text = "HLSW-Liste...";
            mnuImportHLSW.Click += new System.EventHandler(mnuImportHLSW_Click);
            // mnuServerDelete
            mnuServerDelete.Name = "mnuServerDelete";
            mnuServerDelete.ShortcutKeys = Keys.Delete;
            mnuServerDelete.Size = new Size(162, 22);
            mnuServerDelete.Text = "Entfernen";
            mnuServerDelete.Click += new System.EventHandler(mnuServerDelete_Click);
            // toolStripMenuItem1
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(159, 6);
            // mnuServerSearch
            mnuServerSearch.Name = "mnuServerSearch";
            mnuServerSearch.ShortcutKeys = Keys.Control | Keys.F;
            mnuServerSearch.Size = new Size(162, 22);
            mnuServerSearch.Text = "Suchen...";
            mnuServerSearch.Click += new System.EventHandler(mnuServerSearch_Click);
            // mnuBuddies
            mnuBuddies.DropDownItems.AddRange(new ToolStripItem[] {
                mnuAddBuddy,
                mnuDeleteBuddy,
                toolStripSeparator1,
                mnuBuddyJoinServer,
                toolStripSeparator3,
                mnuRefreshBuddyList });
            mnuBuddies.Name = "mnuBuddies";
            mnuBuddies.Size = new Size(56, 20);
            mnuBuddies.Text = "Buddies";
            mnuBuddies.Click += new System.EventHandler(mnuBuddies_Click);
            // mnuAddBuddy
            mnuAddBuddy.DropDownItems.AddRange(new ToolStripItem[] {
                mnuAddBuddyManual,
                mnuAddBuddyOnlineSearch });
            mnuAddBuddy.Image = global::BFToolBox.Properties.Resources.user;
            mnuAddBuddy.Name = "mnuAddBuddy";
            mnuAddBuddy.Size = new Size(184, 22);
            mnuAddBuddy.Text = "Buddy hinzufügen";
            // mnuAddBuddyManual
            mnuAddBuddyManual.Name = "mnuAddBuddyManual";
            mnuAddBuddyManual.Size = new Size(190, 22);
            mnuAddBuddyManual.Text = "Manuell...";
            mnuAddBuddyManual.Click += new System.EventHandler(mnuAddBuddyManual_Click);
            // mnuAddBuddyOnlineSearch
            mnuAddBuddyOnlineSearch.Name = "mnuAddBuddyOnlineSearch";
            mnuAddBuddyOnlineSearch.ShortcutKeys = Keys.Control | Keys.B;
            mnuAddBuddyOnlineSearch.Size = new Size(190, 22);
            mnuAddBuddyOnlineSearch.Text = "Online-Suche...";
            mnuAddBuddyOnlineSearch.Click += new System.EventHandler(mnuAddBuddyOnlineSearch_Click);
            // mnuDeleteBuddy
            mnuDeleteBuddy.Enabled = false;
            mnuDeleteBuddy.Image = global::BFToolBox.Properties.Resources.delete;
            mnuDeleteBuddy.Name = "mnuDeleteBuddy";
            mnuDeleteBuddy.Size = new Size(184, 22);
            mnuDeleteBuddy.Text = "Buddy entfernen";
            mnuDeleteBuddy.Click += new System.EventHandler(mnuDeleteBuddy_Click);
            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(181, 6);
            // mnuBuddyJoinServer
            mnuBuddyJoinServer.Enabled = false;
            mnuBuddyJoinServer.Image = global::BFToolBox.Properties.Resources.internetconnection;
            mnuBuddyJoinServer.Name = "mnuBuddyJoinServer";
            mnuBuddyJoinServer.Size = new Size(184, 22);
            mnuBuddyJoinServer.Text = "Server beitreten";
            mnuBuddyJoinServer.Click += new System.EventHandler(mnuBuddyJoinServer_Click);
            // toolStripSeparator3
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(181, 6);
            // mnuRefreshBuddyList
            mnuRefreshBuddyList.Image = global::BFToolBox.Properties.Resources.refresh;
            mnuRefreshBuddyList.Name = "mnuRefreshBuddyList";
            mnuRefreshBuddyList.Size = new Size(184, 22);
            mnuRefreshBuddyList.Text = "Liste jetzt aktualisieren";
            mnuRefreshBuddyList.Click += new System.EventHandler(mnuRefreshBuddyList_Click);
            // mnuExtras
            mnuExtras.DropDownItems.AddRange(new ToolStripItem[] {
                movieDisablerToolStripMenuItem,
                mnuTools,
                toolStripMenuItem7,
                mnuProgramOptions });
            mnuExtras.Name = "mnuExtras";
            mnuExtras.Size = new Size(50, 20);
            mnuExtras.Text = "&Extras";
            // movieDisablerToolStripMenuItem
            movieDisablerToolStripMenuItem.Name = "movieDisablerToolStripMenuItem";
            movieDisablerToolStripMenuItem.Size = new Size(156, 22);
            movieDisablerToolStripMenuItem.Text = "Movie-Disabler...";
            movieDisablerToolStripMenuItem.Click += new System.EventHandler(movieDisablerToolStripMenuItem_Click);
            // mnuTools
            mnuTools.Image = global::BFToolBox.Properties.Resources.repair;
            mnuTools.Name = "mnuTools";
            mnuTools.Size = new Size(156, 22);
            mnuTools.Text = "Tools...";
            mnuTools.Click += new System.EventHandler(mnuTools_Click);
            // toolStripMenuItem7
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new Size(153, 6);
            // mnuProgramOptions
            mnuProgramOptions.Image = global::BFToolBox.Properties.Resources.otheroptions;
            mnuProgramOptions.Name = "mnuProgramOptions";
            mnuProgramOptions.Size = new Size(156, 22);
            mnuProgramOptions.Text = "Einstellungen...";
            mnuProgramOptions.Click += new System.EventHandler(mnuProgramOptions_Click);
            // mnuInformations
            mnuInformations.DropDownItems.AddRange(new ToolStripItem[] {
                mnuHelp,
                toolStripMenuItem4,
                mnuUpdate,
                toolStripMenuItem6,
                mnuRegister,
                mnuInfo });
            mnuInformations.Name = "mnuInformations";
            mnuInformations.Size = new Size(24, 20);
            mnuInformations.Text = "&?";
            // mnuHelp
            mnuHelp.Image = global::BFToolBox.Properties.Resources.help;
            mnuHelp.Name = "mnuHelp";
            mnuHelp.ShortcutKeys = Keys.F1;
            mnuHelp.Size = new Size(199, 22);
            mnuHelp.Text = "Hilfe";
            mnuHelp.Click += new System.EventHandler(mnuHelp_Click);
            // toolStripMenuItem4
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(196, 6);
            // mnuUpdate
            mnuUpdate.Image = global::BFToolBox.Properties.Resources.install;
            mnuUpdate.Name = "mnuUpdate";
            mnuUpdate.Size = new Size(199, 22);
            mnuUpdate.Text = "Update";
            mnuUpdate.Click += new System.EventHandler(mnuUpdate_Click);
            // toolStripMenuItem6
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(196, 6);
            // mnuRegister
            mnuRegister.Image = global::BFToolBox.Properties.Resources.user;
            mnuRegister.Name = "mnuRegister";
            mnuRegister.Size = new Size(199, 22);
            mnuRegister.Text = "Freiwillige Registrierung...";
            mnuRegister.Click += new System.EventHandler(mnuRegister_Click);
            // mnuInfo
            mnuInfo.Name = "mnuInfo";
            mnuInfo.Size = new Size(199, 22);
            mnuInfo.Text = "Info";
            mnuInfo.Click += new System.EventHandler(mnuInfo_Click);
            // toolStrip1
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                bmnuListUpdate,
                bmnuHideNAServer,
                bmnuListPing,
                bmnuCancel });
            toolStrip1.Location = new Point(0, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(865, 26);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // bmnuListUpdate
            bmnuListUpdate.Image = global::BFToolBox.Properties.Resources.online;
            bmnuListUpdate.ImageTransparentColor = Color.Magenta;
            bmnuListUpdate.Margin = new Padding(10, 3, 3, 3);
            bmnuListUpdate.Name = "bmnuListUpdate";
            bmnuListUpdate.Size = new Size(62, 20);
            bmnuListUpdate.Text = "Update";
            bmnuListUpdate.Click += new System.EventHandler(bmnuUpdate_Click);
            // bmnuHideNAServer
            bmnuHideNAServer.Alignment = ToolStripItemAlignment.Right;
            bmnuHideNAServer.CheckOnClick = true;
            bmnuHideNAServer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bmnuHideNAServer.Image = global::BFToolBox.Properties.Resources.ServerNA1;
            bmnuHideNAServer.ImageTransparentColor = Color.Magenta;
            bmnuHideNAServer.Margin = new Padding(0, 1, 10, 2);
            bmnuHideNAServer.Name = "bmnuHideNAServer";
            bmnuHideNAServer.Size = new Size(23, 23);
            bmnuHideNAServer.Text = "NA";
            bmnuHideNAServer.ToolTipText = "Nicht erreichbare Server ein / ausblenden";
            bmnuHideNAServer.Click += new System.EventHandler(bmnuHideNAServer_Click);
            // bmnuListPing
            bmnuListPing.Image = global::BFToolBox.Properties.Resources.ping;
            bmnuListPing.ImageTransparentColor = Color.Magenta;
            bmnuListPing.Margin = new Padding(3);
            bmnuListPing.Name = "bmnuListPing";
            bmnuListPing.Size = new Size(47, 20);
            bmnuListPing.Text = "Ping";
            bmnuListPing.Click += new System.EventHandler(bmnuListPing_Click);
            // bmnuCancel
            bmnuCancel.Enabled = false;
            bmnuCancel.Image = global::BFToolBox.Properties.Resources.error;
            bmnuCancel.ImageTransparentColor = Color.Magenta;
            bmnuCancel.Margin = new Padding(3);
            bmnuCancel.Name = "bmnuCancel";
            bmnuCancel.Size = new Size(79, 20);
            bmnuCancel.Text = "Abbrechen";
            bmnuCancel.Click += new System.EventHandler(bmnuCancel_Click);
            // splitContainer2
            splitContainer2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer2.FixedPanel = FixedPanel.Panel2;
            splitContainer2.Location = new Point(0, 46);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(splitContainer1);
            splitContainer2.Panel1MinSize = 100;
            splitContainer2.Panel2.AutoScroll = true;
            splitContainer2.Panel2.Controls.Add(tabControl1);
            splitContainer2.Size = new Size(865, 508);
            splitContainer2.SplitterDistance = 285;
            splitContainer2.TabIndex = 3;
            splitContainer2.SplitterMoved += new SplitterEventHandler(splitContainer2_SplitterMoved);
            // splitContainer1
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(3, 6);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(trvGames);
            splitContainer1.Panel2.Controls.Add(grdServerList);
            splitContainer1.Size = new Size(859, 276);
            splitContainer1.SplitterDistance = 183;
            splitContainer1.TabIndex = 6;
            // trvGames
            trvGames.AllowDrop = true;
            trvGames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            trvGames.HideSelection = false;
            trvGames.Location = new Point(0, 0);
            trvGames.Name = "trvGames";
            trvGames.Size = new Size(181, 273);
            trvGames.TabIndex = 4;
            trvGames.AfterSelect += new TreeViewEventHandler(trvGames_AfterSelect);
            // grdServerList
            grdServerList.AllowDrop = true;
            grdServerList.AllowUserToAddRows = false;
            grdServerList.AllowUserToDeleteRows = false;
            grdServerList.AllowUserToOrderColumns = true;
            grdServerList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.Beige;
            grdServerList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            grdServerList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdServerList.BackgroundColor = Color.White;
            grdServerList.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            grdServerList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            grdServerList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            grdServerList.DefaultCellStyle = dataGridViewCellStyle3;
            grdServerList.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdServerList.Location = new Point(0, 0);
            grdServerList.MultiSelect = false;
            grdServerList.Name = "grdServerList";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            grdServerList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            grdServerList.RowHeadersVisible = false;
            grdServerList.RowTemplate.Height = 18;
            grdServerList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdServerList.ShowCellErrors = false;
            grdServerList.ShowCellToolTips = false;
            grdServerList.ShowRowErrors = false;
            grdServerList.Size = new Size(671, 273);
            grdServerList.TabIndex = 5;
            // tabControl1
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tabServer);
            tabControl1.Controls.Add(tabPlayer);
            tabControl1.Controls.Add(tabBuddyTracker);
            tabControl1.Controls.Add(tabFilter);
            tabControl1.Location = new Point(5, 5);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(856, 210);
            tabControl1.TabIndex = 0;
            // tabServer
            tabServer.AutoScroll = true;
            tabServer.Controls.Add(PicServerPicture);
            tabServer.Controls.Add(grdServerDetail);
            tabServer.Location = new Point(4, 22);
            tabServer.Margin = new Padding(10);
            tabServer.Name = "tabServer";
            tabServer.Padding = new Padding(3);
            tabServer.Size = new Size(848, 184);
            tabServer.TabIndex = 0;
            tabServer.Text = "Server-Details";
            tabServer.UseVisualStyleBackColor = true;
            // PicServerPicture
            PicServerPicture.BorderStyle = BorderStyle.FixedSingle;
            PicServerPicture.Cursor = Cursors.Hand;
            PicServerPicture.ErrorImage = global::BFToolBox.Properties.Resources.standard;
            PicServerPicture.Image = global::BFToolBox.Properties.Resources.standard;
            PicServerPicture.InitialImage = global::BFToolBox.Properties.Resources.standard;
            PicServerPicture.Location = new Point(5, 4);
            PicServerPicture.Name = "PicServerPicture";
            PicServerPicture.Size = new Size(171, 174);
            PicServerPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            PicServerPicture.TabIndex = 14;
            PicServerPicture.TabStop = false;
            PicServerPicture.Click += new System.EventHandler(PicServerPicture_Click);
            // grdServerDetail
            grdServerDetail.AllowUserToAddRows = false;
            grdServerDetail.AllowUserToDeleteRows = false;
            grdServerDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = Color.Beige;
            grdServerDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            grdServerDetail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdServerDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdServerDetail.BackgroundColor = Color.White;
            grdServerDetail.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            grdServerDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            grdServerDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Window;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            grdServerDetail.DefaultCellStyle = dataGridViewCellStyle7;
            grdServerDetail.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdServerDetail.Location = new Point(182, 4);
            grdServerDetail.MultiSelect = false;
            grdServerDetail.Name = "grdServerDetail";
            grdServerDetail.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = SystemColors.Control;
            dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            grdServerDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            grdServerDetail.RowHeadersVisible = false;
            grdServerDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdServerDetail.Size = new Size(663, 175);
            grdServerDetail.TabIndex = 6;
            // tabPlayer
            tabPlayer.Controls.Add(splitContainer3);
            tabPlayer.Location = new Point(4, 22);
            tabPlayer.Name = "tabPlayer";
            tabPlayer.Size = new Size(848, 184);
            tabPlayer.TabIndex = 1;
            tabPlayer.Text = "Player";
            tabPlayer.UseVisualStyleBackColor = true;
            // splitContainer3
            splitContainer3.Dock = DockStyle.Fill;
            splitContainer3.Location = new Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Panel1.Controls.Add(grdTeam1);
            splitContainer3.Panel2.Controls.Add(grdTeam2);
            splitContainer3.Size = new Size(848, 184);
            splitContainer3.SplitterDistance = 421;
            splitContainer3.TabIndex = 14;
            // grdTeam1
            grdTeam1.AllowUserToAddRows = false;
            grdTeam1.AllowUserToOrderColumns = true;
            grdTeam1.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = Color.Beige;
            grdTeam1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            grdTeam1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdTeam1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdTeam1.BackgroundColor = Color.White;
            grdTeam1.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = SystemColors.Control;
            dataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            grdTeam1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            grdTeam1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = SystemColors.Window;
            dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle11.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
            grdTeam1.DefaultCellStyle = dataGridViewCellStyle11;
            grdTeam1.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdTeam1.Location = new Point(3, 3);
            grdTeam1.Margin = new Padding(10);
            grdTeam1.MultiSelect = false;
            grdTeam1.Name = "grdTeam1";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = SystemColors.Control;
            dataGridViewCellStyle12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            grdTeam1.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            grdTeam1.RowHeadersVisible = false;
            grdTeam1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdTeam1.Size = new Size(415, 178);
            grdTeam1.TabIndex = 12;
            // grdTeam2
            grdTeam2.AllowUserToAddRows = false;
            grdTeam2.AllowUserToOrderColumns = true;
            grdTeam2.AllowUserToResizeRows = false;
            dataGridViewCellStyle13.BackColor = Color.Beige;
            grdTeam2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            grdTeam2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdTeam2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdTeam2.BackgroundColor = Color.White;
            grdTeam2.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = SystemColors.Control;
            dataGridViewCellStyle14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle14.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.True;
            grdTeam2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            grdTeam2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = SystemColors.Window;
            dataGridViewCellStyle15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle15.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = DataGridViewTriState.False;
            grdTeam2.DefaultCellStyle = dataGridViewCellStyle15;
            grdTeam2.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdTeam2.Location = new Point(0, 3);
            grdTeam2.Margin = new Padding(10);
            grdTeam2.MultiSelect = false;
            grdTeam2.Name = "grdTeam2";
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = SystemColors.Control;
            dataGridViewCellStyle16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle16.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
            grdTeam2.RowHeadersDefaultCellStyle = dataGridViewCellStyle16;
            grdTeam2.RowHeadersVisible = false;
            grdTeam2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdTeam2.Size = new Size(417, 178);
            grdTeam2.TabIndex = 13;
            // tabBuddyTracker
            tabBuddyTracker.Controls.Add(grdBuddyList);
            tabBuddyTracker.Location = new Point(4, 22);
            tabBuddyTracker.Name = "tabBuddyTracker";
            tabBuddyTracker.Size = new Size(848, 184);
            tabBuddyTracker.TabIndex = 2;
            tabBuddyTracker.Text = "Buddies";
            tabBuddyTracker.UseVisualStyleBackColor = true;
            // grdBuddyList
            grdBuddyList.AllowUserToAddRows = false;
            grdBuddyList.AllowUserToDeleteRows = false;
            grdBuddyList.AllowUserToOrderColumns = true;
            grdBuddyList.AllowUserToResizeRows = false;
            dataGridViewCellStyle17.BackColor = Color.Beige;
            grdBuddyList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle17;
            grdBuddyList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdBuddyList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdBuddyList.BackgroundColor = Color.White;
            grdBuddyList.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = SystemColors.Control;
            dataGridViewCellStyle18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle18.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = DataGridViewTriState.True;
            grdBuddyList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            grdBuddyList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = SystemColors.Window;
            dataGridViewCellStyle19.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle19.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle19.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = DataGridViewTriState.False;
            grdBuddyList.DefaultCellStyle = dataGridViewCellStyle19;
            grdBuddyList.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdBuddyList.Location = new Point(5, 4);
            grdBuddyList.Margin = new Padding(10);
            grdBuddyList.MultiSelect = false;
            grdBuddyList.Name = "grdBuddyList";
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = SystemColors.Control;
            dataGridViewCellStyle20.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle20.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = DataGridViewTriState.True;
            grdBuddyList.RowHeadersDefaultCellStyle = dataGridViewCellStyle20;
            grdBuddyList.RowHeadersVisible = false;
            grdBuddyList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdBuddyList.Size = new Size(841, 178);
            grdBuddyList.TabIndex = 13;
            // tabFilter
            tabFilter.AutoScroll = true;
            tabFilter.AutoScrollMargin = new Size(0, 15);
            tabFilter.Controls.Add(lblFilterInformation);
            tabFilter.Controls.Add(panelFilter);
            tabFilter.Location = new Point(4, 22);
            tabFilter.Name = "tabFilter";
            tabFilter.Padding = new Padding(3, 3, 3, 15);
            tabFilter.Size = new Size(848, 184);
            tabFilter.TabIndex = 3;
            tabFilter.Text = "Filter";
            tabFilter.UseVisualStyleBackColor = true;
            // lblFilterInformation
            lblFilterInformation.AutoSize = true;
            lblFilterInformation.Location = new Point(3, 8);
            lblFilterInformation.Name = "lblFilterInformation";
            lblFilterInformation.Size = new Size(284, 13);
            lblFilterInformation.TabIndex = 9;
            lblFilterInformation.Text = "Die Filter werden nur angezeigt, wenn ein Spiel gewählt ist.";
            // panelFilter
            panelFilter.AutoScroll = true;
            panelFilter.Controls.Add(groupBoxGame);
            panelFilter.Controls.Add(groupBoxServeroptions);
            panelFilter.Controls.Add(groupBoxMapPlayer);
            panelFilter.Location = new Point(6, 6);
            panelFilter.Name = "panelFilter";
            panelFilter.Size = new Size(819, 379);
            panelFilter.TabIndex = 4;
            // groupBoxGame
            groupBoxGame.Controls.Add(lstCountry);
            groupBoxGame.Controls.Add(chkCountry);
            groupBoxGame.Controls.Add(lstGameType);
            groupBoxGame.Controls.Add(chkGameType);
            groupBoxGame.Controls.Add(lstVersion);
            groupBoxGame.Controls.Add(lstMod);
            groupBoxGame.Controls.Add(chkMod);
            groupBoxGame.Controls.Add(chkVersion);
            groupBoxGame.Location = new Point(3, 3);
            groupBoxGame.Name = "groupBoxGame";
            groupBoxGame.Size = new Size(548, 100);
            groupBoxGame.TabIndex = 1;
            groupBoxGame.TabStop = false;
            groupBoxGame.Text = "Game";
            // lstCountry
            lstCountry.FormattingEnabled = true;
            lstCountry.Location = new Point(420, 42);
            lstCountry.Name = "lstCountry";
            lstCountry.Size = new Size(120, 49);
            lstCountry.Sorted = true;
            lstCountry.TabIndex = 8;
            // chkCountry
            chkCountry.AutoSize = true;
            chkCountry.Location = new Point(420, 19);
            chkCountry.Name = "chkCountry";
            chkCountry.Size = new Size(50, 17);
            chkCountry.TabIndex = 7;
            chkCountry.Text = "Land";
            chkCountry.UseVisualStyleBackColor = true;
            chkCountry.Click += new System.EventHandler(chkCountry_Click);
            // lstGameType
            lstGameType.FormattingEnabled = true;
            lstGameType.Location = new Point(283, 42);
            lstGameType.Name = "lstGameType";
            lstGameType.Size = new Size(120, 49);
            lstGameType.Sorted = true;
            lstGameType.TabIndex = 6;
            // chkGameType
            chkGameType.AutoSize = true;
            chkGameType.Location = new Point(283, 19);
            chkGameType.Name = "chkGameType";
            chkGameType.Size = new Size(61, 17);
            chkGameType.TabIndex = 5;
            chkGameType.Text = "Spielart";
            chkGameType.UseVisualStyleBackColor = true;
            chkGameType.Click += new System.EventHandler(chkGameType_Click);
            // lstVersion
            lstVersion.FormattingEnabled = true;
            lstVersion.Location = new Point(6, 42);
            lstVersion.Name = "lstVersion";
            lstVersion.Size = new Size(120, 49);
            lstVersion.Sorted = true;
            lstVersion.TabIndex = 2;
            lstVersion.ThreeDCheckBoxes = true;
            // lstMod
            lstMod.FormattingEnabled = true;
            lstMod.Location = new Point(144, 42);
            lstMod.Name = "lstMod";
            lstMod.Size = new Size(120, 49);
            lstMod.Sorted = true;
            lstMod.TabIndex = 4;
            // chkMod
            chkMod.AutoSize = true;
            chkMod.Location = new Point(144, 19);
            chkMod.Name = "chkMod";
            chkMod.Size = new Size(47, 17);
            chkMod.TabIndex = 3;
            chkMod.Text = "Mod";
            chkMod.UseVisualStyleBackColor = true;
            chkMod.Click += new System.EventHandler(chkMod_Click);
            // chkVersion
            chkVersion.AutoSize = true;
            chkVersion.Location = new Point(6, 19);
            chkVersion.Name = "chkVersion";
            chkVersion.Size = new Size(61, 17);
            chkVersion.TabIndex = 0;
            chkVersion.Text = "Version";
            chkVersion.UseVisualStyleBackColor = true;
            chkVersion.Click += new System.EventHandler(chkVersion_Click);
            // groupBoxServeroptions
            groupBoxServeroptions.Controls.Add(chkNovehicles);
            groupBoxServeroptions.Controls.Add(chkBots);
            groupBoxServeroptions.Controls.Add(chkGlobalunlocks);
            groupBoxServeroptions.Controls.Add(chkBattlerecorder);
            groupBoxServeroptions.Controls.Add(chkVOIP);
            groupBoxServeroptions.Controls.Add(chkPunkbuster);
            groupBoxServeroptions.Controls.Add(chkFriendlyFire);
            groupBoxServeroptions.Controls.Add(chkTeamBalance);
            groupBoxServeroptions.Controls.Add(chkPassword);
            groupBoxServeroptions.Controls.Add(chkRanked);
            groupBoxServeroptions.Location = new Point(3, 275);
            groupBoxServeroptions.Margin = new Padding(3, 3, 3, 15);
            groupBoxServeroptions.Name = "groupBoxServeroptions";
            groupBoxServeroptions.Size = new Size(548, 92);
            groupBoxServeroptions.TabIndex = 3;
            groupBoxServeroptions.TabStop = false;
            groupBoxServeroptions.Text = "Servereinstellungen";
            // chkNovehicles
            chkNovehicles.AutoSize = true;
            chkNovehicles.Location = new Point(420, 18);
            chkNovehicles.Name = "chkNovehicles";
            chkNovehicles.Size = new Size(106, 17);
            chkNovehicles.TabIndex = 39;
            chkNovehicles.Text = "Keine Fahrzeuge";
            chkNovehicles.UseVisualStyleBackColor = true;
            chkNovehicles.Click += new System.EventHandler(chkNovehicles_Click);
            // chkBots
            chkBots.AutoSize = true;
            chkBots.Location = new Point(143, 41);
            chkBots.Name = "chkBots";
            chkBots.Size = new Size(64, 17);
            chkBots.TabIndex = 38;
            chkBots.Text = "Mit Bots";
            chkBots.UseVisualStyleBackColor = true;
            chkBots.Click += new System.EventHandler(chkBots_Click);
            // chkGlobalunlocks
            chkGlobalunlocks.AutoSize = true;
            chkGlobalunlocks.Location = new Point(283, 64);
            chkGlobalunlocks.Name = "chkGlobalunlocks";
            chkGlobalunlocks.Size = new Size(105, 17);
            chkGlobalunlocks.TabIndex = 35;
            chkGlobalunlocks.Text = "Waffen entsperrt";
            chkGlobalunlocks.UseVisualStyleBackColor = true;
            chkGlobalunlocks.Click += new System.EventHandler(chkGlobalunlocks_Click);
            // chkBattlerecorder
            chkBattlerecorder.AutoSize = true;
            chkBattlerecorder.Location = new Point(283, 41);
            chkBattlerecorder.Name = "chkBattlerecorder";
            chkBattlerecorder.Size = new Size(92, 17);
            chkBattlerecorder.TabIndex = 32;
            chkBattlerecorder.Text = "Battlerecorder";
            chkBattlerecorder.UseVisualStyleBackColor = true;
            chkBattlerecorder.Click += new System.EventHandler(chkBattlerecorder_Click);
            // chkVOIP
            chkVOIP.AutoSize = true;
            chkVOIP.Location = new Point(283, 18);
            chkVOIP.Name = "chkVOIP";
            chkVOIP.Size = new Size(51, 17);
            chkVOIP.TabIndex = 29;
            chkVOIP.Text = "VOIP";
            chkVOIP.UseVisualStyleBackColor = true;
            chkVOIP.Click += new System.EventHandler(chkVOIP_Click);
            // chkPunkbuster
            chkPunkbuster.AutoSize = true;
            chkPunkbuster.Location = new Point(143, 65);
            chkPunkbuster.Name = "chkPunkbuster";
            chkPunkbuster.Size = new Size(80, 17);
            chkPunkbuster.TabIndex = 26;
            chkPunkbuster.Text = "Punkbuster";
            chkPunkbuster.UseVisualStyleBackColor = true;
            chkPunkbuster.Click += new System.EventHandler(chkPunkbuster_Click);
            // chkFriendlyFire
            chkFriendlyFire.AutoSize = true;
            chkFriendlyFire.Location = new Point(143, 18);
            chkFriendlyFire.Name = "chkFriendlyFire";
            chkFriendlyFire.Size = new Size(82, 17);
            chkFriendlyFire.TabIndex = 23;
            chkFriendlyFire.Text = "Friendly Fire";
            chkFriendlyFire.UseVisualStyleBackColor = true;
            chkFriendlyFire.Click += new System.EventHandler(chkFriendlyFire_Click);
            // chkTeamBalance
            chkTeamBalance.AutoSize = true;
            chkTeamBalance.Location = new Point(6, 65);
            chkTeamBalance.Name = "chkTeamBalance";
            chkTeamBalance.Size = new Size(98, 17);
            chkTeamBalance.TabIndex = 20;
            chkTeamBalance.Text = "Teamausgleich";
            chkTeamBalance.UseVisualStyleBackColor = true;
            chkTeamBalance.Click += new System.EventHandler(chkTeamBalance_Click);
            // chkPassword
            chkPassword.AutoSize = true;
            chkPassword.Location = new Point(6, 42);
            chkPassword.Name = "chkPassword";
            chkPassword.Size = new Size(69, 17);
            chkPassword.TabIndex = 17;
            chkPassword.Text = "Passwort";
            chkPassword.UseVisualStyleBackColor = true;
            chkPassword.Click += new System.EventHandler(chkPassword_Click);
            // chkRanked
            chkRanked.AutoSize = true;
            chkRanked.Location = new Point(6, 19);
            chkRanked.Name = "chkRanked";
            chkRanked.Size = new Size(80, 17);
            chkRanked.TabIndex = 14;
            chkRanked.Text = "Im Ranking";
            chkRanked.UseVisualStyleBackColor = true;
            chkRanked.Click += new System.EventHandler(chkRanked_Click);
            // groupBoxMapPlayer
            groupBoxMapPlayer.Controls.Add(cboRounds);
            groupBoxMapPlayer.Controls.Add(cboMaxPlayers);
            groupBoxMapPlayer.Controls.Add(chkNotEmpty);
            groupBoxMapPlayer.Controls.Add(chkNotFull);
            groupBoxMapPlayer.Controls.Add(chkRounds);
            groupBoxMapPlayer.Controls.Add(chkMaxPlayers);
            groupBoxMapPlayer.Controls.Add(lstMapsize);
            groupBoxMapPlayer.Controls.Add(chkMapSize);
            groupBoxMapPlayer.Controls.Add(lstMap);
            groupBoxMapPlayer.Controls.Add(chkMap);
            groupBoxMapPlayer.Location = new Point(3, 109);
            groupBoxMapPlayer.Name = "groupBoxMapPlayer";
            groupBoxMapPlayer.Size = new Size(548, 153);
            groupBoxMapPlayer.TabIndex = 2;
            groupBoxMapPlayer.TabStop = false;
            groupBoxMapPlayer.Text = "Karte && Spieler";
            // cboRounds
            cboRounds.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRounds.FormattingEnabled = true;
            cboRounds.Location = new Point(115, 125);
            cboRounds.Name = "cboRounds";
            cboRounds.Size = new Size(51, 21);
            cboRounds.Sorted = true;
            cboRounds.TabIndex = 22;
            // cboMaxPlayers
            cboMaxPlayers.DropDownStyle = ComboBoxStyle.DropDownList;
            cboMaxPlayers.FormattingEnabled = true;
            cboMaxPlayers.Location = new Point(115, 96);
            cboMaxPlayers.Name = "cboMaxPlayers";
            cboMaxPlayers.Size = new Size(51, 21);
            cboMaxPlayers.Sorted = true;
            cboMaxPlayers.TabIndex = 21;
            // chkNotEmpty
            chkNotEmpty.AutoSize = true;
            chkNotEmpty.Location = new Point(193, 98);
            chkNotEmpty.Name = "chkNotEmpty";
            chkNotEmpty.Size = new Size(71, 17);
            chkNotEmpty.TabIndex = 20;
            chkNotEmpty.Text = "Nicht leer";
            chkNotEmpty.UseVisualStyleBackColor = true;
            chkNotEmpty.Click += new System.EventHandler(chkNotEmpty_Click);
            // chkNotFull
            chkNotFull.AutoSize = true;
            chkNotFull.Location = new Point(193, 127);
            chkNotFull.Name = "chkNotFull";
            chkNotFull.Size = new Size(70, 17);
            chkNotFull.TabIndex = 17;
            chkNotFull.Text = "Nicht voll";
            chkNotFull.UseVisualStyleBackColor = true;
            chkNotFull.Click += new System.EventHandler(chkNotFull_Click);
            // chkRounds
            chkRounds.AutoSize = true;
            chkRounds.Location = new Point(6, 127);
            chkRounds.Name = "chkRounds";
            chkRounds.Size = new Size(64, 17);
            chkRounds.TabIndex = 11;
            chkRounds.Text = "Runden";
            chkRounds.UseVisualStyleBackColor = true;
            chkRounds.Click += new System.EventHandler(chkRounds_Click);
            // chkMaxPlayers
            chkMaxPlayers.AutoSize = true;
            chkMaxPlayers.Location = new Point(6, 98);
            chkMaxPlayers.Name = "chkMaxPlayers";
            chkMaxPlayers.Size = new Size(103, 17);
            chkMaxPlayers.TabIndex = 7;
            chkMaxPlayers.Text = "Max. Spielerzahl";
            chkMaxPlayers.UseVisualStyleBackColor = true;
            chkMaxPlayers.Click += new System.EventHandler(chkMaxPlayers_Click);
            // lstMapsize
            lstMapsize.FormattingEnabled = true;
            lstMapsize.Location = new Point(418, 42);
            lstMapsize.Name = "lstMapsize";
            lstMapsize.Size = new Size(120, 49);
            lstMapsize.Sorted = true;
            lstMapsize.TabIndex = 6;
            // chkMapSize
            chkMapSize.AutoSize = true;
            chkMapSize.Location = new Point(418, 19);
            chkMapSize.Name = "chkMapSize";
            chkMapSize.Size = new Size(84, 17);
            chkMapSize.TabIndex = 5;
            chkMapSize.Text = "Kartengröße";
            chkMapSize.UseVisualStyleBackColor = true;
            chkMapSize.Click += new System.EventHandler(chkMapSize_Click);
            // lstMap
            lstMap.FormattingEnabled = true;
            lstMap.HorizontalScrollbar = true;
            lstMap.Location = new Point(6, 40);
            lstMap.Name = "lstMap";
            lstMap.Size = new Size(395, 49);
            lstMap.Sorted = true;
            lstMap.TabIndex = 4;
            // chkMap
            chkMap.AutoSize = true;
            chkMap.Location = new Point(6, 17);
            chkMap.Name = "chkMap";
            chkMap.Size = new Size(47, 17);
            chkMap.TabIndex = 3;
            chkMap.Text = "Map";
            chkMap.UseVisualStyleBackColor = true;
            chkMap.Click += new System.EventHandler(chkMap_Click);
            // contextServerList
            contextServerList.Items.AddRange(new ToolStripItem[] {
                cmnuSLServerJoin,
                toolStripSeparator4,
                cmnuSLListUpdate,
                cmnuSLListPing,
                toolStripSeparator6,
                cmnuSLCancel,
                toolStripSeparator7,
                cmnuSLServerAdd,
                cmnuSLServerDelete,
                toolStripSeparator8,
                cmnuSLServerSearch });
            contextServerList.Name = "contextServerList";
            contextServerList.Size = new Size(163, 182);
            // cmnuSLServerJoin
            cmnuSLServerJoin.Image = global::BFToolBox.Properties.Resources.internetconnection;
            cmnuSLServerJoin.Name = "cmnuSLServerJoin";
            cmnuSLServerJoin.Size = new Size(162, 22);
            cmnuSLServerJoin.Text = "Beitreten";
            cmnuSLServerJoin.Click += new System.EventHandler(cmnuSLServerJoin_Click);
            // toolStripSeparator4
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(159, 6);
            // cmnuSLListUpdate
            cmnuSLListUpdate.Image = global::BFToolBox.Properties.Resources.online;
            cmnuSLListUpdate.Name = "cmnuSLListUpdate";
            cmnuSLListUpdate.ShortcutKeys = Keys.F5;
            cmnuSLListUpdate.Size = new Size(162, 22);
            cmnuSLListUpdate.Text = "Update";
            cmnuSLListUpdate.Click += new System.EventHandler(cmnuSLListUpdate_Click);
            // cmnuSLListPing
            cmnuSLListPing.Image = global::BFToolBox.Properties.Resources.ping;
            cmnuSLListPing.Name = "cmnuSLListPing";
            cmnuSLListPing.ShortcutKeys = Keys.F6;
            cmnuSLListPing.Size = new Size(162, 22);
            cmnuSLListPing.Text = "Ping";
            cmnuSLListPing.Click += new System.EventHandler(cmnuSLListPing_Click);
            // toolStripSeparator6
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(159, 6);
            // cmnuSLCancel
            cmnuSLCancel.Enabled = false;
            cmnuSLCancel.Image = global::BFToolBox.Properties.Resources.error;
            cmnuSLCancel.Name = "cmnuSLCancel";
            cmnuSLCancel.Size = new Size(162, 22);
            cmnuSLCancel.Text = "Abbrechen";
            cmnuSLCancel.Click += new System.EventHandler(cmnuSLCancel_Click);
            // toolStripSeparator7
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(159, 6);
            // cmnuSLServerAdd
            cmnuSLServerAdd.DropDownItems.AddRange(new ToolStripItem[] {
                cmnuSLAddServerManual,
                cmnuSLAddServerOnlineSearch,
                cmnuSLImportHLSW });
            cmnuSLServerAdd.Name = "cmnuSLServerAdd";
            cmnuSLServerAdd.Size = new Size(162, 22);
            cmnuSLServerAdd.Text = "Hinzufügen";
            // cmnuSLAddServerManual
            cmnuSLAddServerManual.Name = "cmnuSLAddServerManual";
            cmnuSLAddServerManual.Size = new Size(149, 22);
            cmnuSLAddServerManual.Text = "Manuell...";
            cmnuSLAddServerManual.Click += new System.EventHandler(cmnuSLAddServerManual_Click);
            // cmnuSLAddServerOnlineSearch
            cmnuSLAddServerOnlineSearch.Name = "cmnuSLAddServerOnlineSearch";
            cmnuSLAddServerOnlineSearch.Size = new Size(149, 22);
            cmnuSLAddServerOnlineSearch.Text = "Online-Suche...";
            cmnuSLAddServerOnlineSearch.Click += new System.EventHandler(cmnuSLAddServerOnlineSearch_Click);
            // cmnuSLImportHLSW
            cmnuSLImportHLSW.Name = "cmnuSLImportHLSW";
            cmnuSLImportHLSW.Size = new Size(149, 22);
            cmnuSLImportHLSW.Text = "HLSW-Liste...";
            cmnuSLImportHLSW.Click += new System.EventHandler(cmnuSLImportHLSW_Click);
            // cmnuSLServerDelete
            cmnuSLServerDelete.Name = "cmnuSLServerDelete";
            cmnuSLServerDelete.ShortcutKeys = Keys.Delete;
            cmnuSLServerDelete.Size = new Size(162, 22);
            cmnuSLServerDelete.Text = "Entfernen";
            cmnuSLServerDelete.Click += new System.EventHandler(cmnuSLServerDelete_Click);
            // toolStripSeparator8
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(159, 6);
            // cmnuSLServerSearch
            cmnuSLServerSearch.Name = "cmnuSLServerSearch";
            cmnuSLServerSearch.ShortcutKeys = Keys.Control | Keys.F;
            cmnuSLServerSearch.Size = new Size(162, 22);
            cmnuSLServerSearch.Text = "Suchen...";
            cmnuSLServerSearch.Click += new System.EventHandler(cmnuSLServerSearch_Click);
            // contextTreeview
            contextTreeview.Items.AddRange(new ToolStripItem[] {
                cmnuTrvListUpdate,
                cmnuTrvListPing,
                toolStripSeparator2,
                cmnuTrvServerAdd,
                cmnuTrvWriteProtected });
            contextTreeview.Name = "contextMenuStrip1";
            contextTreeview.Size = new Size(157, 98);
            // cmnuTrvListUpdate
            cmnuTrvListUpdate.Image = global::BFToolBox.Properties.Resources.online;
            cmnuTrvListUpdate.Name = "cmnuTrvListUpdate";
            cmnuTrvListUpdate.ShortcutKeys = Keys.F5;
            cmnuTrvListUpdate.Size = new Size(156, 22);
            cmnuTrvListUpdate.Text = "Update";
            cmnuTrvListUpdate.Click += new System.EventHandler(cmnuTrvListUpdate_Click);
            // cmnuTrvListPing
            cmnuTrvListPing.Image = global::BFToolBox.Properties.Resources.ping;
            cmnuTrvListPing.Name = "cmnuTrvListPing";
            cmnuTrvListPing.ShortcutKeys = Keys.F6;
            cmnuTrvListPing.Size = new Size(156, 22);
            cmnuTrvListPing.Text = "Ping";
            cmnuTrvListPing.Click += new System.EventHandler(cmnuTrvListPing_Click);
            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(153, 6);
            // cmnuTrvServerAdd
            cmnuTrvServerAdd.DropDownItems.AddRange(new ToolStripItem[] {
                cmnuAddServerManuell,
                cmnuAddServerOnlineSearch,
                cmnuTrvImportHLSW });
            cmnuTrvServerAdd.Name = "cmnuTrvServerAdd";
            cmnuTrvServerAdd.Size = new Size(156, 22);
            cmnuTrvServerAdd.Text = "Hinzufügen";
            // cmnuAddServerManuell
            cmnuAddServerManuell.Name = "cmnuAddServerManuell";
            cmnuAddServerManuell.Size = new Size(149, 22);
            cmnuAddServerManuell.Text = "Manuell...";
            cmnuAddServerManuell.Click += new System.EventHandler(cmnuAddServerManuell_Click);
            // cmnuAddServerOnlineSearch
            cmnuAddServerOnlineSearch.Name = "cmnuAddServerOnlineSearch";
            cmnuAddServerOnlineSearch.Size = new Size(149, 22);
            cmnuAddServerOnlineSearch.Text = "Online-Suche...";
            cmnuAddServerOnlineSearch.Click += new System.EventHandler(cmnuAddServerOnlineSearch_Click);
            // cmnuTrvImportHLSW
            cmnuTrvImportHLSW.Name = "cmnuTrvImportHLSW";
            cmnuTrvImportHLSW.Size = new Size(149, 22);
            cmnuTrvImportHLSW.Text = "HLSW-Liste...";
            cmnuTrvImportHLSW.Click += new System.EventHandler(cmnuTrvImportHLSW_Click);
            // cmnuTrvWriteProtected
            cmnuTrvWriteProtected.Name = "cmnuTrvWriteProtected";
            cmnuTrvWriteProtected.Size = new Size(156, 22);
            cmnuTrvWriteProtected.Text = "Schreibgeschützt";
            cmnuTrvWriteProtected.Click += new System.EventHandler(cmnuTrvWriteProtected_Click);
            // tableLayoutPanel2
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(listBox1, 0, 1);
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new Size(200, 100);
            tableLayoutPanel2.TabIndex = 0;
            // listBox1
            listBox1.Dock = DockStyle.Fill;
            listBox1.FormattingEnabled = true;
            listBox1.Location = new Point(0, 20);
            listBox1.Margin = new Padding(0);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(200, 69);
            listBox1.TabIndex = 8;
            // label2
            label2.BackColor = SystemColors.Control;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(3, 0);
            label2.Name = "label2";
            label2.Size = new Size(226, 20);
            label2.TabIndex = 9;
            label2.Text = "lblTeam1";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // openFileDialog1
            openFileDialog1.FileName = "openFileDialog1";
            // buddyTimer
            buddyTimer.Enabled = true;
            buddyTimer.Interval = 180000;
            buddyTimer.Tick += new System.EventHandler(buddyTimer_Tick);
            // hiddenCancelButton
            hiddenCancelButton.DialogResult = DialogResult.Cancel;
            hiddenCancelButton.Location = new Point(533, 27);
            hiddenCancelButton.Name = "hiddenCancelButton";
            hiddenCancelButton.Size = new Size(131, 19);
            hiddenCancelButton.TabIndex = 4;
            hiddenCancelButton.TabStop = false;
            hiddenCancelButton.Text = "hiddenCancelButton";
            hiddenCancelButton.UseVisualStyleBackColor = true;
            hiddenCancelButton.Click += new System.EventHandler(hiddenCancelButton_Click);
            // contextBuddyList
            contextBuddyList.Items.AddRange(new ToolStripItem[] {
                cmnuAddBuddy,
                cmnuDeleteBuddy,
                toolStripMenuItem10,
                cmnuBuddyJoinServer,
                toolStripMenuItem11,
                cmnuRefreshBuddyList });
            contextBuddyList.Name = "contextBuddyList";
            contextBuddyList.Size = new Size(185, 126);
            // cmnuAddBuddy
            cmnuAddBuddy.DropDownItems.AddRange(new ToolStripItem[] {
                cmnuAddBuddyManual,
                cmnuAddBuddyOnlineSearch });
            cmnuAddBuddy.Image = global::BFToolBox.Properties.Resources.user;
            cmnuAddBuddy.Name = "cmnuAddBuddy";
            cmnuAddBuddy.Size = new Size(184, 22);
            cmnuAddBuddy.Text = "Buddy hinzufügen...";
            // cmnuAddBuddyManual
            cmnuAddBuddyManual.Name = "cmnuAddBuddyManual";
            cmnuAddBuddyManual.Size = new Size(149, 22);
            cmnuAddBuddyManual.Text = "Manuell...";
            cmnuAddBuddyManual.Click += new System.EventHandler(cmnuAddBuddyManual_Click);
            // cmnuAddBuddyOnlineSearch
            cmnuAddBuddyOnlineSearch.Name = "cmnuAddBuddyOnlineSearch";
            cmnuAddBuddyOnlineSearch.Size = new Size(149, 22);
            cmnuAddBuddyOnlineSearch.Text = "Online-Suche...";
            cmnuAddBuddyOnlineSearch.Click += new System.EventHandler(cmnuAddBuddyOnlineSearch_Click);
            // cmnuDeleteBuddy
            cmnuDeleteBuddy.Enabled = false;
            cmnuDeleteBuddy.Image = global::BFToolBox.Properties.Resources.delete;
            cmnuDeleteBuddy.Name = "cmnuDeleteBuddy";
            cmnuDeleteBuddy.Size = new Size(184, 22);
            cmnuDeleteBuddy.Text = "Buddy entfernen";
            cmnuDeleteBuddy.Click += new System.EventHandler(cmnuDeleteBuddy_Click);
            // toolStripMenuItem10
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(181, 6);
            // cmnuBuddyJoinServer
            cmnuBuddyJoinServer.Enabled = false;
            cmnuBuddyJoinServer.Image = global::BFToolBox.Properties.Resources.internetconnection;
            cmnuBuddyJoinServer.Name = "cmnuBuddyJoinServer";
            cmnuBuddyJoinServer.Size = new Size(184, 22);
            cmnuBuddyJoinServer.Text = "Server beitreten";
            cmnuBuddyJoinServer.Click += new System.EventHandler(cmnuBuddyJoinServer_Click);
            // toolStripMenuItem11
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new Size(181, 6);
            // cmnuRefreshBuddyList
            cmnuRefreshBuddyList.Image = global::BFToolBox.Properties.Resources.refresh;
            cmnuRefreshBuddyList.Name = "cmnuRefreshBuddyList";
            cmnuRefreshBuddyList.Size = new Size(184, 22);
            cmnuRefreshBuddyList.Text = "Liste jetzt aktualisieren";
            cmnuRefreshBuddyList.Click += new System.EventHandler(cmnuRefreshBuddyList_Click);
            // contextPlayerTeam1
            contextPlayerTeam1.Items.AddRange(new ToolStripItem[] {
                cmnuPlayerTeam1Add2Buddy });
            contextPlayerTeam1.Name = "contextPlayerTeam1";
            contextPlayerTeam1.Size = new Size(206, 26);
            // cmnuPlayerTeam1Add2Buddy
            cmnuPlayerTeam1Add2Buddy.Image = global::BFToolBox.Properties.Resources.user;
            cmnuPlayerTeam1Add2Buddy.Name = "cmnuPlayerTeam1Add2Buddy";
            cmnuPlayerTeam1Add2Buddy.Size = new Size(205, 22);
            cmnuPlayerTeam1Add2Buddy.Text = "Zur Buddy-Liste hinzufügen";
            cmnuPlayerTeam1Add2Buddy.Click += new System.EventHandler(cmnuPlayerTeam1Add2Buddy_Click);
            // contextPlayerTeam2
            contextPlayerTeam2.Items.AddRange(new ToolStripItem[] {
                cmnuPlayerTeam2Add2Buddy });
            contextPlayerTeam2.Name = "contextPlayer";
            contextPlayerTeam2.Size = new Size(206, 26);
            // cmnuPlayerTeam2Add2Buddy
            cmnuPlayerTeam2Add2Buddy.Image = global::BFToolBox.Properties.Resources.user;
            cmnuPlayerTeam2Add2Buddy.Name = "cmnuPlayerTeam2Add2Buddy";
            cmnuPlayerTeam2Add2Buddy.Size = new Size(205, 22);
            cmnuPlayerTeam2Add2Buddy.Text = "Zur Buddy-Liste hinzufügen";
            cmnuPlayerTeam2Add2Buddy.Click += new System.EventHandler(cmnuPlayerTeam2Add2Buddy_Click);
            // contextServerListColumns
            contextServerListColumns.Name = "contextServerListColumns";
            contextServerListColumns.Size = new Size(61, 4);
            // frmMain
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(865, 579);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Controls.Add(splitContainer2);
            Controls.Add(menuStrip1);
            Controls.Add(hiddenCancelButton);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "BFToolBox 2.0";
            Load += new System.EventHandler(frmMain_Load);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)grdServerList).EndInit();
            tabControl1.ResumeLayout(false);
            tabServer.ResumeLayout(false);
            ((ISupportInitialize)PicServerPicture).EndInit();
            ((ISupportInitialize)grdServerDetail).EndInit();
            tabPlayer.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.ResumeLayout(false);
            ((ISupportInitialize)grdTeam1).EndInit();
            ((ISupportInitialize)grdTeam2).EndInit();
            tabBuddyTracker.ResumeLayout(false);
            ((ISupportInitialize)grdBuddyList).EndInit();
            tabFilter.ResumeLayout(false);
            tabFilter.PerformLayout();
            panelFilter.ResumeLayout(false);
            groupBoxGame.ResumeLayout(false);
            groupBoxGame.PerformLayout();
            groupBoxServeroptions.ResumeLayout(false);
            groupBoxServeroptions.PerformLayout();
            groupBoxMapPlayer.ResumeLayout(false);
            groupBoxMapPlayer.PerformLayout();
            contextServerList.ResumeLayout(false);
            contextTreeview.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            contextBuddyList.ResumeLayout(false);
            contextPlayerTeam1.ResumeLayout(false);
            contextPlayerTeam2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
