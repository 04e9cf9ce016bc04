/*
 * Declares, as fields of a Windows Forms form, the controls of the program's main window: the
 * menu, tool strip and status strip, the context menus for the game tree, server list, buddy list
 * and team rosters, the grids for servers, server details, teams and buddies, and the check boxes
 * and lists of the filter tab. Three public fields hold state that any code with a reference to
 * the form can read or change. The Dispose override releases the components container before
 * handing over to the base form's own cleanup.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BFToolBox
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Container for components owned by the form. Dispose below only touches it when it is not
		/// null, so leaving it unassigned is tolerated.
		/// </summary>
		private IContainer components;
		private StatusStrip statusStrip1;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem mnuFile;
		private ToolStripMenuItem mnuClose;
		private ToolStripMenuItem mnuServer;
		private ToolStripMenuItem mnuExtras;
		private ToolStripMenuItem mnuInformations;
		private ToolStrip toolStrip1;
		private ToolStripMenuItem mnuServerJoin;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem mnuListLoad;
		/// <summary>
		/// Internal rather than private, so other types in the same assembly can reach this item
		/// and the ones marked the same way below, while the private ones stay visible only within
		/// the form.
		/// </summary>
		internal ToolStripMenuItem mnuListRefresh;
		internal ToolStripMenuItem mnuListPing;
		internal ToolStripSeparator ToolStripMenuItem3;
		internal ToolStripMenuItem mnuServerAdd;
		internal ToolStripMenuItem mnuAddServerOnlineSearch;
		internal ToolStripMenuItem mnuAddServerManual;
		internal ToolStripMenuItem mnuServerDelete;
		private ToolStripMenuItem mnuProgramOptions;
		private ToolStripMenuItem mnuInfo;
		private SplitContainer splitContainer2;
		private TreeView trvGames;
		private TabControl tabControl1;
		private TabPage tabServer;
		private DataGridView grdServerDetail;
		private PictureBox PicServerPicture;
		private SplitContainer splitContainer1;
		private TabPage tabPlayer;
		private TabPage tabBuddyTracker;
		private ToolStripProgressBar ProgressBar1;
		private ToolStripStatusLabel lblStatus;
		private ToolStripButton bmnuHideNAServer;
		private ContextMenuStrip contextTreeview;
		private ToolStripMenuItem mnuHelp;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem mnuUpdate;
		private ToolStripButton bmnuCancel;
		private ToolStripButton bmnuListPing;
		private ToolStripMenuItem mnuCancel;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem mnuTools;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem mnuRegister;
		private ToolStripMenuItem movieDisablerToolStripMenuItem;
		private ToolStripMenuItem cmnuTrvListUpdate;
		internal ToolStripMenuItem cmnuTrvListPing;
		internal ToolStripMenuItem cmnuTrvServerAdd;
		internal ToolStripMenuItem cmnuAddServerOnlineSearch;
		internal ToolStripMenuItem cmnuAddServerManuell;
		internal ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem cmnuTrvWriteProtected;
		private TableLayoutPanel tableLayoutPanel2;
		private ListBox listBox1;
		private Label label2;
		private DataGridView grdTeam2;
		private DataGridView grdTeam1;
		private SplitContainer splitContainer3;
		private TabPage tabFilter;
		private GroupBox groupBoxGame;
		private CheckBox chkVersion;
		private CheckedListBox lstVersion;
		private CheckedListBox lstCountry;
		private CheckBox chkCountry;
		private CheckedListBox lstGameType;
		private CheckBox chkGameType;
		private CheckedListBox lstMod;
		private CheckBox chkMod;
		private GroupBox groupBoxMapPlayer;
		private CheckedListBox lstMap;
		private CheckBox chkMap;
		private CheckedListBox lstMapsize;
		private CheckBox chkMapSize;
		private CheckBox chkRounds;
		private CheckBox chkMaxPlayers;
		private GroupBox groupBoxServeroptions;
		private CheckBox chkRanked;
		private CheckBox chkGlobalunlocks;
		private CheckBox chkBattlerecorder;
		private CheckBox chkVOIP;
		private CheckBox chkPunkbuster;
		private CheckBox chkFriendlyFire;
		private CheckBox chkTeamBalance;
		private CheckBox chkPassword;
		private CheckBox chkBots;
		private ToolStripMenuItem mnuImportHLSW;
		private OpenFileDialog openFileDialog1;
		private CheckBox chkNotEmpty;
		private CheckBox chkNotFull;
		private Panel panelFilter;
		private ToolStripMenuItem cmnuTrvImportHLSW;
		private DataGridView grdBuddyList;
		private ToolStripMenuItem mnuServerSearch;
		private ToolStripSeparator toolStripMenuItem1;
		/// <summary>
		/// Grid listing the servers, paired with the contextServerList menu declared further down.
		/// </summary>
		private DataGridView grdServerList;
		/// <summary>
		/// With only System.Windows.Forms imported, this is the Windows Forms timer, whose Tick
		/// events are raised on the UI thread, so handlers can touch the controls directly.
		/// </summary>
		private Timer buddyTimer;
		private Button hiddenCancelButton;
		private ContextMenuStrip contextBuddyList;
		private ToolStripMenuItem cmnuDeleteBuddy;
		private ToolStripMenuItem cmnuBuddyJoinServer;
		private ContextMenuStrip contextPlayerTeam1;
		private ToolStripMenuItem cmnuPlayerTeam1Add2Buddy;
		private ContextMenuStrip contextPlayerTeam2;
		private ToolStripMenuItem cmnuPlayerTeam2Add2Buddy;
		private ToolStripSeparator toolStripMenuItem10;
		private ToolStripSeparator toolStripMenuItem11;
		private ToolStripMenuItem cmnuRefreshBuddyList;
		private ToolStripMenuItem mnuBuddies;
		private ToolStripMenuItem mnuDeleteBuddy;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem mnuBuddyJoinServer;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem mnuRefreshBuddyList;
		private ComboBox cboMaxPlayers;
		private ComboBox cboRounds;
		private ContextMenuStrip contextServerList;
		private ToolStripMenuItem cmnuSLServerJoin;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem cmnuSLListUpdate;
		internal ToolStripMenuItem cmnuSLListPing;
		internal ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem cmnuSLCancel;
		private ToolStripSeparator toolStripSeparator7;
		internal ToolStripMenuItem cmnuSLServerAdd;
		internal ToolStripMenuItem cmnuSLAddServerOnlineSearch;
		internal ToolStripMenuItem cmnuSLAddServerManual;
		private ToolStripMenuItem cmnuSLImportHLSW;
		internal ToolStripMenuItem cmnuSLServerDelete;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripMenuItem cmnuSLServerSearch;
		private ContextMenuStrip contextServerListColumns;
		private Label lblFilterInformation;
		private ToolStripMenuItem mnuAddBuddy;
		private ToolStripMenuItem mnuAddBuddyOnlineSearch;
		private ToolStripMenuItem mnuAddBuddyManual;
		private ToolStripMenuItem cmnuAddBuddy;
		private ToolStripMenuItem cmnuAddBuddyManual;
		private ToolStripMenuItem cmnuAddBuddyOnlineSearch;
		private CheckBox chkNovehicles;
		private ToolStripButton bmnuListUpdate;
		private ToolStripMenuItem mnuListUpdate;

		/// <summary>
		/// Public bool field, false until some code sets it; nothing in this declaration reads or
		/// writes it.
		/// </summary>
		public bool m_ReallyClose;
		/// <summary>
		/// Null until assigned. Dispose below releases only the components container, not this
		/// icon.
		/// </summary>
		public NotifyIcon m_NotifyIcon;
		/// <summary>
		/// Public bool field that starts as false; like m_ReallyClose, it is left for other code to
		/// set and check.
		/// </summary>
		public bool formClosed;

		/// <summary>
		/// Standard dispose pattern. disposing is true when called through Dispose() and false when
		/// called from a finalizer, and managed objects may only be released in the first case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Both conditions are needed: managed members must not be touched during finalization,
			// and the container may never have been created.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs whatever disposing is, so the base Form always gets to release its window
			// handle and its child controls. It comes last, so the components are released before
			// the form itself.
			base.Dispose(disposing);
		}
	}
}
