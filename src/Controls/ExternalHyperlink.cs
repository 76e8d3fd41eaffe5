/*
 * Hyperlink that opens its target outside the app: it hands the absolute URI to Process.Start and
 * marks the navigation handled.
 */
using System.Diagnostics;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace WindowGrid.Controls
{
    public class ExternalHyperlink : Hyperlink
    {
        public ExternalHyperlink()
        {
            RequestNavigate += OnRequestNavigate;
        }

        private void OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
