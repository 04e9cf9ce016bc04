/*
 * Finds the next row of a server grid whose name or query address contains the typed text, then
 * selects that row and scrolls it into view. lastIndex holds the row after the last hit, so
 * repeated clicks step through the hits and return to the top after the last one; typing new text
 * or selecting another row restarts the search at row 0. The grid is read from currGrid, which has
 * to be set before the first search, and captions come from currLanguage in the same way as on the
 * other forms.
 */
using System;
using System.Windows.Forms;

namespace BFToolBox
{
    public partial class frmSearchServer : Form
    {
        /// <summary>
        /// Read on every search: column 0 as the server name, column 1 as the query IP.
        /// </summary>
        public DataGridView currGrid;

        /// <summary>
        /// One past the row of the last hit; 0 when the next search should start at the top.
        /// </summary>
        public int lastIndex = 0;
        public string lastIP = "";
        public string lastQPort = "";

        public Language currLanguage = new Language();

        public frmSearchServer()
        {
            InitializeComponent();
        }

        #region Button events

        private void cmdNext_Click(object sender, EventArgs e)
        {
            // An empty search box makes the button do nothing.
            if (txtSearchFor.Text != "")
            {
                int gridIndex = 0;
                bool found = false;

                if (currGrid.SelectedRows.Count > 0)
                {
                    // When the selected row is not the last hit, because the user picked another
                    // row, the search starts over from row 0 instead of continuing.
                    if (lastIndex != (currGrid.SelectedRows[0].Index + 1))
                    {
                        lastIndex = 0;
                    }
                }

                // Example: with 5 rows and the last hit at row 4, lastIndex is 5, equal to
                // Rows.Count, so the search starts again at row 0.
                if (lastIndex == currGrid.Rows.Count)
                {
                    gridIndex = 0;
                }
                else
                {
                    gridIndex = lastIndex;
                }


                for (int x = gridIndex; x < currGrid.Rows.Count; x++)
                {
                    String detailServerName = currGrid[0, x].Value.ToString();
                    String detailQueryIP = currGrid[1, x].Value.ToString();
                    String searchFor = txtSearchFor.Text;

                    // Only the name is upper-cased; the IP column is compared with the upper-cased
                    // search text as it stands.
                    if (chkCaseSensitive.Checked == false)
                    {
                        detailServerName = detailServerName.ToUpper();
                        searchFor = searchFor.ToUpper();
                    }

                    // The single | evaluates both tests; a hit in either column counts.
                    if ((detailServerName.IndexOf(searchFor) != -1) | (detailQueryIP.IndexOf(searchFor) != -1))
                    {
                        // Mono keeps the rows selected before even without MultiSelect.
                        currGrid.ClearSelection();
                        currGrid.Rows[x].Selected = true;
                        currGrid.FirstDisplayedScrollingRowIndex = x;

                        // Stored as one past the hit, so the next click starts on the following
                        // row.
                        lastIndex = currGrid.SelectedRows[0].Index + 1;

                        found = true;

                        break;
                    }
                    else
                    {
                        // Reaching the last row without a hit resets lastIndex, so the next click
                        // searches from the top; a search that began mid-grid does not go back to
                        // the top within this click.
                        if ((x == currGrid.Rows.Count-1) && !found)
                        {
                            lastIndex = 0;
                        }
                    }
                }
            }
        }

        #endregion

        #region Form events

        private void txtSearchFor_TextChanged(object sender, EventArgs e)
        {
            // New search text restarts the search at row 0.
            lastIndex = 0;
        }

        private void frmSearchServer_Load(object sender, EventArgs e)
        {
            // Puts the cursor in the search box so the user can start typing at once.
            this.txtSearchFor.Focus();
            this.txtSearchFor.Select();

            setLanguage();
        }

        #endregion

        #region General events

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Set Language

        private void setLanguage()
        {
            CaptionItem currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmSearchServerCaptionList, this.Name);

            if (currCaptionItem != null)
            {
                this.Text = currCaptionItem.ControlCaption;
            }

            Control lastControl = this;

            try
            {
                // Past the last control GetNextControl returns null and reading Name throws; the
                // catch below is what ends this loop.
                while (lastControl != null)
                {
                    currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmSearchServerCaptionList, this.GetNextControl(lastControl, true).Name);

                    if (currCaptionItem != null)
                    {
                        this.GetNextControl(lastControl, true).Text = currCaptionItem.ControlCaption;
                    }

                    lastControl = this.GetNextControl(lastControl, true);
                }
            }
            catch (Exception)
            {
                lastControl = null;
            }


        }

        #endregion



    }
}
