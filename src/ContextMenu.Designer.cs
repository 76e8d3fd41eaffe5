namespace WindowGrid
{
    partial class ContextMenu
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label_WindowGrid = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.table_Settings_Container = new System.Windows.Forms.TableLayoutPanel();
            this.button_Settings = new System.Windows.Forms.Button();
            this.panel_Settings = new System.Windows.Forms.Panel();
            this.table_Settings = new System.Windows.Forms.TableLayoutPanel();
            this.label_Grid = new System.Windows.Forms.Label();
            this.flow_Grid = new System.Windows.Forms.FlowLayoutPanel();
            this.numeric_GridX = new System.Windows.Forms.NumericUpDown();
            this.label_X = new System.Windows.Forms.Label();
            this.numeric_GridY = new System.Windows.Forms.NumericUpDown();
            this.check_AutoStart = new System.Windows.Forms.CheckBox();
            this.check_AeroShake = new System.Windows.Forms.CheckBox();
            this.check_Admin = new System.Windows.Forms.CheckBox();
            this.label_Restart = new System.Windows.Forms.Label();
            this.table_Help_Container = new System.Windows.Forms.TableLayoutPanel();
            this.button_Help = new System.Windows.Forms.Button();
            this.panel_Help = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Usage = new System.Windows.Forms.Label();
            this.text_Help = new System.Windows.Forms.TextBox();
            this.label_Path = new System.Windows.Forms.Label();
            this.text_Path = new System.Windows.Forms.TextBox();
            this.button_Exit = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.binding_Settings = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.table_Settings_Container.SuspendLayout();
            this.panel_Settings.SuspendLayout();
            this.table_Settings.SuspendLayout();
            this.flow_Grid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_GridX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_GridY)).BeginInit();
            this.table_Help_Container.SuspendLayout();
            this.panel_Help.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binding_Settings)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label_WindowGrid, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_Version, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.table_Settings_Container, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.table_Help_Container, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.button_Exit, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 357);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label_WindowGrid
            // 
            this.label_WindowGrid.AutoSize = true;
            this.label_WindowGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_WindowGrid.Font = new System.Drawing.Font("Consolas", 15.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_WindowGrid.Location = new System.Drawing.Point(1, 1);
            this.label_WindowGrid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.label_WindowGrid.Name = "label_WindowGrid";
            this.label_WindowGrid.Size = new System.Drawing.Size(298, 24);
            this.label_WindowGrid.TabIndex = 0;
            this.label_WindowGrid.Text = "WindowGrid";
            this.label_WindowGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Version.Location = new System.Drawing.Point(1, 32);
            this.label_Version.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(298, 15);
            this.label_Version.TabIndex = 6;
            this.label_Version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // table_Settings_Container
            // 
            this.table_Settings_Container.AutoSize = true;
            this.table_Settings_Container.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table_Settings_Container.ColumnCount = 1;
            this.table_Settings_Container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table_Settings_Container.Controls.Add(this.button_Settings, 0, 0);
            this.table_Settings_Container.Controls.Add(this.panel_Settings, 0, 1);
            this.table_Settings_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table_Settings_Container.Location = new System.Drawing.Point(1, 51);
            this.table_Settings_Container.Margin = new System.Windows.Forms.Padding(0);
            this.table_Settings_Container.Name = "table_Settings_Container";
            this.table_Settings_Container.RowCount = 2;
            this.table_Settings_Container.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Settings_Container.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Settings_Container.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table_Settings_Container.Size = new System.Drawing.Size(298, 129);
            this.table_Settings_Container.TabIndex = 5;
            // 
            // button_Settings
            // 
            this.button_Settings.AutoSize = true;
            this.button_Settings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_Settings.BackColor = System.Drawing.Color.Black;
            this.button_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Settings.FlatAppearance.BorderSize = 0;
            this.button_Settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Settings.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            this.button_Settings.ForeColor = System.Drawing.Color.White;
            this.button_Settings.Location = new System.Drawing.Point(0, 0);
            this.button_Settings.Margin = new System.Windows.Forms.Padding(0);
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.Size = new System.Drawing.Size(298, 25);
            this.button_Settings.TabIndex = 2;
            this.button_Settings.Tag = "panel_Settings";
            this.button_Settings.Text = "Settings";
            this.button_Settings.UseVisualStyleBackColor = false;
            this.button_Settings.Click += new System.EventHandler(this.ToggleContainer);
            // 
            // panel_Settings
            // 
            this.panel_Settings.AutoSize = true;
            this.panel_Settings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel_Settings.Controls.Add(this.table_Settings);
            this.panel_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Settings.Location = new System.Drawing.Point(0, 25);
            this.panel_Settings.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Settings.Name = "panel_Settings";
            this.panel_Settings.Padding = new System.Windows.Forms.Padding(3);
            this.panel_Settings.Size = new System.Drawing.Size(298, 104);
            this.panel_Settings.TabIndex = 3;
            // 
            // table_Settings
            // 
            this.table_Settings.AutoSize = true;
            this.table_Settings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table_Settings.ColumnCount = 2;
            this.table_Settings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table_Settings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table_Settings.Controls.Add(this.label_Grid, 0, 0);
            this.table_Settings.Controls.Add(this.flow_Grid, 1, 0);
            this.table_Settings.Controls.Add(this.check_AutoStart, 0, 1);
            this.table_Settings.Controls.Add(this.check_AeroShake, 0, 2);
            this.table_Settings.Controls.Add(this.check_Admin, 0, 3);
            this.table_Settings.Controls.Add(this.label_Restart, 0, 4);
            this.table_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table_Settings.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.table_Settings.Location = new System.Drawing.Point(3, 3);
            this.table_Settings.Margin = new System.Windows.Forms.Padding(0);
            this.table_Settings.Name = "table_Settings";
            this.table_Settings.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.table_Settings.RowCount = 5;
            this.table_Settings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Settings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Settings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Settings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Settings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Settings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table_Settings.Size = new System.Drawing.Size(292, 98);
            this.table_Settings.TabIndex = 0;
            // 
            // label_Grid
            // 
            this.label_Grid.AutoSize = true;
            this.label_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Grid.Location = new System.Drawing.Point(3, 3);
            this.label_Grid.Name = "label_Grid";
            this.label_Grid.Size = new System.Drawing.Size(180, 19);
            this.label_Grid.TabIndex = 0;
            this.label_Grid.Text = "Grid";
            // 
            // flow_Grid
            // 
            this.flow_Grid.AutoSize = true;
            this.flow_Grid.Controls.Add(this.numeric_GridX);
            this.flow_Grid.Controls.Add(this.label_X);
            this.flow_Grid.Controls.Add(this.numeric_GridY);
            this.flow_Grid.Location = new System.Drawing.Point(189, 3);
            this.flow_Grid.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.flow_Grid.Name = "flow_Grid";
            this.flow_Grid.Size = new System.Drawing.Size(100, 19);
            this.flow_Grid.TabIndex = 1;
            this.flow_Grid.WrapContents = false;
            // 
            // numeric_GridX
            // 
            this.numeric_GridX.AllowDrop = true;
            this.numeric_GridX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.numeric_GridX.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.binding_Settings, "GridX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numeric_GridX.Location = new System.Drawing.Point(0, 0);
            this.numeric_GridX.Margin = new System.Windows.Forms.Padding(0);
            this.numeric_GridX.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.numeric_GridX.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numeric_GridX.Name = "numeric_GridX";
            this.numeric_GridX.Size = new System.Drawing.Size(40, 19);
            this.numeric_GridX.TabIndex = 0;
            this.numeric_GridX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_GridX.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label_X
            // 
            this.label_X.AutoSize = true;
            this.label_X.Location = new System.Drawing.Point(43, 0);
            this.label_X.Name = "label_X";
            this.label_X.Size = new System.Drawing.Size(14, 15);
            this.label_X.TabIndex = 1;
            this.label_X.Text = "x";
            // 
            // numeric_GridY
            // 
            this.numeric_GridY.AllowDrop = true;
            this.numeric_GridY.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.numeric_GridY.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.binding_Settings, "GridY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numeric_GridY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numeric_GridY.Location = new System.Drawing.Point(60, 0);
            this.numeric_GridY.Margin = new System.Windows.Forms.Padding(0);
            this.numeric_GridY.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.numeric_GridY.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numeric_GridY.Name = "numeric_GridY";
            this.numeric_GridY.Size = new System.Drawing.Size(40, 19);
            this.numeric_GridY.TabIndex = 2;
            this.numeric_GridY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_GridY.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // check_AutoStart
            // 
            this.check_AutoStart.AutoSize = true;
            this.check_AutoStart.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.table_Settings.SetColumnSpan(this.check_AutoStart, 2);
            this.check_AutoStart.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.binding_Settings, "AutoStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.check_AutoStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.check_AutoStart.Location = new System.Drawing.Point(3, 22);
            this.check_AutoStart.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.check_AutoStart.Name = "check_AutoStart";
            this.check_AutoStart.Size = new System.Drawing.Size(286, 19);
            this.check_AutoStart.TabIndex = 2;
            this.check_AutoStart.Text = "Auto Start";
            this.toolTip.SetToolTip(this.check_AutoStart, "Starts WindowGrid on Windows logon.");
            this.check_AutoStart.UseVisualStyleBackColor = true;
            // 
            // check_AeroShake
            // 
            this.check_AeroShake.AutoSize = true;
            this.check_AeroShake.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.table_Settings.SetColumnSpan(this.check_AeroShake, 2);
            this.check_AeroShake.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.binding_Settings, "AeroShake", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.check_AeroShake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.check_AeroShake.Location = new System.Drawing.Point(3, 41);
            this.check_AeroShake.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.check_AeroShake.Name = "check_AeroShake";
            this.check_AeroShake.Size = new System.Drawing.Size(286, 19);
            this.check_AeroShake.TabIndex = 3;
            this.check_AeroShake.Text = "Disable Aero Shake *";
            this.toolTip.SetToolTip(this.check_AeroShake, "When Aero Shake is enabled, shaking a window while moving it minimizes all other windows.");
            this.check_AeroShake.UseVisualStyleBackColor = true;
            // 
            // check_Admin
            // 
            this.check_Admin.AutoSize = true;
            this.check_Admin.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.table_Settings.SetColumnSpan(this.check_Admin, 2);
            this.check_Admin.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.binding_Settings, "Admin", true));
            this.check_Admin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.check_Admin.Enabled = false;
            this.check_Admin.Location = new System.Drawing.Point(3, 60);
            this.check_Admin.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.check_Admin.Name = "check_Admin";
            this.check_Admin.Size = new System.Drawing.Size(286, 19);
            this.check_Admin.TabIndex = 4;
            this.check_Admin.TabStop = false;
            this.check_Admin.Text = "Is Administrator";
            this.check_Admin.UseVisualStyleBackColor = true;
            // 
            // label_Restart
            // 
            this.label_Restart.AutoSize = true;
            this.table_Settings.SetColumnSpan(this.label_Restart, 2);
            this.label_Restart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Restart.Font = new System.Drawing.Font("Consolas", 8F);
            this.label_Restart.Location = new System.Drawing.Point(3, 82);
            this.label_Restart.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label_Restart.Name = "label_Restart";
            this.label_Restart.Size = new System.Drawing.Size(286, 13);
            this.label_Restart.TabIndex = 5;
            this.label_Restart.Text = "* Restart\\Relogin Required";
            // 
            // table_Help_Container
            // 
            this.table_Help_Container.AutoSize = true;
            this.table_Help_Container.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table_Help_Container.ColumnCount = 1;
            this.table_Help_Container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table_Help_Container.Controls.Add(this.button_Help, 0, 0);
            this.table_Help_Container.Controls.Add(this.panel_Help, 0, 1);
            this.table_Help_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table_Help_Container.Location = new System.Drawing.Point(1, 181);
            this.table_Help_Container.Margin = new System.Windows.Forms.Padding(0);
            this.table_Help_Container.Name = "table_Help_Container";
            this.table_Help_Container.RowCount = 2;
            this.table_Help_Container.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Help_Container.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table_Help_Container.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table_Help_Container.Size = new System.Drawing.Size(298, 149);
            this.table_Help_Container.TabIndex = 4;
            // 
            // button_Help
            // 
            this.button_Help.AutoSize = true;
            this.button_Help.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_Help.BackColor = System.Drawing.Color.Black;
            this.button_Help.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Help.FlatAppearance.BorderSize = 0;
            this.button_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Help.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            this.button_Help.ForeColor = System.Drawing.Color.White;
            this.button_Help.Location = new System.Drawing.Point(0, 0);
            this.button_Help.Margin = new System.Windows.Forms.Padding(0);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(298, 25);
            this.button_Help.TabIndex = 2;
            this.button_Help.Tag = "panel_Help";
            this.button_Help.Text = "Help";
            this.button_Help.UseVisualStyleBackColor = false;
            this.button_Help.Click += new System.EventHandler(this.ToggleContainer);
            // 
            // panel_Help
            // 
            this.panel_Help.AutoSize = true;
            this.panel_Help.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel_Help.Controls.Add(this.tableLayoutPanel2);
            this.panel_Help.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Help.Location = new System.Drawing.Point(0, 25);
            this.panel_Help.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Help.Name = "panel_Help";
            this.panel_Help.Padding = new System.Windows.Forms.Padding(3);
            this.panel_Help.Size = new System.Drawing.Size(298, 124);
            this.panel_Help.TabIndex = 4;
            this.panel_Help.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label_Usage, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.text_Help, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label_Path, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.text_Path, 0, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(292, 118);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // label_Usage
            // 
            this.label_Usage.AutoSize = true;
            this.label_Usage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Usage.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Usage.Location = new System.Drawing.Point(3, 3);
            this.label_Usage.Name = "label_Usage";
            this.label_Usage.Size = new System.Drawing.Size(286, 15);
            this.label_Usage.TabIndex = 0;
            this.label_Usage.Text = "Usage";
            // 
            // text_Help
            // 
            this.text_Help.BackColor = System.Drawing.Color.White;
            this.text_Help.Dock = System.Windows.Forms.DockStyle.Top;
            this.text_Help.Font = new System.Drawing.Font("Consolas", 8F);
            this.text_Help.Location = new System.Drawing.Point(3, 21);
            this.text_Help.Multiline = true;
            this.text_Help.Name = "text_Help";
            this.text_Help.ReadOnly = true;
            this.text_Help.Size = new System.Drawing.Size(286, 50);
            this.text_Help.TabIndex = 3;
            this.text_Help.TabStop = false;
            this.text_Help.Text = "When moving a window by the title bar:\r\n  Right Click - Enable\\Disable grid lock.\r\n  Escape      - Cancel.";
            // 
            // label_Path
            // 
            this.label_Path.AutoSize = true;
            this.label_Path.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Path.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Path.Location = new System.Drawing.Point(3, 74);
            this.label_Path.Name = "label_Path";
            this.label_Path.Size = new System.Drawing.Size(286, 15);
            this.label_Path.TabIndex = 4;
            this.label_Path.Text = "Application Path";
            // 
            // text_Path
            // 
            this.text_Path.BackColor = System.Drawing.Color.White;
            this.text_Path.Dock = System.Windows.Forms.DockStyle.Top;
            this.text_Path.Font = new System.Drawing.Font("Consolas", 8F);
            this.text_Path.Location = new System.Drawing.Point(3, 92);
            this.text_Path.Name = "text_Path";
            this.text_Path.ReadOnly = true;
            this.text_Path.Size = new System.Drawing.Size(286, 20);
            this.text_Path.TabIndex = 5;
            this.text_Path.TabStop = false;
            this.text_Path.DoubleClick += new System.EventHandler(this.text_Path_DoubleClick);
            // 
            // button_Exit
            // 
            this.button_Exit.AutoSize = true;
            this.button_Exit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_Exit.BackColor = System.Drawing.Color.Black;
            this.button_Exit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Exit.FlatAppearance.BorderSize = 0;
            this.button_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Exit.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Exit.ForeColor = System.Drawing.Color.White;
            this.button_Exit.Location = new System.Drawing.Point(1, 331);
            this.button_Exit.Margin = new System.Windows.Forms.Padding(0);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(298, 25);
            this.button_Exit.TabIndex = 3;
            this.button_Exit.Text = "Exit";
            this.button_Exit.UseVisualStyleBackColor = false;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 0;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // binding_Settings
            // 
            this.binding_Settings.DataSource = typeof(WindowGrid.Settings);
            // 
            // ContextMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "ContextMenu";
            this.Size = new System.Drawing.Size(300, 357);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.table_Settings_Container.ResumeLayout(false);
            this.table_Settings_Container.PerformLayout();
            this.panel_Settings.ResumeLayout(false);
            this.panel_Settings.PerformLayout();
            this.table_Settings.ResumeLayout(false);
            this.table_Settings.PerformLayout();
            this.flow_Grid.ResumeLayout(false);
            this.flow_Grid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_GridX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_GridY)).EndInit();
            this.table_Help_Container.ResumeLayout(false);
            this.table_Help_Container.PerformLayout();
            this.panel_Help.ResumeLayout(false);
            this.panel_Help.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binding_Settings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label_WindowGrid;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.TableLayoutPanel table_Help_Container;
        private System.Windows.Forms.Button button_Help;
        private System.Windows.Forms.TableLayoutPanel table_Settings_Container;
        private System.Windows.Forms.Button button_Settings;
        private System.Windows.Forms.Panel panel_Settings;
        private System.Windows.Forms.TableLayoutPanel table_Settings;
        private System.Windows.Forms.Label label_Grid;
        private System.Windows.Forms.FlowLayoutPanel flow_Grid;
        private System.Windows.Forms.NumericUpDown numeric_GridX;
        private System.Windows.Forms.Label label_X;
        private System.Windows.Forms.NumericUpDown numeric_GridY;
        private System.Windows.Forms.CheckBox check_AutoStart;
        private System.Windows.Forms.CheckBox check_AeroShake;
        private System.Windows.Forms.CheckBox check_Admin;
        private System.Windows.Forms.Label label_Restart;
        private System.Windows.Forms.Panel panel_Help;
        private System.Windows.Forms.BindingSource binding_Settings;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label_Usage;
        private System.Windows.Forms.TextBox text_Help;
        private System.Windows.Forms.Label label_Path;
        private System.Windows.Forms.TextBox text_Path;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
