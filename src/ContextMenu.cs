/*
 * Hosts the settings and help menu as a user control: the constructor binds its check boxes and
 * grid fields to the shared Settings instance, header buttons show or hide their panel, and
 * OnMenuClosed saves settings and restores the default panels.
 */
using System;
using System.Windows.Forms;

namespace WindowGrid
{
    public partial class ContextMenu : UserControl
    {
        public ContextMenu()
        {
            InitializeComponent();

            // Replaces the design-time type with the live instance so bound controls read and
            // write real settings.
            binding_Settings.DataSource = Settings.Instance;
            label_Version.Text          = AssemblyUtility.Version;
            text_Path   .Text           = AssemblyUtility.CommonPath;
        }

        private void ToggleContainer(object sender, EventArgs e)
        {
            // Tag names the panel to flip, such as "panel_Help"; Find searches nested controls
            // too.
            foreach (Control control in this.Controls.Find((sender as Control).Tag as string, true))
            {
                control.Visible = !control.Visible;
            }
        }

        public NumericUpDown GridX    { get { return numeric_GridX; } }
        public NumericUpDown GridY    { get { return numeric_GridY; } }
        public CheckBox AutoStart     { get { return  check_AutoStart; } }
        public CheckBox AeroShake     { get { return  check_AeroShake; } }
        public CheckBox Admin         { get { return      check_Admin; } }
        public Button   Exit          { get { return      button_Exit; } }

        public void OnMenuClosed()
        {
            Settings.Save(true);
            // Each reopen starts with Settings shown and Help hidden.
            panel_Settings.Visible = true;
            panel_Help    .Visible = false;
        }

        private void text_Path_DoubleClick(object sender, EventArgs e)
        {
            var path = System.IO.Path.GetFullPath((sender as TextBox).Text);
            // Explorer opens only for an existing directory; quotes keep paths with spaces whole.
            if (System.IO.Directory.Exists(path))
            {
                System.Diagnostics.Process.Start("explorer.exe", '"' + path + '"');
            }
        }
    }
}
