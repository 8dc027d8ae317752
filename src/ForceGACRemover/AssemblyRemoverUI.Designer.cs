namespace ForceGACRemover
{
    partial class AssemblyRemoverUI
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssemblyRemoverUI));
            this.btnRemove = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgrdasm = new System.Windows.Forms.DataGrid();
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openWithILDASMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkShowSelected = new System.Windows.Forms.CheckBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.lblResultCount = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.grpSearch = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.lblPbkey = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkCLR2 = new System.Windows.Forms.CheckBox();
            this.chkCLR4 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdasm)).BeginInit();
            this.menuGrid.SuspendLayout();
            this.grpSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(780, 578);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(163, 28);
            this.btnRemove.TabIndex = 8;
            this.btnRemove.Tag = "Remove selected assembly from GAC";
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dgrdasm);
            this.groupBox1.Controls.Add(this.chkShowSelected);
            this.groupBox1.Controls.Add(this.chkAll);
            this.groupBox1.Location = new System.Drawing.Point(8, 74);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(979, 497);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Assemblies";
            // 
            // dgrdasm
            // 
            this.dgrdasm.ContextMenuStrip = this.menuGrid;
            this.dgrdasm.DataMember = "";
            this.dgrdasm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrdasm.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgrdasm.Location = new System.Drawing.Point(4, 19);
            this.dgrdasm.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgrdasm.Name = "dgrdasm";
            this.dgrdasm.Size = new System.Drawing.Size(971, 474);
            this.dgrdasm.TabIndex = 8;
            // 
            // menuGrid
            // 
            this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openWithILDASMToolStripMenuItem});
            this.menuGrid.Name = "menuGrid";
            this.menuGrid.Size = new System.Drawing.Size(204, 28);
            this.menuGrid.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuGrid_ItemClicked);
            // 
            // openWithILDASMToolStripMenuItem
            // 
            this.openWithILDASMToolStripMenuItem.Name = "openWithILDASMToolStripMenuItem";
            this.openWithILDASMToolStripMenuItem.Size = new System.Drawing.Size(203, 24);
            this.openWithILDASMToolStripMenuItem.Text = "Open with ILDASM";
            // 
            // chkShowSelected
            // 
            this.chkShowSelected.Location = new System.Drawing.Point(273, -1);
            this.chkShowSelected.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkShowSelected.Name = "chkShowSelected";
            this.chkShowSelected.Size = new System.Drawing.Size(163, 21);
            this.chkShowSelected.TabIndex = 7;
            this.chkShowSelected.Text = "Show Selected Only";
            this.chkShowSelected.UseVisualStyleBackColor = true;
            this.chkShowSelected.Visible = false;
            this.chkShowSelected.CheckedChanged += new System.EventHandler(this.chkShowSelected_CheckedChanged);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(99, -1);
            this.chkAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(126, 21);
            this.chkAll.TabIndex = 4;
            this.chkAll.Text = "Select All/None";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // lblResultCount
            // 
            this.lblResultCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblResultCount.AutoSize = true;
            this.lblResultCount.Location = new System.Drawing.Point(8, 585);
            this.lblResultCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblResultCount.Name = "lblResultCount";
            this.lblResultCount.Size = new System.Drawing.Size(0, 17);
            this.lblResultCount.TabIndex = 11;
            this.lblResultCount.Visible = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(8, 20);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(109, 17);
            this.lblName.TabIndex = 12;
            this.lblName.Text = "Assembly Name";
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.chkCLR4);
            this.grpSearch.Controls.Add(this.chkCLR2);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.txtKey);
            this.grpSearch.Controls.Add(this.lblPbkey);
            this.grpSearch.Controls.Add(this.txtName);
            this.grpSearch.Controls.Add(this.lblName);
            this.grpSearch.Location = new System.Drawing.Point(8, 15);
            this.grpSearch.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpSearch.Size = new System.Drawing.Size(975, 44);
            this.grpSearch.TabIndex = 13;
            this.grpSearch.TabStop = false;
            this.grpSearch.Text = "Search";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(867, 13);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 28);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(419, 16);
            this.txtKey.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(132, 22);
            this.txtKey.TabIndex = 2;
            // 
            // lblPbkey
            // 
            this.lblPbkey.AutoSize = true;
            this.lblPbkey.Location = new System.Drawing.Point(335, 20);
            this.lblPbkey.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPbkey.Name = "lblPbkey";
            this.lblPbkey.Size = new System.Drawing.Size(74, 17);
            this.lblPbkey.TabIndex = 14;
            this.lblPbkey.Text = "Public Key";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(125, 16);
            this.txtName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(132, 22);
            this.txtName.TabIndex = 0;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(601, 578);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(163, 28);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Text = "Refresh List";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkCLR2
            // 
            this.chkCLR2.Checked = true;
            this.chkCLR2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCLR2.Location = new System.Drawing.Point(574, 16);
            this.chkCLR2.Margin = new System.Windows.Forms.Padding(4);
            this.chkCLR2.Name = "chkCLR2";
            this.chkCLR2.Size = new System.Drawing.Size(114, 21);
            this.chkCLR2.TabIndex = 9;
            this.chkCLR2.Text = "<= CLR 2.0";
            this.chkCLR2.UseVisualStyleBackColor = true;
            // 
            // chkCLR4
            // 
            this.chkCLR4.Checked = true;
            this.chkCLR4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCLR4.Location = new System.Drawing.Point(696, 15);
            this.chkCLR4.Margin = new System.Windows.Forms.Padding(4);
            this.chkCLR4.Name = "chkCLR4";
            this.chkCLR4.Size = new System.Drawing.Size(79, 21);
            this.chkCLR4.TabIndex = 15;
            this.chkCLR4.Text = "CLR 4";
            this.chkCLR4.UseVisualStyleBackColor = true;
            // 
            // AssemblyRemoverUI
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(996, 613);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.grpSearch);
            this.Controls.Add(this.lblResultCount);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(746, 636);
            this.Name = "AssemblyRemoverUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search & Remove Assemblies";
            this.Load += new System.EventHandler(this.AssemblyRemoverUI_Load);
            this.Shown += new System.EventHandler(this.AssemblyRemoverUI_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdasm)).EndInit();
            this.menuGrid.ResumeLayout(false);
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Label lblResultCount;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox grpSearch;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Label lblPbkey;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.CheckBox chkShowSelected;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DataGrid dgrdasm;
        private System.Windows.Forms.ContextMenuStrip menuGrid;
        private System.Windows.Forms.ToolStripMenuItem openWithILDASMToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkCLR4;
        private System.Windows.Forms.CheckBox chkCLR2;
    }
}
