using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BFToolBox
{
    partial class frmMovieDisabler
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabBF2 = new System.Windows.Forms.TabPage();
            this.chkBF2Welcome = new System.Windows.Forms.CheckBox();
            this.chkBF2MainBackground = new System.Windows.Forms.CheckBox();
            this.chkBF2LoggedIn = new System.Windows.Forms.CheckBox();
            this.chkBF2Intro = new System.Windows.Forms.CheckBox();
            this.chkBF2EAGamesLogo = new System.Windows.Forms.CheckBox();
            this.chkBF2DiceLogo = new System.Windows.Forms.CheckBox();
            this.chkBf2TradeMark = new System.Windows.Forms.CheckBox();
            this.tabBF2142 = new System.Windows.Forms.TabPage();
            this.chkBF2142TitanTutor = new System.Windows.Forms.CheckBox();
            this.chkBF2142EAGamesLogo = new System.Windows.Forms.CheckBox();
            this.chkBF2142DiceLogo = new System.Windows.Forms.CheckBox();
            this.chkBF2142TradeMark = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabBF2.SuspendLayout();
            this.tabBF2142.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(319, 237);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(238, 237);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabBF2);
            this.tabControl1.Controls.Add(this.tabBF2142);
            this.tabControl1.Location = new System.Drawing.Point(5, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(391, 219);
            this.tabControl1.TabIndex = 4;
            // 
            // tabBF2
            // 
            this.tabBF2.Controls.Add(this.chkBF2Welcome);
            this.tabBF2.Controls.Add(this.chkBF2MainBackground);
            this.tabBF2.Controls.Add(this.chkBF2LoggedIn);
            this.tabBF2.Controls.Add(this.chkBF2Intro);
            this.tabBF2.Controls.Add(this.chkBF2EAGamesLogo);
            this.tabBF2.Controls.Add(this.chkBF2DiceLogo);
            this.tabBF2.Controls.Add(this.chkBf2TradeMark);
            this.tabBF2.Location = new System.Drawing.Point(4, 22);
            this.tabBF2.Name = "tabBF2";
            this.tabBF2.Padding = new System.Windows.Forms.Padding(3);
            this.tabBF2.Size = new System.Drawing.Size(383, 193);
            this.tabBF2.TabIndex = 0;
            this.tabBF2.Text = "Battlefield 2";
            this.tabBF2.UseVisualStyleBackColor = true;
            // 
            // chkBF2Welcome
            // 
            this.chkBF2Welcome.AutoSize = true;
            this.chkBF2Welcome.Location = new System.Drawing.Point(6, 155);
            this.chkBF2Welcome.Name = "chkBF2Welcome";
            this.chkBF2Welcome.Size = new System.Drawing.Size(206, 17);
            this.chkBF2Welcome.TabIndex = 6;
            this.chkBF2Welcome.Text = "\"Willkommen im Dienst\"-Film anzeigen";
            this.chkBF2Welcome.UseVisualStyleBackColor = true;
            // 
            // chkBF2MainBackground
            // 
            this.chkBF2MainBackground.AutoSize = true;
            this.chkBF2MainBackground.Location = new System.Drawing.Point(6, 132);
            this.chkBF2MainBackground.Name = "chkBF2MainBackground";
            this.chkBF2MainBackground.Size = new System.Drawing.Size(206, 17);
            this.chkBF2MainBackground.TabIndex = 5;
            this.chkBF2MainBackground.Text = "Hauptmenü - Hintergrundfilm anzeigen";
            this.chkBF2MainBackground.UseVisualStyleBackColor = true;
            // 
            // chkBF2LoggedIn
            // 
            this.chkBF2LoggedIn.AutoSize = true;
            this.chkBF2LoggedIn.Location = new System.Drawing.Point(6, 109);
            this.chkBF2LoggedIn.Name = "chkBF2LoggedIn";
            this.chkBF2LoggedIn.Size = new System.Drawing.Size(213, 17);
            this.chkBF2LoggedIn.TabIndex = 4;
            this.chkBF2LoggedIn.Text = "Hauptmenü - Angemeldet-Film anzeigen";
            this.chkBF2LoggedIn.UseVisualStyleBackColor = true;
            // 
            // chkBF2Intro
            // 
            this.chkBF2Intro.AutoSize = true;
            this.chkBF2Intro.Location = new System.Drawing.Point(6, 86);
            this.chkBF2Intro.Name = "chkBF2Intro";
            this.chkBF2Intro.Size = new System.Drawing.Size(93, 17);
            this.chkBF2Intro.TabIndex = 3;
            this.chkBF2Intro.Text = "Intro anzeigen";
            this.chkBF2Intro.UseVisualStyleBackColor = true;
            // 
            // chkBF2EAGamesLogo
            // 
            this.chkBF2EAGamesLogo.AutoSize = true;
            this.chkBF2EAGamesLogo.Location = new System.Drawing.Point(6, 63);
            this.chkBF2EAGamesLogo.Name = "chkBF2EAGamesLogo";
            this.chkBF2EAGamesLogo.Size = new System.Drawing.Size(149, 17);
            this.chkBF2EAGamesLogo.TabIndex = 2;
            this.chkBF2EAGamesLogo.Text = "EA Games-Logo anzeigen";
            this.chkBF2EAGamesLogo.UseVisualStyleBackColor = true;
            // 
            // chkBF2DiceLogo
            // 
            this.chkBF2DiceLogo.AutoSize = true;
            this.chkBF2DiceLogo.Location = new System.Drawing.Point(6, 40);
            this.chkBF2DiceLogo.Name = "chkBF2DiceLogo";
            this.chkBF2DiceLogo.Size = new System.Drawing.Size(121, 17);
            this.chkBF2DiceLogo.TabIndex = 1;
            this.chkBF2DiceLogo.Text = "Dice-Logo anzeigen";
            this.chkBF2DiceLogo.UseVisualStyleBackColor = true;
            // 
            // chkBf2TradeMark
            // 
            this.chkBf2TradeMark.AutoSize = true;
            this.chkBf2TradeMark.Location = new System.Drawing.Point(6, 17);
            this.chkBf2TradeMark.Name = "chkBf2TradeMark";
            this.chkBf2TradeMark.Size = new System.Drawing.Size(127, 17);
            this.chkBf2TradeMark.TabIndex = 0;
            this.chkBf2TradeMark.Text = "Trade-Mark anzeigen";
            this.chkBf2TradeMark.UseVisualStyleBackColor = true;
            // 
            // tabBF2142
            // 
            this.tabBF2142.Controls.Add(this.chkBF2142TitanTutor);
            this.tabBF2142.Controls.Add(this.chkBF2142EAGamesLogo);
            this.tabBF2142.Controls.Add(this.chkBF2142DiceLogo);
            this.tabBF2142.Controls.Add(this.chkBF2142TradeMark);
            this.tabBF2142.Location = new System.Drawing.Point(4, 22);
            this.tabBF2142.Name = "tabBF2142";
            this.tabBF2142.Padding = new System.Windows.Forms.Padding(3);
            this.tabBF2142.Size = new System.Drawing.Size(383, 193);
            this.tabBF2142.TabIndex = 1;
            this.tabBF2142.Text = "Battlefield 2141";
            this.tabBF2142.UseVisualStyleBackColor = true;
            // 
            // chkBF2142TitanTutor
            // 
            this.chkBF2142TitanTutor.AutoSize = true;
            this.chkBF2142TitanTutor.Location = new System.Drawing.Point(6, 86);
            this.chkBF2142TitanTutor.Name = "chkBF2142TitanTutor";
            this.chkBF2142TitanTutor.Size = new System.Drawing.Size(88, 17);
            this.chkBF2142TitanTutor.TabIndex = 6;
            this.chkBF2142TitanTutor.Text = "Titan Tutorial";
            this.chkBF2142TitanTutor.UseVisualStyleBackColor = true;
            // 
            // chkBF2142EAGamesLogo
            // 
            this.chkBF2142EAGamesLogo.AutoSize = true;
            this.chkBF2142EAGamesLogo.Location = new System.Drawing.Point(6, 63);
            this.chkBF2142EAGamesLogo.Name = "chkBF2142EAGamesLogo";
            this.chkBF2142EAGamesLogo.Size = new System.Drawing.Size(149, 17);
            this.chkBF2142EAGamesLogo.TabIndex = 5;
            this.chkBF2142EAGamesLogo.Text = "EA Games-Logo anzeigen";
            this.chkBF2142EAGamesLogo.UseVisualStyleBackColor = true;
            // 
            // chkBF2142DiceLogo
            // 
            this.chkBF2142DiceLogo.AutoSize = true;
            this.chkBF2142DiceLogo.Location = new System.Drawing.Point(6, 40);
            this.chkBF2142DiceLogo.Name = "chkBF2142DiceLogo";
            this.chkBF2142DiceLogo.Size = new System.Drawing.Size(121, 17);
            this.chkBF2142DiceLogo.TabIndex = 4;
            this.chkBF2142DiceLogo.Text = "Dice-Logo anzeigen";
            this.chkBF2142DiceLogo.UseVisualStyleBackColor = true;
            // 
            // chkBF2142TradeMark
            // 
            this.chkBF2142TradeMark.AutoSize = true;
            this.chkBF2142TradeMark.Location = new System.Drawing.Point(6, 17);
            this.chkBF2142TradeMark.Name = "chkBF2142TradeMark";
            this.chkBF2142TradeMark.Size = new System.Drawing.Size(127, 17);
            this.chkBF2142TradeMark.TabIndex = 3;
            this.chkBF2142TradeMark.Text = "Trade-Mark anzeigen";
            this.chkBF2142TradeMark.UseVisualStyleBackColor = true;
            // 
            // frmMovieDisabler
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(401, 268);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMovieDisabler";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Movie-Disabler";
            this.Load += new System.EventHandler(this.frmMovieDisabler_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabBF2.ResumeLayout(false);
            this.tabBF2.PerformLayout();
            this.tabBF2142.ResumeLayout(false);
            this.tabBF2142.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Button cmdCancel;
        private Button cmdOK;
        private TabControl tabControl1;
        private TabPage tabBF2;
        private TabPage tabBF2142;
        private CheckBox chkBF2Welcome;
        private CheckBox chkBF2MainBackground;
        private CheckBox chkBF2LoggedIn;
        private CheckBox chkBF2Intro;
        private CheckBox chkBF2EAGamesLogo;
        private CheckBox chkBF2DiceLogo;
        private CheckBox chkBf2TradeMark;
        private CheckBox chkBF2142EAGamesLogo;
        private CheckBox chkBF2142DiceLogo;
        private CheckBox chkBF2142TradeMark;
        private CheckBox chkBF2142TitanTutor;
    }
}
