namespace BFToolBox
{
    partial class frmCreateGamePictures
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBoxInput = new System.Windows.Forms.PictureBox();
            this.cmdImportStart = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxImportOptions = new System.Windows.Forms.GroupBox();
            this.cboGameType = new System.Windows.Forms.ComboBox();
            this.lblGame = new System.Windows.Forms.Label();
            this.lblAvailibleMods = new System.Windows.Forms.Label();
            this.cmdImportStop = new System.Windows.Forms.Button();
            this.lstMods = new System.Windows.Forms.CheckedListBox();
            this.lblImageImportInfo = new System.Windows.Forms.Label();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.lblFileModCountInfo = new System.Windows.Forms.Label();
            this.lblFileModCount = new System.Windows.Forms.Label();
            this.lblMod = new System.Windows.Forms.Label();
            this.lblModInfo = new System.Windows.Forms.Label();
            this.lblFilenameInfo = new System.Windows.Forms.Label();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.lblMapName = new System.Windows.Forms.Label();
            this.lblMapNameInfo = new System.Windows.Forms.Label();
            this.lblFilename = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ProgressBarFileCount = new System.Windows.Forms.ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInput)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxImportOptions.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxInput
            // 
            this.pictureBoxInput.Location = new System.Drawing.Point(10, 144);
            this.pictureBoxInput.Name = "pictureBoxInput";
            this.pictureBoxInput.Size = new System.Drawing.Size(46, 25);
            this.pictureBoxInput.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxInput.TabIndex = 2;
            this.pictureBoxInput.TabStop = false;
            // 
            // cmdImportStart
            // 
            this.cmdImportStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImportStart.Location = new System.Drawing.Point(179, 134);
            this.cmdImportStart.Name = "cmdImportStart";
            this.cmdImportStart.Size = new System.Drawing.Size(103, 23);
            this.cmdImportStart.TabIndex = 4;
            this.cmdImportStart.Text = "Import starten";
            this.cmdImportStart.UseVisualStyleBackColor = true;
            this.cmdImportStart.Click += new System.EventHandler(this.cmdStartImport_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(-2, -22);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(433, 455);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBoxImportOptions);
            this.tabPage1.Controls.Add(this.lblImageImportInfo);
            this.tabPage1.Controls.Add(this.groupBoxStatus);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(425, 429);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBoxImportOptions
            // 
            this.groupBoxImportOptions.Controls.Add(this.cboGameType);
            this.groupBoxImportOptions.Controls.Add(this.lblGame);
            this.groupBoxImportOptions.Controls.Add(this.lblAvailibleMods);
            this.groupBoxImportOptions.Controls.Add(this.cmdImportStop);
            this.groupBoxImportOptions.Controls.Add(this.lstMods);
            this.groupBoxImportOptions.Controls.Add(this.cmdImportStart);
            this.groupBoxImportOptions.Location = new System.Drawing.Point(7, 65);
            this.groupBoxImportOptions.Name = "groupBoxImportOptions";
            this.groupBoxImportOptions.Size = new System.Drawing.Size(400, 163);
            this.groupBoxImportOptions.TabIndex = 1;
            this.groupBoxImportOptions.TabStop = false;
            this.groupBoxImportOptions.Text = "Import-Optionen";
            // 
            // cboGameType
            // 
            this.cboGameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGameType.FormattingEnabled = true;
            this.cboGameType.Items.AddRange(new object[] {
            "Battlefield 2",
            "Battlefield 2142"});
            this.cboGameType.Location = new System.Drawing.Point(56, 19);
            this.cboGameType.Name = "cboGameType";
            this.cboGameType.Size = new System.Drawing.Size(335, 21);
            this.cboGameType.TabIndex = 2;
            this.cboGameType.SelectedIndexChanged += new System.EventHandler(this.cboGameType_SelectedIndexChanged);
            // 
            // lblGame
            // 
            this.lblGame.AutoSize = true;
            this.lblGame.Location = new System.Drawing.Point(12, 22);
            this.lblGame.Name = "lblGame";
            this.lblGame.Size = new System.Drawing.Size(38, 13);
            this.lblGame.TabIndex = 17;
            this.lblGame.Text = "Game:";
            // 
            // lblAvailibleMods
            // 
            this.lblAvailibleMods.AutoSize = true;
            this.lblAvailibleMods.Location = new System.Drawing.Point(12, 46);
            this.lblAvailibleMods.Name = "lblAvailibleMods";
            this.lblAvailibleMods.Size = new System.Drawing.Size(91, 13);
            this.lblAvailibleMods.TabIndex = 15;
            this.lblAvailibleMods.Text = "Verfügbare Mods:";
            // 
            // cmdImportStop
            // 
            this.cmdImportStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImportStop.Location = new System.Drawing.Point(288, 134);
            this.cmdImportStop.Name = "cmdImportStop";
            this.cmdImportStop.Size = new System.Drawing.Size(103, 23);
            this.cmdImportStop.TabIndex = 5;
            this.cmdImportStop.Text = "Import stoppen";
            this.cmdImportStop.UseVisualStyleBackColor = true;
            this.cmdImportStop.Click += new System.EventHandler(this.cmdImportStop_Click);
            // 
            // lstMods
            // 
            this.lstMods.CheckOnClick = true;
            this.lstMods.FormattingEnabled = true;
            this.lstMods.Location = new System.Drawing.Point(12, 62);
            this.lstMods.Name = "lstMods";
            this.lstMods.Size = new System.Drawing.Size(379, 64);
            this.lstMods.Sorted = true;
            this.lstMods.TabIndex = 3;
            // 
            // lblImageImportInfo
            // 
            this.lblImageImportInfo.Location = new System.Drawing.Point(13, 8);
            this.lblImageImportInfo.Name = "lblImageImportInfo";
            this.lblImageImportInfo.Size = new System.Drawing.Size(387, 52);
            this.lblImageImportInfo.TabIndex = 16;
            this.lblImageImportInfo.Text = "Information";
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groupBoxStatus.Controls.Add(this.lblFileModCountInfo);
            this.groupBoxStatus.Controls.Add(this.lblFileModCount);
            this.groupBoxStatus.Controls.Add(this.lblMod);
            this.groupBoxStatus.Controls.Add(this.lblModInfo);
            this.groupBoxStatus.Controls.Add(this.pictureBoxInput);
            this.groupBoxStatus.Controls.Add(this.lblFilenameInfo);
            this.groupBoxStatus.Controls.Add(this.pictureBoxPreview);
            this.groupBoxStatus.Controls.Add(this.lblMapName);
            this.groupBoxStatus.Controls.Add(this.lblMapNameInfo);
            this.groupBoxStatus.Controls.Add(this.lblFilename);
            this.groupBoxStatus.Location = new System.Drawing.Point(7, 238);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(400, 178);
            this.groupBoxStatus.TabIndex = 13;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Import-Informationen";
            this.groupBoxStatus.Enter += new System.EventHandler(this.groupBoxStatus_Enter);
            // 
            // lblFileModCountInfo
            // 
            this.lblFileModCountInfo.AutoSize = true;
            this.lblFileModCountInfo.Location = new System.Drawing.Point(79, 75);
            this.lblFileModCountInfo.Name = "lblFileModCountInfo";
            this.lblFileModCountInfo.Size = new System.Drawing.Size(10, 13);
            this.lblFileModCountInfo.TabIndex = 11;
            this.lblFileModCountInfo.Text = " ";
            // 
            // lblFileModCount
            // 
            this.lblFileModCount.AutoSize = true;
            this.lblFileModCount.Location = new System.Drawing.Point(7, 75);
            this.lblFileModCount.Name = "lblFileModCount";
            this.lblFileModCount.Size = new System.Drawing.Size(71, 13);
            this.lblFileModCount.TabIndex = 12;
            this.lblFileModCount.Text = "Datei-Status.:";
            // 
            // lblMod
            // 
            this.lblMod.AutoSize = true;
            this.lblMod.Location = new System.Drawing.Point(7, 18);
            this.lblMod.Name = "lblMod";
            this.lblMod.Size = new System.Drawing.Size(62, 13);
            this.lblMod.TabIndex = 8;
            this.lblMod.Text = "Mod-Name:";
            // 
            // lblModInfo
            // 
            this.lblModInfo.AutoSize = true;
            this.lblModInfo.Location = new System.Drawing.Point(79, 18);
            this.lblModInfo.Name = "lblModInfo";
            this.lblModInfo.Size = new System.Drawing.Size(10, 13);
            this.lblModInfo.TabIndex = 4;
            this.lblModInfo.Text = " ";
            // 
            // lblFilenameInfo
            // 
            this.lblFilenameInfo.AutoSize = true;
            this.lblFilenameInfo.Location = new System.Drawing.Point(79, 56);
            this.lblFilenameInfo.Name = "lblFilenameInfo";
            this.lblFilenameInfo.Size = new System.Drawing.Size(10, 13);
            this.lblFilenameInfo.TabIndex = 6;
            this.lblFilenameInfo.Text = " ";
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPreview.ErrorImage = global::BFToolBox.Properties.Resources.standard;
            this.pictureBoxPreview.Image = global::BFToolBox.Properties.Resources.standard;
            this.pictureBoxPreview.InitialImage = global::BFToolBox.Properties.Resources.standard;
            this.pictureBoxPreview.Location = new System.Drawing.Point(239, 15);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(154, 154);
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPreview.TabIndex = 5;
            this.pictureBoxPreview.TabStop = false;
            // 
            // lblMapName
            // 
            this.lblMapName.AutoSize = true;
            this.lblMapName.Location = new System.Drawing.Point(7, 37);
            this.lblMapName.Name = "lblMapName";
            this.lblMapName.Size = new System.Drawing.Size(62, 13);
            this.lblMapName.TabIndex = 10;
            this.lblMapName.Text = "Map-Name:";
            // 
            // lblMapNameInfo
            // 
            this.lblMapNameInfo.AutoSize = true;
            this.lblMapNameInfo.Location = new System.Drawing.Point(79, 37);
            this.lblMapNameInfo.Name = "lblMapNameInfo";
            this.lblMapNameInfo.Size = new System.Drawing.Size(10, 13);
            this.lblMapNameInfo.TabIndex = 7;
            this.lblMapNameInfo.Text = " ";
            // 
            // lblFilename
            // 
            this.lblFilename.AutoSize = true;
            this.lblFilename.Location = new System.Drawing.Point(7, 56);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(66, 13);
            this.lblFilename.TabIndex = 9;
            this.lblFilename.Text = "Datei-Name:";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(334, 439);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 6;
            this.cmdOK.Text = "Schließen";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProgressBarFileCount});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 465);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(419, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ProgressBarFileCount
            // 
            this.ProgressBarFileCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ProgressBarFileCount.AutoSize = false;
            this.ProgressBarFileCount.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.ProgressBarFileCount.Maximum = 0;
            this.ProgressBarFileCount.Name = "ProgressBarFileCount";
            this.ProgressBarFileCount.Size = new System.Drawing.Size(150, 10);
            this.ProgressBarFileCount.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ProgressBarFileCount.Visible = false;
            // 
            // frmCreateGamePictures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(419, 487);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateGamePictures";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmCreateGamePictures";
            this.Load += new System.EventHandler(this.frmCreateGamePictures_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInput)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxImportOptions.ResumeLayout(false);
            this.groupBoxImportOptions.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBoxInput;
        private System.Windows.Forms.Button cmdImportStart;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblModInfo;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Label lblFilenameInfo;
        private System.Windows.Forms.Label lblMapName;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Label lblMod;
        private System.Windows.Forms.Label lblMapNameInfo;
        private System.Windows.Forms.Button cmdImportStop;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label lblAvailibleMods;
        private System.Windows.Forms.CheckedListBox lstMods;
        private System.Windows.Forms.Label lblImageImportInfo;
        private System.Windows.Forms.ComboBox cboGameType;
        private System.Windows.Forms.Label lblGame;
        private System.Windows.Forms.GroupBox groupBoxImportOptions;
        private System.Windows.Forms.Label lblFileModCountInfo;
        private System.Windows.Forms.Label lblFileModCount;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar ProgressBarFileCount;
    }
}
