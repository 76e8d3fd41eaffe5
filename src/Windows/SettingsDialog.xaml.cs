/*
 * Settings window that appends the entry assembly's version to its title once InitializeComponent
 * has applied the title from XAML.
 */
using System;
using System.Windows;
using WindowGrid;

namespace WindowGrid.Windows
{
    /// <summary>
    /// Interaction logic for SettingsDialog.xaml
    /// </summary>
    public partial class SettingsDialog : Window
    {
        public string Version => This.Version.ToString();

        public SettingsDialog()
        {
            InitializeComponent();

            Title = $"{Title} ({Version})";
        }
    }
}
