using System.Windows;
using System.Windows.Interop;

namespace WindowGrid
{
    /// <summary>
    /// The tray program: the hidden grid overlay that the hooks drive, and the tray icon.
    /// </summary>
    public partial class App : Application
    {
        private Windows.GridWindow m_GridWindow = null;
        private Windows.NotifyIcon m_NotifyIcon = null;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The handle is created without showing the window; the hooks find the overlay through it.
            m_GridWindow = new Windows.GridWindow();
            WindowGridApp.Config.SetGridWindow(new WindowInteropHelper(m_GridWindow).EnsureHandle());

            // A tray icon created in code only appears once it is forced.
            m_NotifyIcon = new Windows.NotifyIcon();
            m_NotifyIcon.ForceCreate(false);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Helper.Dispose(ref m_NotifyIcon);
            base.OnExit(e);
        }
    }
}
