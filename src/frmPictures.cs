/*
 * Shows a map image, a panorama image and a server image on three tabs and sizes the window to the
 * largest of them. Before showing, the caller fills mapPic, panoramaPic, sponsorPic and
 * downloadSponsorPic. Load reads the local files and falls back to each PictureBox's ErrorImage.
 * It then either loads the server image at once or offers a button to load it. Each load path ends
 * by resizing through getWindowSize, which reads all three images. Clicking any picture closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BFToolBox
{
	public class frmPictures : System.Windows.Forms.Form
	{
        /// <summary>
        /// Path or URL handed to PictureBox.Load; it counts as set only if it contains a dot.
        /// </summary>
        public string sponsorPic = "";
        public string mapPic = "";
        public string panoramaPic = "";
        public Language currLanguage = new Language();

        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabMapPic;
        private System.Windows.Forms.TabPage tabPanoramaPic;
        private System.Windows.Forms.PictureBox pictureBoxMapPic;
        private System.Windows.Forms.PictureBox pictureBoxPanoramaPic;
        private System.Windows.Forms.TabPage tabSponsorPic;
        private System.Windows.Forms.PictureBox PictureBoxSponsorPic;
        private System.Windows.Forms.Button cmdLoadSponsorPic;
        /// <summary>
        /// When true, the server image is fetched during Load; when false and sponsorPic is set,
        /// the load button is shown instead.
        /// </summary>
        public bool downloadSponsorPic;


		public frmPictures()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMapPic = new System.Windows.Forms.TabPage();
            this.pictureBoxMapPic = new System.Windows.Forms.PictureBox();
            this.tabPanoramaPic = new System.Windows.Forms.TabPage();
            this.pictureBoxPanoramaPic = new System.Windows.Forms.PictureBox();
            this.tabSponsorPic = new System.Windows.Forms.TabPage();
            this.PictureBoxSponsorPic = new System.Windows.Forms.PictureBox();
            this.cmdLoadSponsorPic = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabMapPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMapPic)).BeginInit();
            this.tabPanoramaPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPanoramaPic)).BeginInit();
            this.tabSponsorPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSponsorPic)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(611, 297);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabMapPic);
            this.tabControl1.Controls.Add(this.tabPanoramaPic);
            this.tabControl1.Controls.Add(this.tabSponsorPic);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(687, 285);
            this.tabControl1.TabIndex = 3;
            // 
            // tabMapPic
            // 
            this.tabMapPic.Controls.Add(this.pictureBoxMapPic);
            this.tabMapPic.Location = new System.Drawing.Point(4, 22);
            this.tabMapPic.Name = "tabMapPic";
            this.tabMapPic.Padding = new System.Windows.Forms.Padding(3);
            this.tabMapPic.Size = new System.Drawing.Size(679, 259);
            this.tabMapPic.TabIndex = 0;
            this.tabMapPic.Text = "Map-Bild";
            this.tabMapPic.UseVisualStyleBackColor = true;
            // 
            // pictureBoxMapPic
            // 
            this.pictureBoxMapPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMapPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxMapPic.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxMapPic.Name = "pictureBoxMapPic";
            this.pictureBoxMapPic.Size = new System.Drawing.Size(673, 253);
            this.pictureBoxMapPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxMapPic.TabIndex = 3;
            this.pictureBoxMapPic.TabStop = false;
            this.pictureBoxMapPic.Click += new System.EventHandler(this.pictureBoxMapPic_Click);
            // 
            // tabPanoramaPic
            // 
            this.tabPanoramaPic.Controls.Add(this.pictureBoxPanoramaPic);
            this.tabPanoramaPic.Location = new System.Drawing.Point(4, 22);
            this.tabPanoramaPic.Name = "tabPanoramaPic";
            this.tabPanoramaPic.Padding = new System.Windows.Forms.Padding(3);
            this.tabPanoramaPic.Size = new System.Drawing.Size(679, 259);
            this.tabPanoramaPic.TabIndex = 1;
            this.tabPanoramaPic.Text = "Panorama-Bild";
            this.tabPanoramaPic.UseVisualStyleBackColor = true;
            // 
            // pictureBoxPanoramaPic
            // 
            this.pictureBoxPanoramaPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPanoramaPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxPanoramaPic.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxPanoramaPic.Name = "pictureBoxPanoramaPic";
            this.pictureBoxPanoramaPic.Size = new System.Drawing.Size(673, 253);
            this.pictureBoxPanoramaPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxPanoramaPic.TabIndex = 3;
            this.pictureBoxPanoramaPic.TabStop = false;
            this.pictureBoxPanoramaPic.Click += new System.EventHandler(this.pictureBoxPanoramaPic_Click);
            // 
            // tabSponsorPic
            // 
            this.tabSponsorPic.Controls.Add(this.PictureBoxSponsorPic);
            this.tabSponsorPic.Location = new System.Drawing.Point(4, 22);
            this.tabSponsorPic.Name = "tabSponsorPic";
            this.tabSponsorPic.Size = new System.Drawing.Size(679, 259);
            this.tabSponsorPic.TabIndex = 2;
            this.tabSponsorPic.Text = "Server-Bild";
            this.tabSponsorPic.UseVisualStyleBackColor = true;
            // 
            // PictureBoxSponsorPic
            // 
            this.PictureBoxSponsorPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PictureBoxSponsorPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureBoxSponsorPic.Location = new System.Drawing.Point(0, 0);
            this.PictureBoxSponsorPic.Name = "PictureBoxSponsorPic";
            this.PictureBoxSponsorPic.Size = new System.Drawing.Size(679, 259);
            this.PictureBoxSponsorPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureBoxSponsorPic.TabIndex = 2;
            this.PictureBoxSponsorPic.TabStop = false;
            this.PictureBoxSponsorPic.Click += new System.EventHandler(this.PictureBoxSponsorPic_Click);
            // 
            // cmdLoadSponsorPic
            // 
            this.cmdLoadSponsorPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLoadSponsorPic.Location = new System.Drawing.Point(466, 297);
            this.cmdLoadSponsorPic.Name = "cmdLoadSponsorPic";
            this.cmdLoadSponsorPic.Size = new System.Drawing.Size(139, 23);
            this.cmdLoadSponsorPic.TabIndex = 4;
            this.cmdLoadSponsorPic.Text = "Server-Bild herunterladen";
            this.cmdLoadSponsorPic.UseVisualStyleBackColor = true;
            this.cmdLoadSponsorPic.Visible = false;
            this.cmdLoadSponsorPic.Click += new System.EventHandler(this.cmdLoadSponsorPic_Click);
            // 
            // frmPictures
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(698, 327);
            this.Controls.Add(this.cmdLoadSponsorPic);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPictures";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Bilder";
            this.Load += new System.EventHandler(this.frmPictures_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabMapPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMapPic)).EndInit();
            this.tabPanoramaPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPanoramaPic)).EndInit();
            this.tabSponsorPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSponsorPic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Funktionen
        private void frmPictures_Load(object sender, System.EventArgs e)
		{
            // Missing files and files that fail to load both show ErrorImage, so each box holds an
            // Image by the time getWindowSize reads it.
            if (System.IO.File.Exists(mapPic))
            {
                try
                {
                    pictureBoxMapPic.Load(mapPic);
                }
                catch (Exception)
                {
                    pictureBoxMapPic.Image = pictureBoxMapPic.ErrorImage;
                }
            }
            else
                pictureBoxMapPic.Image = pictureBoxMapPic.ErrorImage;


            if (System.IO.File.Exists(panoramaPic))
            {
                try
                {
                    pictureBoxPanoramaPic.Load(panoramaPic);
                }
                catch (Exception)
                {
                    pictureBoxPanoramaPic.Image = pictureBoxPanoramaPic.ErrorImage;
                }
            }
            else
                pictureBoxPanoramaPic.Image = pictureBoxPanoramaPic.ErrorImage;


            // The dot test stands for "a name is set": "" or "none" skip loading and show
            // ErrorImage.
            if (sponsorPic.IndexOf(".") != -1 && downloadSponsorPic)
                cmdLoadSponsorPic_Click(sender, e);
            else
                PictureBoxSponsorPic.Image = PictureBoxSponsorPic.ErrorImage;

            
            // Pads the largest image size by 30 in width and 100 in height; e.g. a largest width
            // of 640 and height of 250 give a 670×350 window.
            int[] arrSize = getWindowSize();
            this.Size = new System.Drawing.Size(arrSize[0] + 30, arrSize[1] + 100);


            // The button appears only when an image name exists but was not fetched automatically,
            // and it stays visible after use.
            if (!downloadSponsorPic && sponsorPic.IndexOf(".") != -1)
                cmdLoadSponsorPic.Visible = true;

            setLanguage();
        }

        /// <summary>
        /// Returns {width, height}, each the largest of the three current images' values; an
        /// ErrorImage counts with its own size.
        /// </summary>
        private int[] getWindowSize() 
        {
            int[] arrSize = new int[2]; // width / height
            if (PictureBoxSponsorPic.Image.Width > pictureBoxMapPic.Image.Width)
                arrSize[0] = PictureBoxSponsorPic.Image.Width;
            else
                arrSize[0] = pictureBoxMapPic.Image.Width;

            if (pictureBoxPanoramaPic.Image.Width > arrSize[0])
                arrSize[0] = pictureBoxPanoramaPic.Image.Width;


            if (PictureBoxSponsorPic.Image.Height > pictureBoxMapPic.Image.Height)
                arrSize[1] = PictureBoxSponsorPic.Image.Height;
            else
                arrSize[1] = pictureBoxMapPic.Image.Height;

            if (pictureBoxPanoramaPic.Image.Height > arrSize[1])
                arrSize[1] = pictureBoxPanoramaPic.Image.Height;

            return arrSize;
        }

        /// <summary>
        /// Any picture click closes the viewer, as does cmdOK, which is both Accept and Cancel
        /// button with DialogResult.Cancel.
        /// </summary>
        private void PictureBoxSponsorPic_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void pictureBoxPanoramaPic_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void pictureBoxMapPic_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Called by the button and by Load. On success it switches to the server tab; on failure
        /// it shows the exception text and falls back to ErrorImage. Either way it then resizes for
        /// the current image.
        /// </summary>
        private void cmdLoadSponsorPic_Click(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                PictureBoxSponsorPic.Load(sponsorPic);
                tabControl1.SelectedTab = tabControl1.TabPages["tabSponsorPic"];
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                PictureBoxSponsorPic.Image = PictureBoxSponsorPic.ErrorImage;
            }

            int[] arrSize = getWindowSize();
            this.Size = new System.Drawing.Size(arrSize[0] + 30, arrSize[1] + 100);
            // The cursor is reset after the try/catch, so it runs after both a success and a
            // caught failure.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region Sprachelemente
        /// <summary>
        /// Same tab-order walk as in frmAddServer: the title comes from the form's Name, then each
        /// control with a matching caption gets it. The null from GetNextControl after the last
        /// control throws inside try and ends the loop.
        /// </summary>
        private void setLanguage() 
        {                             
            CaptionItem currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmPitcuresCaptionList, this.Name);
            if (currCaptionItem != null)
                this.Text = currCaptionItem.ControlCaption;

            Control nextControl = this;
            while (nextControl != null) 
            {
                try
                {
                    currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmPitcuresCaptionList, this.GetNextControl(nextControl, true).Name);
                    if (currCaptionItem != null)
                        this.GetNextControl(nextControl, true).Text = currCaptionItem.ControlCaption;

                    nextControl = this.GetNextControl(nextControl, true);
                }
                catch (Exception)
                {
                    nextControl = null;
                }
            }
        }
        #endregion
    }
}
