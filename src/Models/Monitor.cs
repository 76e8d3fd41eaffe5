using System.Windows;

namespace WindowGrid.Models
{
    /// <summary>
    /// A display and its work area, the screen less the taskbar.
    /// </summary>
    public class Monitor
    {
        public Rect WorkingArea { get; private set; }

        /// <summary>
        /// The monitor that holds the point; the nearest one when nearest is set, else null.
        /// </summary>
        public static Monitor FromPoint(Point point, bool nearest)
        {
            var pixel = new System.Drawing.Point((int)point.X, (int)point.Y);
            var screen = System.Windows.Forms.Screen.FromPoint(pixel);
            if (!nearest && !screen.Bounds.Contains(pixel))
                return null;

            var area = screen.WorkingArea;
            return new Monitor { WorkingArea = new Rect(area.X, area.Y, area.Width, area.Height) };
        }
    }
}
