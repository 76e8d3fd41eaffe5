/*
 * Tray icon whose menu and double-click run commands that open the install dialog, check for
 * updates, show the settings window or shut down. DelegateCommand adapts an Action, with an
 * optional Func<bool>, to WPF's ICommand.
 */
using H.NotifyIcon;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WindowGrid.Windows
{
    /// <summary>
    /// Interaction logic for NotifyIcon.xaml
    /// </summary>
    public partial class NotifyIcon : TaskbarIcon
    {
        private SettingsDialog _Settings = null;

        public NotifyIcon()
        {
            InitializeComponent();
            // A resource named "Menu" must be found by FindResource, or the constructor throws.
            ContextMenu = (ContextMenu)FindResource("Menu");
            DoubleClickCommand = ShowSettings;
        }

        /// <summary>
        /// Each read of these command properties builds a new DelegateCommand.
        /// </summary>
        public ICommand InstallDialog => new DelegateCommand { CommandAction = () => WindowGridApp.Installer.Dialog(false, null) };

        public ICommand CheckForUpdate => new DelegateCommand { CommandAction = () => WindowGridApp.Updater.Check(false, false) };

        public ICommand ShowSettings => new DelegateCommand
        {
            CommandAction = () =>
            {
                // Only one settings window exists at a time; a second request just activates the
                // open one.
                if (_Settings == null)
                {
                    _Settings = new SettingsDialog();
                    // Closing clears the reference so the next request builds a new window, and
                    // then forces a garbage collection.
                    _Settings.Closed += (s, e) =>
                                        {
                                            _Settings = null;
                                            GC.Collect();
                                        };
                    _Settings.Show();
                }

                _Settings.Activate();
            }
        };

        public ICommand ExitApplication => new DelegateCommand { CommandAction = () => Application.Current.Shutdown() };
    }

    public class DelegateCommand : ICommand
    {
        public Action CommandAction { get; set; }
        public Func<bool> CanExecuteFunc { get; set; }

        public void Execute(object parameter)
        {
            CommandAction();
        }

        public bool CanExecute(object parameter)
        {
            // With no CanExecuteFunc the command is always enabled.
            return CanExecuteFunc == null
                   || CanExecuteFunc();
        }

        public event EventHandler CanExecuteChanged
        {
            // Subscribers are forwarded to RequerySuggested, so WPF asks CanExecute again whenever
            // it requeries commands.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
