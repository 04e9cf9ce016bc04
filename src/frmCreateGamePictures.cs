/*
 * Converts the map textures of checked mods into 361x361 JPEG preview pictures under the
 * application's images folder. Loading reads the saved program options, looks up the two known
 * games, creates a windowed Direct3D device on this form and selects the first game entry, which
 * fills the mod list and pre-checks each mod whose menu-map pictures are missing. Starting an
 * import runs importPicturesFromModList on a background thread, which converts each file through
 * DDS2BitmapAndSave and passes progress to SetImportStatus through Invoke. The importStopped flag
 * is shared between the UI buttons and that worker, and a status call with finished set to true
 * re-enables the controls.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace BFToolBox
{
    public partial class frmCreateGamePictures : Form
    {
        /// <summary>
        /// Replaced in Load by the options deserialized from configFile; getGame searches its
        /// GameList.
        /// </summary>
        public ProgramOptions currProgramOptions = new ProgramOptions();
        public String configFile = Application.StartupPath + "\\config.xml";
        public Language currLanguage = new Language();
        /// <summary>
        /// Mods of the selected game: the combo handler clears and refills it, the check handler
        /// sets each mod's import flag, and the worker thread reads it.
        /// </summary>
        public GameModList currGameModList = new GameModList();
        /// <summary>
        /// Either game stays null when the options hold no entry of that type; the combo handler
        /// then uses an empty game path.
        /// </summary>
        public Game bf2;
        public Game bf2142;
        public PresentParameters presentParams;
        /// <summary>
        /// Created in Load and needed by TextureLoader in DDS2BitmapAndSave, so no conversion can
        /// run before the form has loaded.
        /// </summary>
        public Device device;
        public Thread picImportThread;
        /// <summary>
        /// Set by the Stop and Close buttons and read by the worker before each file; cleared again
        /// when an import starts and when the worker stops.
        /// </summary>
        public bool importStopped = false;

        public frmCreateGamePictures()
        {
            InitializeComponent();
            // The ItemCheck handler is attached here in code, after the designer controls exist.
            lstMods.ItemCheck += new ItemCheckEventHandler(lstMods_ItemCheck);
        }

        private void frmCreateGamePictures_Load(object sender, EventArgs e)
        {
            currProgramOptions = currProgramOptions.Deserialization(configFile);
            bf2 = getGame(Game.Gametype.bf2);
            bf2142 = getGame(Game.Gametype.bf2142);

            presentParams = new PresentParameters();
            presentParams.Windowed = true;
            presentParams.SwapEffect = SwapEffect.Discard;
            presentParams.EnableAutoDepthStencil = true;
            presentParams.AutoDepthStencilFormat = DepthFormat.D16;

            // Uses adapter 0 with hardware device type and software vertex processing, with this
            // form as the device window.
            device = new Device(0, DeviceType.Hardware, this, CreateFlags.SoftwareVertexProcessing, presentParams);
            device.RenderState.ZBufferEnable = true;
            device.RenderState.CullMode = Cull.None;
            device.RenderState.Lighting = true;

            // Stop stays disabled until an import has started.
            cmdImportStop.Enabled = false;
            setLanguage();
            // Setting the index raises SelectedIndexChanged, so the mod list is built here; this
            // must follow the bf2 and bf2142 lookups, which the handler reads.
            cboGameType.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the first game in GameList with the given type, or null when none matches.
        /// </summary>
        private Game getGame(Game.Gametype currGameType)
        {
            foreach (Game item in currProgramOptions.GameList)
            {
                if (item.GameType == currGameType)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state is the inverse of the
        /// selected item's current check; the mod is matched by the item's text, which is its
        /// ModRealName.
        /// </summary>
        private void lstMods_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (lstMods.SelectedItem != null)
            {
                Boolean checkedValue;
                checkedValue = !lstMods.GetItemChecked(lstMods.SelectedIndex);
                currGameModList.setMod2Import(lstMods.Text, checkedValue);
            }
        }

        private void cmdStartImport_Click(object sender, EventArgs e)
        {
            // Locks the game and mod choice so the list the worker reads cannot change mid-import.
            cmdImportStart.Enabled = false;
            cmdImportStop.Enabled = true;
            lstMods.Enabled = false;
            cboGameType.Enabled = false;
            importStopped = false;

            picImportThread = new Thread(this.startImport);
            // A background thread does not keep the process alive after the form closes.
            picImportThread.IsBackground = true;
            picImportThread.Start();
        }

        private void startImport()
        {
            importPicturesFromModList(currGameModList, pictureBoxInput);
        }

        /// <summary>
        /// Two passes: the first sums the files of all flagged mods for the progress total, e.g.
        /// flagged maps with 3 and 5 files give 8; File_Idx starts at 1 so the first status call
        /// can set up the progress bar.
        /// </summary>
        private void importPicturesFromModList(GameModList currGameModList, PictureBox PBox)
        {
            delSetImportStatus d = new delSetImportStatus(SetImportStatus);
            Int32 File_Idx = 1;
            Int32 FilesCountAll = 0;
            foreach (GameMod currMod in currGameModList.ModList)
            {
                if (currMod.ImportPictures)
                    foreach (ModMap map in currMod.ModMaps)
                    {
                        FilesCountAll = FilesCountAll + map.MapFiles.Count;
                    }
            }
            foreach (GameMod currMod in currGameModList.ModList)
            {
                if (currMod.ImportPictures)
                {
                    foreach (ModMap map in currMod.ModMaps)
                    {
                        String pictureImportPath = "";
                        // MainModName is set in lowercase by the combo handler; the main mod's
                        // pictures go to images\<mod>\<map>\maps, any other mod nests under the
                        // main mod's folder, the same layout mapsIncomplete checks.
                        if (currMod.ModName.ToLower() == currGameModList.MainModName)
                        {
                            pictureImportPath = Application.StartupPath + "\\images\\" + currMod.ModName + "\\" + map.MapName + "\\maps";
                        }
                        else
                        {
                            pictureImportPath = Application.StartupPath + "\\images\\" + currGameModList.MainModName + "\\" + currMod.ModName + "\\" + map.MapName + "\\maps";
                        }
                        // An existing target folder has its files removed first, so only freshly
                        // converted pictures remain.
                        if (!(Directory.Exists(pictureImportPath)))
                        {
                            Directory.CreateDirectory(pictureImportPath);
                        }
                        else
                        {
                            deleteFiles(pictureImportPath);
                        }
                        foreach (String item in map.MapFiles)
                        {
                            FileInfo DDSfile = new FileInfo(item);
                            // The stop flag is checked only between files, so a conversion in
                            // progress always finishes.
                            if (!importStopped)
                            {
                                //Datei laden und in JPG konvertieren
                                String FileName;
                                FileName = DDS2BitmapAndSave(DDSfile, pictureImportPath);
                                try
                                {
                                    // Invoke runs SetImportStatus on the UI thread with the
                                    // picture path, display mod name, map name, file name, running
                                    // index and total; any exception from the call is ignored.
                                    this.Invoke(d, new object[] { pictureImportPath + "\\" + FileName, currMod.ModRealName, map.MapName, FileName, File_Idx.ToString(), FilesCountAll.ToString(), false });
                                }
                                catch (Exception ex)
                                { }
                                File_Idx = File_Idx + 1;
                            }
                            else
                            {
                                try
                                {
                                    // On stop the UI is reset, the flag cleared, and the worker
                                    // thread aborted, so the remaining files and the completion
                                    // message are skipped.
                                    this.Invoke(d, new object[] { "", "", "", "", "", "", true });
                                }
                                catch (Exception ex)
                                { }
                                importStopped = false;
                                picImportThread.Abort();
                            }
                        }
                    }
                }
            }
            String message;
            String caption;
            // Both texts come from the language list, with "\n" turned into line breaks by
            // getCaption.
            message = getCaption(currLanguage, currLanguage.FrmCreateGamePicturesCaptionList, "msgImportFinished");
            caption = getCaption(currLanguage, currLanguage.FrmCreateGamePicturesCaptionList, "msgImportFinishedCaption");
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

            try
            {
                this.Invoke(d, new object[] { "", "", "", "", "", "", true });
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Loads the texture through the device, re-encodes it as a JPEG stream, scales that bitmap
        /// to 361x361 whatever its aspect ratio, and saves it; "menuMap.png" is saved as
        /// "menuMap.jpg", and Replace changes every "png" in the name. Any failure is swallowed: if
        /// it happens before the name is set, "" is returned and the caller's path ends in a
        /// backslash, so no preview loads.
        /// </summary>
        private String DDS2BitmapAndSave(FileInfo DDSFile, String savePath)
        {
            String FileName = "";
            try
            {
                //DDS-Datei laden
                Texture DDTexture = TextureLoader.FromFile(device, DDSFile.FullName);
                //Textur in Stream konvertieren
                GraphicsStream gStream = Microsoft.DirectX.Direct3D.TextureLoader.SaveToStream(Microsoft.DirectX.Direct3D.ImageFileFormat.Jpg, DDTexture);
                System.Drawing.Bitmap TmpBitmap = new System.Drawing.Bitmap(gStream);
                //Bild skalieren auf 361x361
                Bitmap picBitmapScaled = new Bitmap(TmpBitmap, new Size(361, 361));

                FileName = DDSFile.Name.Replace("png", "jpg");
                picBitmapScaled.Save(new FileInfo(savePath + "\\" + FileName).FullName, System.Drawing.Imaging.ImageFormat.Jpeg);

                //Bilder wieder freigeben
                TmpBitmap.Dispose();
                picBitmapScaled.Dispose();
                DDTexture.Dispose();
                gStream.Dispose();
            }
            catch (Exception e)
            {
            }
            return FileName;
        }

        /// <summary>
        /// With finished false the call reports one file: index "1" shows the bar and sets its
        /// maximum, then every call moves the value; a name of 30 characters shows its first 21
        /// followed by " ...". With finished true everything is reset and the controls unlocked.
        /// </summary>
        private void SetImportStatus(String currPic, String Modname, String Mapname, String filename, String fileCount, String filesCountAll, Boolean finished)
        {
            if (finished == false)
            {
                if (checkZero(fileCount) == 1)
                {
                    ProgressBarFileCount.Visible = true;
                    ProgressBarFileCount.Maximum = checkZero(filesCountAll);
                }
                ProgressBarFileCount.Value = checkZero(fileCount);
                if (File.Exists(currPic))
                {
                    pictureBoxPreview.Load(new FileInfo(currPic).FullName);
                }
                lblModInfo.Text = Modname;
                lblMapNameInfo.Text = Mapname;
                if (filename.Length > 21)
                {
                    filename = filename.Substring(0, 21) + " ...";
                }
                lblFilenameInfo.Text = filename;
                lblFileModCountInfo.Text = fileCount + " / " + filesCountAll;
            }
            else
            {
                //Zurücksetzen
                pictureBoxPreview.Image = pictureBoxPreview.InitialImage;
                lblModInfo.Text = "";
                lblMapNameInfo.Text = "";
                lblFilenameInfo.Text = "";
                lblFileModCountInfo.Text = "";
                ProgressBarFileCount.Value = 0;
                ProgressBarFileCount.Visible = false;
                cmdImportStart.Enabled = true;
                cmdImportStop.Enabled = false;
                lstMods.Enabled = true;
                cboGameType.Enabled = true;
            }
        }

        /// <summary>
        /// Maps the empty strings sent by reset calls to 0; any other text is parsed by
        /// Convert.ToInt32 and throws if it is not a number.
        /// </summary>
        private Int32 checkZero(String value)
        {
            if (value == "")
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Deletes files in all subfolders too, but leaves the folders themselves.
        /// </summary>
        private void deleteFiles(String Path)
        {
            DirectoryInfo di = new DirectoryInfo(Path);
            FileInfo[] rgFiles = di.GetFiles("*", SearchOption.AllDirectories);
            foreach (System.IO.FileInfo fi in rgFiles)
            {
                fi.Delete();
            }
        }

        private void setLanguage()
        {
            //Startform
            CaptionItem currCaptionItem;
            // The form title is looked up under the form's own name.
            currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmCreateGamePicturesCaptionList, this.Name);
            if (currCaptionItem != null)
            {
                this.Text = currCaptionItem.ControlCaption;
            }

            // Walks the controls in tab order from the form; when GetNextControl returns null,
            // reading its Name throws, the catch sets ctrl to null and the loop ends.
            Control ctrl = this;
            while (ctrl != null)
            {
                try
                {
                    currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmCreateGamePicturesCaptionList, this.GetNextControl(ctrl, true).Name);
                    if (currCaptionItem != null)
                    {
                        // Goes through getCaption so "\n" in a caption becomes a line break.
                        this.GetNextControl(ctrl, true).Text = getCaption(currLanguage, currLanguage.FrmCreateGamePicturesCaptionList, this.GetNextControl(ctrl, true).Name);
                    }
                    ctrl = this.GetNextControl(ctrl, true);
                }
                catch (Exception ex)
                {
                    ctrl = null;
                }
            }
        }

        /// <summary>
        /// Returns "" when the list has no caption for the control name.
        /// </summary>
        private String getCaption(Language currLanguage, ArrayList CaptionList, String ControlName)
        {
            CaptionItem currCaptionItem = currLanguage.getControlCaption(CaptionList, ControlName);
            if (currCaptionItem != null)
            {
                String CaptionText = currCaptionItem.ControlCaption;
                CaptionText = CaptionText.Replace("\\n", Environment.NewLine);
                return CaptionText;
            }
            else
            {
                return "";
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Setting the flag first makes a running worker stop at its next file.
            importStopped = true;
            Close();
        }

        private void cmdImportStop_Click(object sender, EventArgs e)
        {
            // The worker reacts only at the next file boundary and then resets the UI itself.
            importStopped = true;
        }

        private void cboGameType_SelectedIndexChanged(object sender, EventArgs e)
        {
            currGameModList.ModList.Clear();
            switch (cboGameType.Text)
            {
                case "Battlefield 2":
                    // An unknown entry leaves the previous path and main mod name in place.
                    currGameModList.GamePath = bf2 == null ? "" : bf2.GameStartupPath;
                    currGameModList.MainModName = "bf2";
                    break;
                case "Battlefield 2142":
                    currGameModList.GamePath = bf2142 == null ? "" : bf2142.GameStartupPath;
                    currGameModList.MainModName = "bf2142";
                    break;
                default:
                    break;
            }
            // The list is rebuilt from the game path; each mod is then pre-checked, and flagged
            // for import, exactly when mapsIncomplete finds pictures missing.
            currGameModList.refreshModList(currLanguage.LanguageDev);
            lstMods.Items.Clear();
            Boolean importAllowed;
            foreach (GameMod item in currGameModList.ModList)
            {
                importAllowed = mapsIncomplete(item, currGameModList.MainModName);
                item.ImportPictures = importAllowed;
                lstMods.Items.Add(item.ModRealName, importAllowed);
            }
        }

        /// <summary>
        /// Returns true when the mod's image folder is missing or any file whose name contains
        /// "menuMap" but not "_sp_" has no matching JPEG, e.g. map file menuMap_x.png is looked for
        /// as &lt;modPath&gt;\&lt;map&gt;\maps\menuMap_x.jpg.
        /// </summary>
        private Boolean mapsIncomplete(GameMod currMod, String MainModName)
        {
            //base dir
            String modPath = Application.StartupPath;
            if (currMod.ModName.ToLower() != MainModName)
            {
                modPath = Application.StartupPath + "\\images\\" + MainModName + "\\" + currMod.ModName;
            }
            else
            {
                modPath = Application.StartupPath + "\\images\\" + currMod.ModName;
            }
            if (!Directory.Exists(modPath))
            {
                return true;
            }
            foreach (ModMap currMap in currMod.ModMaps)
            {
                foreach (String currFile in currMap.MapFiles)
                {
                    FileInfo item = new FileInfo(currFile);
                    String Filename = modPath + "\\" + currMap.MapName + "\\maps\\" + item.Name;
                    Filename = Filename.Replace(".png", ".jpg");
                    //spieler maps ausschließen
                    if (item.Name.IndexOf("_sp_") == -1)
                    {
                        if (item.Name.IndexOf("menuMap") != -1)
                        {
                            if (!File.Exists(Filename))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Empty handler attached to the status group's Enter event.
        /// </summary>
        private void groupBoxStatus_Enter(object sender, EventArgs e)
        {

        }
    }
}
