/*
 * Lets the user pick Battlefield 2 or 2142, lists that game's mods with name, version,
 * description, homepage and logo, and starts the game executable with the chosen mod. Load reads
 * the program options from config.xml, picks the first configured game of each type, creates a
 * Direct3D device used only to convert logo images, applies captions, then selects the first game
 * entry. That selection fills the mod list and, through it, the details panel. Starting a mod
 * fills the game's startup template with profile data and appends the mod path. The mod list
 * object is shared state, rebuilt on every game switch and queried by the displayed name on
 * selection and launch.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Management;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace BFToolBox
{
	/// <summary>
	/// Zusammenfassung für frmModLauncher.
	/// </summary>
	public class frmModLauncher : System.Windows.Forms.Form
	{
		/// <summary>
		/// First configured game of each type, found once in Load and read by the game switch and
		/// by Start Mod.
		/// </summary>
		public Game				bf2;
		public Game				bf2142;
		public PresentParameters presentParams;
		/// <summary>
		/// The device exists so TextureLoader in Pic2Bitmap can decode mod logos; it is released in
		/// Dispose.
		/// </summary>
		public Device			device;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Button cmdStartMod;
		private System.Windows.Forms.Label lblModVersion;
		private System.Windows.Forms.Label lblModName;
		private System.Windows.Forms.ListBox lstMods;
		private System.Windows.Forms.ComboBox cboGameType;
		private System.Windows.Forms.Label lblGame;
		private System.Windows.Forms.Label lblAvailibleMods;
		private System.Windows.Forms.Label lblModVersionInfo;
		private System.Windows.Forms.Label lblModNameInfo;
		private System.Windows.Forms.Label lblModDescription;
		private System.Windows.Forms.TextBox txtModDescriptionInfo;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.GroupBox groupBoxModInfos;
		private System.Windows.Forms.Label lblModHomepage;
		private System.Windows.Forms.LinkLabel lblModHomePageInfo;
		private System.Windows.Forms.PictureBox pictureModLogo;
		private System.Windows.Forms.Label lblModLogo;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Replaced in Load by the options read from configFile, which sits in the program's
		/// startup folder.
		/// </summary>
		public ProgramOptions	 currProgramOptions		 = new ProgramOptions();
		public	string			configFile				= Application.StartupPath + @"\config.xml";
		public	Language		currLanguage			= new Language();
		/// <summary>
		/// Rebuilt for the selected game on each game switch; its entries are looked up by the text
		/// shown in lstMods.
		/// </summary>
		public	GameModList		currGameModList			= new GameModList();

		public frmModLauncher()
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung.
			//
			InitializeComponent();
			// The homepage link is wired here rather than in the designer code; its handler reads
			// the full address from the label's Tag.
			lblModHomePageInfo.Click += new EventHandler(lblModHomePageInfo_Click);
		}

		private void frmModLauncher_Load(object sender, System.EventArgs e)
		{
			currProgramOptions = currProgramOptions.Deserialization(configFile); 

			// Either field stays null when the config holds no game of that type; the game switch
			// then lists no mods and warns of the missing folder, and Start Mod does nothing.
			bf2		= getGame(Game.Gametype.bf2);
			bf2142	= getGame(Game.Gametype.bf2142);

			presentParams					= new PresentParameters();
			presentParams.Windowed			= true;
			presentParams.SwapEffect		= SwapEffect.Discard;
			presentParams.EnableAutoDepthStencil = true;
			presentParams.AutoDepthStencilFormat = DepthFormat.D16;

			device = new Device(0, DeviceType.Hardware, this, CreateFlags.SoftwareVertexProcessing, presentParams);

			device.RenderState.ZBufferEnable = true;
            device.RenderState.CullMode = Cull.None;
            device.RenderState.Lighting = true;

			//Language
			//*****************************************************
			setLanguage();
			// Must come last: the index change runs cboGameType_SelectedIndexChanged, which reads
			// bf2 and bf2142 and, by selecting the first mod, loads its logo through device.
			cboGameType.SelectedIndex = 0;
		}

		/// <summary>
		/// Returns the first game in the config list with the given type, or null when none
		/// matches.
		/// </summary>
		private Game getGame(Game.Gametype currGameType)
		{
			foreach(Game currGame in currProgramOptions.GameList) 
			{
				if(currGame.GameType == currGameType) 
				{
					return currGame;
				}
			}

			return null;
		}

		private void lstMods_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every field and the old logo are cleared first, so an empty selection or a mod
			// without a logo shows nothing of the previous mod.
			lblModNameInfo.Text			= "";
			lblModVersionInfo.Text		= "";
			txtModDescriptionInfo.Text	= "";
			lblModHomePageInfo.Text		= "";

			// The old image is disposed before the reference is dropped so its GDI+ resources are
			// freed at once.
			if(pictureModLogo.Image != null) pictureModLogo.Image.Dispose();
			pictureModLogo.Image		= null;
			pictureModLogo.SizeMode		= PictureBoxSizeMode.Normal;

			if(lstMods.SelectedItem != null) 
			{
				GameMod currMod = currGameModList.getModByName(lstMods.Text);
					
				lblModNameInfo.Text			= currMod.ModRealName;
				lblModVersionInfo.Text		= currMod.ModVersion;
				txtModDescriptionInfo.Text	= currMod.ModDescription;

				string homepage = currMod.ModURL;

				// The Tag keeps the full address for the click handler, while the label may show a
				// shortened one.
				lblModHomePageInfo.Tag		= homepage;

				// Addresses over 50 characters show their first 48 plus an ellipsis, so a
				// 60-character address appears as 51 characters.
				if(homepage.Length > 50) 
				{
					homepage = homepage.Substring(0,48) + "...";
				}
				lblModHomePageInfo.Text = homepage;

				string currModlogoPath =  currMod.ModPath + @"\" + currMod.ModLogo;

				// A missing logo gets a second try with .png in place of .jpg, so logo.jpg becomes
				// logo.png; every .jpg in the path is replaced.
				if(File.Exists(currModlogoPath) == false) 
				{
					currModlogoPath = currModlogoPath.Replace(".jpg", ".png");
				}

				// Pic2Bitmap returns null when decoding fails, which leaves the box empty.
				if(File.Exists(currModlogoPath)) 
				{
					try 
					{
						pictureModLogo.Image = Pic2Bitmap(currModlogoPath);
						pictureModLogo.SizeMode = PictureBoxSizeMode.StretchImage;

					}
					catch(Exception) 
					{
						pictureModLogo.Image = null;
					}
				}
			}
		}

		/// <summary>
		/// Loads any image format D3DX reads as a texture and re-encodes it as JPEG so GDI+
		/// can open it; returns null on any failure.
		/// </summary>
		private Bitmap Pic2Bitmap(string modLogo)
		{
			try 
			{
                Texture texture = TextureLoader.FromFile(device, modLogo);
                GraphicsStream stream = TextureLoader.SaveToStream(ImageFileFormat.Jpg, texture);
                texture.Dispose();
                // A bitmap read from a stream needs that stream while it lives, so a copy is
                // returned and the stream is released.
                Bitmap streamBitmap = new Bitmap(stream);
                Bitmap bitmap = new Bitmap(streamBitmap);
                streamBitmap.Dispose();
                stream.Dispose();
	
				return bitmap;
			}
			catch(Exception) 
			{
			}
			return null;
		}


		private void cboGameType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string msgModPathNotFound = getCaption(currLanguage, currLanguage.FrmModLauncherCaptionList ,"msgModPathNotFound");
			string msgModPathNotFoundCaption = getCaption(currLanguage, currLanguage.FrmModLauncherCaptionList ,"msgModPathNotFoundCaption");

			// Clearing first means an unknown or unconfigured game yields an empty mod list rather
			// than the previous game's mods.
			currGameModList.ModList.Clear();

			switch(cboGameType.Text) 
			{
				case "Battlefield 2":
					currGameModList.GamePath = bf2 == null ? "" : bf2.GameStartupPath;
					currGameModList.MainModName = "bf2";

					break;
				case "Battlefield 2142":
					currGameModList.GamePath = bf2142 == null ? "" : bf2142.GameStartupPath;
					currGameModList.MainModName = "bf2142";

					break;
			}

			currGameModList.refreshModList(currLanguage.LanguageDev);

			lstMods.Items.Clear();

			foreach(GameMod currMod in currGameModList.ModList) 
			{
				lstMods.Items.Add(currMod.ModRealName);
			}

			// lstMods is sorted, so index 0 is the alphabetically first mod; selecting it fills
			// the details panel through lstMods_SelectedIndexChanged.
			if(lstMods.Items.Count > 0) 
			{
				lstMods.SelectedIndex = 0;
			}

			if(Directory.Exists(currGameModList.GamePath) == false) 
			{
				MessageBox.Show(cboGameType.Text + " " + msgModPathNotFound, msgModPathNotFoundCaption , MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Sets the form title, then walks the controls in tab order through GetNextControl,
		/// replacing the text of each control whose name has an entry in the launcher's caption
		/// list.
		/// </summary>
		private void setLanguage() 
		{
			CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmModLauncherCaptionList,this.Name);
		
			if(currCaption != null) 
			{
				this.Text = currCaption.ControlCaption;
			}

			Control currControl = this;

			// GetNextControl returns null after the last control; reading its Name then throws,
			// and the catch ends the walk by clearing currControl.
			while(currControl != null) 
			{
				try 
				{
					currCaption = currLanguage.getControlCaption(currLanguage.FrmModLauncherCaptionList,this.GetNextControl(currControl, true).Name);
	
					if(currCaption != null) 
					{
						this.GetNextControl(currControl, true).Text = getCaption(currLanguage, currLanguage.FrmModLauncherCaptionList, this.GetNextControl(currControl, true).Name);
					}
					currControl = this.GetNextControl(currControl,true);
				}
				catch(Exception) 
				{
						currControl = null;
				}
			}
		}
		
		/// <summary>
		/// Returns the caption for a control name with each literal backslash-n turned into a line
		/// break, or an empty string when the list has no entry.
		/// </summary>
		private string getCaption(Language currLanguage,  ArrayList CaptionList, string ControlName) 
		{
			CaptionItem currCaption = currLanguage.getControlCaption(CaptionList, ControlName);

			if(currCaption != null) 
			{
				string ControlCaption = currCaption.ControlCaption;
				ControlCaption = ControlCaption.Replace(@"\n", Environment.NewLine);
				return ControlCaption;
			}
			return "";
		}

		private void lblModHomePageInfo_Click(object sender, EventArgs e)
		{
			Uri homepage;

			// Only http and https addresses reach Process.Start, which hands them to the system's
			// default handler.
			if(tryGetWebUri(lblModHomePageInfo.Tag.ToString(), out homepage)) 
			{
				Process.Start(homepage.AbsoluteUri);
			}
		}

		private static bool tryGetWebUri(string address, out Uri uri)
		{
			address = address.Trim();

			if(Uri.TryCreate(address, UriKind.Absolute, out uri) == false) 
			{
				Uri.TryCreate("http://" + address, UriKind.Absolute, out uri);
			}

			return uri != null && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Builds the command line from the game's startup template and starts the game executable
		/// from its own folder.
		/// </summary>
		private void cmdStartMod_Click(object sender, System.EventArgs e)
		{
			Game currGame = null;

			switch(cboGameType.Text) 
			{
				case "Battlefield 2":
					currGame = bf2;
					break;
				case "Battlefield 2142":
					currGame = bf2142;
					break;
			}

			// Nothing happens without a configured game, a selected mod and an existing game
			// folder.
			if(currGame != null && lstMods.SelectedItem != null && Directory.Exists(currGame.GameStartupPath)) 
			{
				DirectoryInfo gameStartupPath = new DirectoryInfo(currGame.GameStartupPath);
				FileInfo gameFile = new FileInfo(gameStartupPath.FullName + "\\" + currGame.GameExe);

				string gameStartupTemplate = currGame.GameStartupTemplate;

				string PlayerName		= "";
				string PlayerPass		= "";
				string SoldierName		= "";

				bool check = false;

				string ServerPassword	="";
				string PlayerProfileName = currGame.GamePlayerName;

				// Server address and port placeholders are emptied, since this launch names no
				// server.
				gameStartupTemplate = gameStartupTemplate.Replace("{SERVERIP}","");
				gameStartupTemplate = gameStartupTemplate.Replace("{SERVERPORT}","");

				GamePlayerProfile currPlayerProfile = new GamePlayerProfile();

				// Battlefield 2 takes name and password from the matching profile; Battlefield
				// 2142 takes the soldier name from the profile and the account name and password
				// from the game settings; either way a non-empty name and password are required.
				switch(currGame.GameType) 
				{
					case Game.Gametype.bf2:
						if(PlayerProfileName == "") PlayerProfileName = currGame.GamePlayerName;
						currPlayerProfile		=	getProfileByName(currGame, PlayerProfileName);
						if(currPlayerProfile != null) 
						{
							PlayerName = currPlayerProfile.Name;
							PlayerPass = currPlayerProfile.Password;
							if(PlayerName != "" && PlayerPass != "" && PlayerName != null && PlayerPass != null) 
							{
								check = true;
							}
						}

						break;
					case Game.Gametype.bf2142:
						if(PlayerProfileName == "") PlayerProfileName = currGame.GameSoldierName;
						currPlayerProfile		=	getProfileByName(currGame, PlayerProfileName);
						if(currPlayerProfile != null) 
						{
							PlayerName = currGame.GamePlayerName;
							SoldierName  = currPlayerProfile.Name;
							PlayerPass = currGame.GamePlayerPassword;
							if(SoldierName != "" && PlayerPass != "" && SoldierName != null && PlayerPass != null) 
							{
								check = true;
							}
						}


						break;
				}

				if(ServerPassword == null) 
				{
					check = false;
				}

				if(check == true) 
				{
					gameStartupTemplate = gameStartupTemplate.Replace("{PLAYERNAME}", PlayerName);
					gameStartupTemplate = gameStartupTemplate.Replace("{PLAYERPASSWORD}", PlayerPass);
					gameStartupTemplate = gameStartupTemplate.Replace("{SOLDIERNAME}",SoldierName);
					gameStartupTemplate = gameStartupTemplate.Replace("{SERVERPASSWORD}", ServerPassword);

					// The game's own startup options and the mod path follow the filled template;
					// a mod named xyz adds +modPath mods/xyz.
					gameStartupTemplate +=	" " + currGame.GameStartupOptions;

					GameMod currMod		=	currGameModList.getModByName(lstMods.Text);
					
					
					gameStartupTemplate += " +modPath mods/" + currMod.ModName;

					// The game folder becomes this process's current directory before the start,
					// and it stays set afterwards.
					Directory.SetCurrentDirectory(gameStartupPath.FullName);
						
					if(check == true) 
					{
						Process.Start(gameFile.FullName, gameStartupTemplate);
					}
				}
				else if(ServerPassword != null) 
				{
					// These captions come from the main form's caption list, not the launcher's.
					string msgCheckPlayerOptions = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgCheckPlayerOptions");
					string msgCheckPlayerOptionsCaption = getCaption(currLanguage, currLanguage.FrmMainCaptionList, "msgCheckPlayerOptionsCaption");

					MessageBox.Show(msgCheckPlayerOptions, msgCheckPlayerOptionsCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
	
		/// <summary>
		/// Compares profile names exactly, case included, and returns the first match or null.
		/// </summary>
		private GamePlayerProfile getProfileByName(Game currGame, string Name) 
		{
			foreach(GamePlayerProfile currPlayerProfile in currGame.GamePlayerProfileList) 
			{
				if(currPlayerProfile.Name == Name) 
				{
					return currPlayerProfile;
				}
			}
			return null;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The Direct3D device is released together with the designer components before
			// base.Dispose releases the form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(device != null)
				{
					device.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxModInfos = new System.Windows.Forms.GroupBox();
			this.lblModLogo = new System.Windows.Forms.Label();
			this.pictureModLogo = new System.Windows.Forms.PictureBox();
			this.lblModHomepage = new System.Windows.Forms.Label();
			this.lblModHomePageInfo = new System.Windows.Forms.LinkLabel();
			this.lblModName = new System.Windows.Forms.Label();
			this.txtModDescriptionInfo = new System.Windows.Forms.TextBox();
			this.lblModVersion = new System.Windows.Forms.Label();
			this.lblModDescription = new System.Windows.Forms.Label();
			this.lblModVersionInfo = new System.Windows.Forms.Label();
			this.lblModNameInfo = new System.Windows.Forms.Label();
			this.cmdStartMod = new System.Windows.Forms.Button();
			this.lstMods = new System.Windows.Forms.ListBox();
			this.cboGameType = new System.Windows.Forms.ComboBox();
			this.lblGame = new System.Windows.Forms.Label();
			this.lblAvailibleMods = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxModInfos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureModLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(-4, -22);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(387, 486);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxModInfos);
			this.tabPage1.Controls.Add(this.cmdStartMod);
			this.tabPage1.Controls.Add(this.lstMods);
			this.tabPage1.Controls.Add(this.cboGameType);
			this.tabPage1.Controls.Add(this.lblGame);
			this.tabPage1.Controls.Add(this.lblAvailibleMods);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(379, 460);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBoxModInfos
			// 
			this.groupBoxModInfos.Controls.Add(this.lblModLogo);
			this.groupBoxModInfos.Controls.Add(this.pictureModLogo);
			this.groupBoxModInfos.Controls.Add(this.lblModHomepage);
			this.groupBoxModInfos.Controls.Add(this.lblModHomePageInfo);
			this.groupBoxModInfos.Controls.Add(this.lblModName);
			this.groupBoxModInfos.Controls.Add(this.txtModDescriptionInfo);
			this.groupBoxModInfos.Controls.Add(this.lblModVersion);
			this.groupBoxModInfos.Controls.Add(this.lblModDescription);
			this.groupBoxModInfos.Controls.Add(this.lblModVersionInfo);
			this.groupBoxModInfos.Controls.Add(this.lblModNameInfo);
			this.groupBoxModInfos.Location = new System.Drawing.Point(12, 137);
			this.groupBoxModInfos.Name = "groupBoxModInfos";
			this.groupBoxModInfos.Size = new System.Drawing.Size(352, 281);
			this.groupBoxModInfos.TabIndex = 29;
			this.groupBoxModInfos.TabStop = false;
			this.groupBoxModInfos.Text = "Mod-Informationen";
			// 
			// lblModLogo
			// 
			this.lblModLogo.AutoSize = true;
			this.lblModLogo.Location = new System.Drawing.Point(9, 152);
			this.lblModLogo.Name = "lblModLogo";
			this.lblModLogo.Size = new System.Drawing.Size(27, 13);
			this.lblModLogo.TabIndex = 32;
			this.lblModLogo.Text = "Bild:";
			// 
			// pictureModLogo
			// 
			this.pictureModLogo.Location = new System.Drawing.Point(12, 168);
			this.pictureModLogo.Name = "pictureModLogo";
			this.pictureModLogo.Size = new System.Drawing.Size(252, 100);
			this.pictureModLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureModLogo.TabIndex = 31;
			this.pictureModLogo.TabStop = false;
			// 
			// lblModHomepage
			// 
			this.lblModHomepage.AutoSize = true;
			this.lblModHomepage.Location = new System.Drawing.Point(9, 56);
			this.lblModHomepage.Name = "lblModHomepage";
			this.lblModHomepage.Size = new System.Drawing.Size(62, 13);
			this.lblModHomepage.TabIndex = 30;
			this.lblModHomepage.Text = "Homepage:";
			// 
			// lblModHomePageInfo
			// 
			this.lblModHomePageInfo.AutoSize = true;
			this.lblModHomePageInfo.Location = new System.Drawing.Point(88, 56);
			this.lblModHomePageInfo.Name = "lblModHomePageInfo";
			this.lblModHomePageInfo.Size = new System.Drawing.Size(0, 13);
			this.lblModHomePageInfo.TabIndex = 29;
			// 
			// lblModName
			// 
			this.lblModName.AutoSize = true;
			this.lblModName.Location = new System.Drawing.Point(9, 20);
			this.lblModName.Name = "lblModName";
			this.lblModName.Size = new System.Drawing.Size(38, 13);
			this.lblModName.TabIndex = 23;
			this.lblModName.Text = "Name:";
			// 
			// txtModDescriptionInfo
			// 
			this.txtModDescriptionInfo.Location = new System.Drawing.Point(12, 91);
			this.txtModDescriptionInfo.Multiline = true;
			this.txtModDescriptionInfo.Name = "txtModDescriptionInfo";
			this.txtModDescriptionInfo.ReadOnly = true;
			this.txtModDescriptionInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtModDescriptionInfo.Size = new System.Drawing.Size(331, 56);
			this.txtModDescriptionInfo.TabIndex = 28;
			// 
			// lblModVersion
			// 
			this.lblModVersion.AutoSize = true;
			this.lblModVersion.Location = new System.Drawing.Point(9, 38);
			this.lblModVersion.Name = "lblModVersion";
			this.lblModVersion.Size = new System.Drawing.Size(45, 13);
			this.lblModVersion.TabIndex = 24;
			this.lblModVersion.Text = "Version:";
			// 
			// lblModDescription
			// 
			this.lblModDescription.AutoSize = true;
			this.lblModDescription.Location = new System.Drawing.Point(9, 74);
			this.lblModDescription.Name = "lblModDescription";
			this.lblModDescription.Size = new System.Drawing.Size(75, 13);
			this.lblModDescription.TabIndex = 25;
			this.lblModDescription.Text = "Beschreibung:";
			// 
			// lblModVersionInfo
			// 
			this.lblModVersionInfo.AutoSize = true;
			this.lblModVersionInfo.Location = new System.Drawing.Point(88, 38);
			this.lblModVersionInfo.Name = "lblModVersionInfo";
			this.lblModVersionInfo.Size = new System.Drawing.Size(10, 13);
			this.lblModVersionInfo.TabIndex = 27;
			this.lblModVersionInfo.Text = " ";
			// 
			// lblModNameInfo
			// 
			this.lblModNameInfo.AutoSize = true;
			this.lblModNameInfo.Location = new System.Drawing.Point(88, 20);
			this.lblModNameInfo.Name = "lblModNameInfo";
			this.lblModNameInfo.Size = new System.Drawing.Size(10, 13);
			this.lblModNameInfo.TabIndex = 26;
			this.lblModNameInfo.Text = " ";
			// 
			// cmdStartMod
			// 
			this.cmdStartMod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdStartMod.Location = new System.Drawing.Point(289, 431);
			this.cmdStartMod.Name = "cmdStartMod";
			this.cmdStartMod.Size = new System.Drawing.Size(75, 23);
			this.cmdStartMod.TabIndex = 2;
			this.cmdStartMod.Text = "Starte Mod";
			this.cmdStartMod.UseVisualStyleBackColor = true;
			this.cmdStartMod.Click += new System.EventHandler(this.cmdStartMod_Click);
			// 
			// lstMods
			// 
			this.lstMods.FormattingEnabled = true;
			this.lstMods.Location = new System.Drawing.Point(15, 62);
			this.lstMods.Name = "lstMods";
			this.lstMods.Size = new System.Drawing.Size(349, 69);
			this.lstMods.Sorted = true;
			this.lstMods.TabIndex = 22;
			this.lstMods.SelectedIndexChanged += new System.EventHandler(this.lstMods_SelectedIndexChanged);
			// 
			// cboGameType
			// 
			this.cboGameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGameType.FormattingEnabled = true;
			this.cboGameType.Items.AddRange(new object[] {
															 "Battlefield 2",
															 "Battlefield 2142"});
			this.cboGameType.Location = new System.Drawing.Point(56, 15);
			this.cboGameType.Name = "cboGameType";
			this.cboGameType.Size = new System.Drawing.Size(308, 21);
			this.cboGameType.TabIndex = 18;
			this.cboGameType.SelectedIndexChanged += new System.EventHandler(this.cboGameType_SelectedIndexChanged);
			// 
			// lblGame
			// 
			this.lblGame.AutoSize = true;
			this.lblGame.Location = new System.Drawing.Point(12, 18);
			this.lblGame.Name = "lblGame";
			this.lblGame.Size = new System.Drawing.Size(38, 13);
			this.lblGame.TabIndex = 21;
			this.lblGame.Text = "Game:";
			// 
			// lblAvailibleMods
			// 
			this.lblAvailibleMods.AutoSize = true;
			this.lblAvailibleMods.Location = new System.Drawing.Point(12, 42);
			this.lblAvailibleMods.Name = "lblAvailibleMods";
			this.lblAvailibleMods.Size = new System.Drawing.Size(91, 13);
			this.lblAvailibleMods.TabIndex = 20;
			this.lblAvailibleMods.Text = "Verfügbare Mods:";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOK.Location = new System.Drawing.Point(292, 470);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 7;
			this.cmdOK.Text = "Schließen";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmModLauncher
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(372, 497);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmModLauncher";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mod-Launcher";
			this.Load += new System.EventHandler(this.frmModLauncher_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBoxModInfos.ResumeLayout(false);
			this.groupBoxModInfos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureModLogo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
