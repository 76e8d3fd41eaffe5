/*
 * Install options dialog: the caller passes the initial folder and settings, shows the dialog
 * modally, and on a true result reads the path and the two check boxes.
 */
using System.Windows;

namespace WindowGrid.Windows
{
    /// <summary>
    /// Interaction logic for InstallDialog.xaml
    /// </summary>
    public partial class InstallDialog : Window
    {
        public string Path => PathBox.Text;

        /// <summary>
        /// An unset (null) check box counts as false.
        /// </summary>
        public bool AutoStart => AutoStartBox.IsChecked == true;

        public bool AddShortcut => ShortcutBox.IsChecked == true;

        public AppSettings App { get; }

        public InstallDialog(string path, AppSettings app)
        {
            InitializeComponent();

            PathBox.Text = path;
            App = app;
        }

        private void Install_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a modally shown dialog and returns true from ShowDialog.
            DialogResult = true;
        }
    }
}
