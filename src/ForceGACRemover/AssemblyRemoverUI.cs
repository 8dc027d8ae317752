/*
 * A form that lists assemblies from one or both cache folders in a DataGrid, filters them by name,
 * public key and runtime folder, and deletes the rows marked for removal. LoadGrid builds a
 * DataTable through AssemblySearch, and bindGrid binds its DataView, restyles the columns and
 * updates the count. The bound DataView is the state shared by every handler: each one reads it
 * back from dgrdasm.DataSource, unbinds it, changes its RowFilter or its remove flags, and rebinds
 * it. The list is loaded only when the first search runs or when Refresh is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Data;
using System.Text.RegularExpressions;
using GACBrowser.Properties;

namespace ForceGACRemover
{
    public partial class AssemblyRemoverUI : Form
    {
        /// <summary>
        /// Set by LoadGrid, so that only the first search reads the folders from disk.
        /// </summary>
        private bool isGridLoaded;
        /// <summary>
        /// Root of the CLR 2.0 cache. It is set even when the folder is missing, and the unchecked
        /// box then keeps it out of loading.
        /// </summary>
        private string path2;
        private string path4;

        /// <summary>
        /// Exact, case-sensitive public key strings whose rows btnRemove_Click skips even when they
        /// are marked.
        /// </summary>
        private List<string> bannedForDeletePublicKey = new List<string>();

        public AssemblyRemoverUI()
        {
            InitializeComponent();
            // The cache folder sits under the Windows folder: the WindowsFolder setting, or when
            // that is empty the parent of the system folder. For example,
            // C:\Windows\System32 gives C:\Windows\assembly. If the folder is missing, the box is
            // unchecked and disabled, so GetGACDir returns null.
            string windowsFolder = Settings.Default.WindowsFolder;
            if (String.IsNullOrEmpty(windowsFolder))
            {
                windowsFolder = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.System)).Parent.FullName;
            }
            string dotNetAssemblyFolder = Path.Combine(windowsFolder, "assembly");

            if (!Directory.Exists(dotNetAssemblyFolder))
            {
                chkCLR2.Checked = false;
                chkCLR2.Enabled = false;
            }
            path2 = Path.Combine(windowsFolder, "assembly");

            // The CLR 4 cache sits under Microsoft.NET\assembly in the same Windows folder. It is
            // checked the same way.
            dotNetAssemblyFolder = Path.Combine(windowsFolder, "Microsoft.NET", "assembly");
            if (!Directory.Exists(dotNetAssemblyFolder))
            {
                chkCLR4.Checked = false;
                chkCLR4.Enabled = false;
            }
            path4 = Path.Combine(windowsFolder, "Microsoft.NET", "assembly");


            bannedForDeletePublicKey.Add("b77a5c561934e089");
            bannedForDeletePublicKey.Add("b03f5f7f11d50a3a");
            bannedForDeletePublicKey.Add("89845dcd8080cc91");
            bannedForDeletePublicKey.Add("71e9bce111e9429c");
            bannedForDeletePublicKey.Add("31bf3856ad364e35");

        }

        private void AssemblyRemoverUI_Load(object sender, EventArgs e)
        {
            isGridLoaded = false;

        }

        /// <summary>
        /// Reloads from the folders whose boxes are checked; GetGACDir and GetGACDir4 pass null for
        /// an unchecked one. The new view has no RowFilter until FilterAssemblies runs.
        /// </summary>
        public void LoadGrid()
        {
            isGridLoaded = true;
            AssemblySearch AssembliesSearchInstance = new AssemblySearch();
            DataTable assemblyLoadInfos = AssembliesSearchInstance.GetAssemblyList(GetGACDir(), GetGACDir4());
            bindGrid(assemblyLoadInfos.DefaultView);
        }

        /// <summary>
        /// Rebinding resets the column styles, so setTableStyle and the count must run after each
        /// new DataSource is set.
        /// </summary>
        public void bindGrid(DataView assemblies)
        {
            dgrdasm.DataSource = null;
            dgrdasm.Refresh();

            dgrdasm.DataSource = assemblies;
            setTableStyle();
            dgrdasm.Refresh();
            setResultCount();
        }

        private void setTableStyle()
        {
            DataGridTableStyle ts = new DataGridTableStyle();
            // DataMember is empty, so the style maps to the bound DataView and the grid fills
            // GridColumnStyles from its columns.
            ts.MappingName = dgrdasm.DataMember;

            dgrdasm.TableStyles.Clear();
            dgrdasm.TableStyles.Add(ts);

            #region Grid Column Widths
            // Columns are addressed by the Constants positions, so these must match the column
            // order of the table from GetAssemblyList. A width of 0 hides the directory columns,
            // which are still read for removal and ILDASM.
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxDirectory].Width = 0;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxBackUpDir].Width = 0;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxRemove].HeaderText = "";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxAssmeblyName].HeaderText = "Assembly Name";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxPublicKey].HeaderText = "Public Key";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxCulture].HeaderText = "Culture";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxProcessArchitecture].HeaderText = "Architecture";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxVersion].HeaderText = "Version";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxLastModified].HeaderText = "Last Modified";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxCLRVersion].HeaderText = "CLR";

            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxAssmeblyName].ReadOnly = true;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxPublicKey].ReadOnly = true;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxCulture].ReadOnly = true;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxProcessArchitecture].ReadOnly = true;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxVersion].ReadOnly = true;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxLastModified].ReadOnly = true;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxDirectory].ReadOnly = true;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxBackUpDir].ReadOnly = true;

            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxAssmeblyName].NullText = "";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxPublicKey].NullText = "";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxCulture].NullText = "";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxProcessArchitecture].NullText = "";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxVersion].NullText = "";
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxLastModified].NullText = "";
            ((DataGridTextBoxColumn)dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxLastModified]).Format = "G";
            ((DataGridBoolColumn)dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxRemove])
                .AllowNull = false;

            // Gives the checkbox column a narrow fixed width; the columns not set here keep the
            // default width.
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxRemove].Width = 25;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxAssmeblyName].Width = 225;
            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxCulture].Width = 50;

            dgrdasm.TableStyles[0].GridColumnStyles[Constants.grdIndxLastModified].Width = 125;
            #endregion
        }

        /// <summary>
        /// Once a row is selected, its remove flag is set to true, and deselecting it never clears
        /// the flag. This is because the stored value is ORed with the selection state. A cell
        /// whose value is null is left alone.
        /// </summary>
        private void grdAssemblies_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Cells[Constants.grdIndxRemove] != null && e.Row.Cells[Constants.grdIndxRemove].Value != null)
            {
                e.Row.Cells[Constants.grdIndxRemove].Value = ((bool)e.Row.Cells[Constants.grdIndxRemove].Value || e.Row.Selected);
            }

        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int deleteCount = 0;
            if (MessageBox.Show("The assemblies you've selected will be permanently removed from GAC. Application doesn't back-up anyting. \n Are you sure about this? ", "Confirmation",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }


            // Nothing is bound before the first search, so there is nothing to remove.
            DataView gridData = (DataView)dgrdasm.DataSource;
            if (gridData == null) { return; }
            dgrdasm.DataSource = null;
            int gridDataCount = gridData.Count;
            // The index advances only when a row stays. A removed row leaves the view, and the
            // next row then moves into the same index. For example, with rows A, B and C where
            // only A is marked: at i=0, A is deleted and the count drops to 2. At i=0 again, B is
            // checked, then C at i=1.
            for (int i = 0; i < gridDataCount; )
            {
                DataRow dr = gridData[i].Row;
                // A row is deleted only when it is marked and its key is not in
                // bannedForDeletePublicKey. Other rows are skipped without a message.
                if (Convert.ToBoolean(dr[Constants.grdColRemove]) && !bannedForDeletePublicKey.Contains(dr[Constants.grdColPublicKey].ToString()))
                {
                    try
                    {
                        // The directory column, not the display name, is what gets passed as the
                        // first argument.
                        AssemblyRemove.RemoveDir(dr[Constants.grdColDirectory].ToString(),
                                                    dr[Constants.grdColVersion].ToString(),
                                                    dr[Constants.grdColPublicKey].ToString(),
                                                    dr[Constants.grdColCulture].ToString());
                        // The row is dropped only after the deletion succeeded. A failed row stays
                        // listed, and the index moves past it.
                        gridData.Table.Rows.Remove(dr);
                        gridDataCount--;
                        deleteCount++;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Cannot Remove Assembly " + dr[Constants.grdColAssmeblyName].ToString());
                        i++;
                    }
                }
                else
                {
                    i++;
                }
            }
            MessageBox.Show(deleteCount.ToString() + " assemblies removed from GAC. Note that assemblies installed with .NET Framework cannot be removed.", "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Rebinding restores the grid that was unbound at the start of the loop, with the
            // count now lowered by the number of removed rows.
            bindGrid(gridData);
        }

        /// <summary>
        /// Sets the flag on every row of the table, including rows that the current filter hides.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (dgrdasm == null)
            {
                return;
            }
            DataView gridData = (DataView)dgrdasm.DataSource;
            if (gridData == null) { return; }
            dgrdasm.DataSource = null;
            foreach (DataRow dr in gridData.Table.Rows)
            {
                dr[Constants.grdColRemove] = chkAll.Checked;
            }
            bindGrid(gridData);
        }

        /// <summary>
        /// Shows the number of rows that pass the current RowFilter, or 0 when nothing is bound.
        /// </summary>
        private void setResultCount()
        {
            if (dgrdasm == null) { return; }
            DataView gridData = (DataView)dgrdasm.DataSource;
            dgrdasm.CaptionText = " Result Count: " + (gridData == null ? 0 : gridData.Count);
            lblResultCount.Text = dgrdasm.CaptionText;
        }

        /// <summary>
        /// A null result tells GetAssemblyList to skip this runtime's folder.
        /// </summary>
        private DirectoryInfo GetGACDir()
        {
            if (!chkCLR2.Checked) return null;

            return new DirectoryInfo(path2);
        }
        private DirectoryInfo GetGACDir4()
        {
            if (!chkCLR4.Checked) return null;

            return new DirectoryInfo(path4);
        }
        /// <summary>
        /// The button is disabled while loading and filtering run on the UI thread.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {

            var text = btnSearch.Text;
            btnSearch.Enabled = false;
            if (!isGridLoaded)
                LoadGrid();

            // A new search clears every remove flag, so rows marked under an earlier filter are
            // not removed by accident.
            FilterAssemblies(true);
            Thread.Sleep(100);
            btnSearch.Text = text;
            btnSearch.Enabled = true;

        }

        private void AssemblyRemoverUI_Shown(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        /// <summary>
        /// The DataSource is null while the view is being changed. So the CheckedChanged handlers
        /// fired by the assignments below find nothing bound and return early, instead of filtering
        /// or rebinding in the middle of the change.
        /// </summary>
        private void FilterAssemblies(bool clearSelection)
        {
            DataView assemblyInfos = (DataView)dgrdasm.DataSource;

            if (assemblyInfos == null)
            {
                return;
            }

            dgrdasm.DataSource = null;

            SetSearchFilter(assemblyInfos);


            // The show-selected condition is added only in the branch that keeps the flags. After
            // clearing, no row would pass it.
            if (clearSelection)
            {
                // Clear Selection
                foreach (DataRow dr in assemblyInfos.Table.Rows)
                {
                    dr[Constants.grdColRemove] = false;
                }

                chkShowSelected.Checked = false;
                chkAll.Checked = false;
            }
            else
            {
                if (chkShowSelected.Checked)
                {
                    // Relies on SetSearchFilter having just rebuilt the filter, so this condition
                    // is appended once and not repeated.
                    assemblyInfos.RowFilter += " AND " + Constants.grdColRemove + " = True";
                }
            }
            bindGrid(assemblyInfos);
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubling single quotes keeps a quote in the text from ending the filter literal, and
            // brackets make the like pattern's own characters literal. For example, a'b[c becomes
            // a''b[[]c.
            return value == null ? value : Regex.Replace(value, @"[\[\]*%]", "[$0]").Replace("'", "''");
        }

        private void SetSearchFilter(DataView assemblyInfos)
        {
            // Replaces any earlier filter. Blank boxes give like '%%', which matches every
            // non-null value. For example, a name of Sys with no key gives a name filter of like
            // '%Sys%' and a key filter of like '%%'.
            assemblyInfos.RowFilter = " " + Constants.grdColAssmeblyName + " like '%" + EscapeFilterValue(txtName.Text.Trim()) + "%' AND " + Constants.grdColPublicKey + " like '%" + EscapeFilterValue(txtKey.Text.Trim()) + "%' ";


            // An unchecked runtime hides the rows whose directory starts with that root. This
            // matters after a refresh, when the rows that were loaded earlier are still in the
            // table.
            if (!chkCLR2.Checked)
            {
                assemblyInfos.RowFilter += " AND " + Constants.grdColDirectory + " not like '" + EscapeFilterValue(path2) + "%' ";

            }
            if (!chkCLR4.Checked)
            {
                assemblyInfos.RowFilter += " AND " + Constants.grdColDirectory + " not like '" + EscapeFilterValue(path4) + "%' ";
            }
        }

        private void chkShowSelected_CheckedChanged(object sender, EventArgs e)
        {
            FilterAssemblies(false);
        }

        /// <summary>
        /// Reloads the folders, then applies the current search boxes and show-selected setting to
        /// the new view.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadGrid();
            FilterAssemblies(false);
        }

        private void dgrdasm_Click(object sender, EventArgs e)
        {
            
        }

        private void menuGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // CurrentRowIndex is below zero when the grid has no current row.
            if (dgrdasm.DataSource == null || dgrdasm.CurrentRowIndex < 0) return;

            if (MessageBox.Show("Deassemble selected assembly?", "Confirmation",
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    // The cell values are read by grid position from the current row and passed to
                    // AssemblySearch.ildasm.
                    AssemblySearch.ildasm(dgrdasm[dgrdasm.CurrentRowIndex, Constants.grdIndxDirectory].ToString(),
                        dgrdasm[dgrdasm.CurrentRowIndex, Constants.grdIndxVersion].ToString(),
                        dgrdasm[dgrdasm.CurrentRowIndex, Constants.grdIndxPublicKey].ToString(),
                        dgrdasm[dgrdasm.CurrentRowIndex, Constants.grdIndxCulture].ToString());
                }
                catch (Exception)
                {
                    // Any exception from ildasm ends up here with the same message about the path.
                    MessageBox.Show("Error: Improper Command. Try setting proper Environment Variable $path so 'ildasm' can work.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

    }
}
