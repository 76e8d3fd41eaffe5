/*
 * A WPF overlay that covers one monitor's working area, draws a grid over it and highlights grid
 * cells, driven entirely by two registered window messages that it hooks once its handle exists.
 * The show message sets the mode and target monitor, then either hides the window (mode None) or
 * resizes it to that monitor and shows it; the area message then places highlight rectangles on
 * the cells it names. Every UI change runs through QueueAction, and the window's pixel size, read
 * back from Width and Height, decides where cell edges and grid lines fall.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Windows.Threading;
using WindowGrid.Controls;
using WindowGrid.Models;
namespace WindowGrid.Windows
{
    public partial class GridWindow : Window
    {
        protected enum WindowMode
        {
            None = 0,
            Resize = 1,
            Move = 2
        }

        public GridSettings Settings
        {
            get { return WindowGridApp.Settings.Grid; }
        }
        public IntPtr Handle => this.Source.Handle;
        protected HwndSource Source { get; set; }
        protected WindowMode Mode { get; set; }
        protected int MSG_WindowGridShowGrid { get; set; }
        protected int MSG_WindowGridArea { get; set; }

        public GridWindow()
        {
            InitializeComponent();
            GC.Collect();
        }
        /// <summary>
        /// Edges use integer division, and neighbouring cells compute their shared edge the same
        /// way, so cells tile with no gaps: with Width 1920 and GridX 3, x=1 gives sx=640 and width
        /// 1280-640=640.
        /// </summary>
        protected Rect GetGridRect(int x, int y)
        {
            int w = (int)this.Width, h = (int)this.Height,
                sx = (x) * w / this.Settings.GridX, sy = (y) * h / this.Settings.GridY;
            return new Rect(sx, sy, (x + 1) * w / this.Settings.GridX - sx, (y + 1) * h / this.Settings.GridY - sy);
        }
        /// <summary>
        /// Invoke blocks the calling thread until the action has run on the dispatcher at
        /// ContextIdle priority.
        /// </summary>
        protected void QueueAction(Action action)
        {
            this.Dispatcher.Invoke(action, DispatcherPriority.ContextIdle);
        }
        /// <summary>
        /// Expects StartEnd's Effect to be a BlurEffect, as the cast below requires; the grid is
        /// redrawn last because the grid counts or line colour may have changed.
        /// </summary>
        protected void UpdateSettings()
        {
            if (this.Settings.RadialGradient)
            {
                Start.Fill = new RadialGradientBrush(Settings.Theme.ColorStart * 0.5f, Settings.Theme.ColorStart);
                End.Fill = new RadialGradientBrush(Settings.Theme.ColorEnd * 0.5f, Settings.Theme.ColorEnd);
            }
            else
            {
                Start.Fill = new SolidColorBrush(Settings.Theme.ColorStart);
                End.Fill = new SolidColorBrush(Settings.Theme.ColorEnd);
            }
            ((this.StartEnd.Effect) as BlurEffect).Radius = this.Settings.BlurRadius;
            this.Opacity = Settings.Opacity;
            UpdateGrid();
        }
        /// <summary>
        /// Hides StartEnd first so no rectangles from an earlier session show before the first area
        /// message sets it back to 1.
        /// </summary>
        protected void SetupGridRects(WindowMode mode, Point monitor_center)
        {
            this.Mode = mode;
            this.StartEnd.Opacity = 0;
            if (Mode == WindowMode.None)
            {
                QueueAction(Hide);
                QueueAction(() => { GC.Collect(); });
                return;
            }
            QueueAction(() =>
            {
                // Bounds are set before UpdateSettings so the grid is drawn at the new monitor's
                // size.
                Rect bounds = Monitor.FromPoint(monitor_center, true).WorkingArea;
                Helper.SetBounds(this, bounds);
                UpdateSettings();
                if (Mode == WindowMode.Resize)
                    End.Visibility = Visibility.Visible;
                else if (Mode == WindowMode.Move)
                    End.Visibility = Visibility.Hidden;
                Show();
            });
        }
        /// <summary>
        /// In Resize mode Start marks the start cell, or the union of both cells when FillWindow is
        /// set, and End marks the end cell; in Move mode the hidden End is left alone and Start
        /// covers the union.
        /// </summary>
        protected void UpdateGridRects(int sx, int sy, int ex, int ey)
        {
            if (Mode == WindowMode.None)
                return;
            QueueAction(() =>
            {
                Rect start = GetGridRect(sx, sy);
                Rect end = GetGridRect(ex, ey);
                Rect all = Rect.Union(start, end);
                if (Mode == WindowMode.Resize)
                {
                    Helper.SetBounds(Start, Settings.FillWindow ? all : start);
                    Helper.SetBounds(End, end);
                }
                else if (Mode == WindowMode.Move)
                {
                    Helper.SetBounds(Start, all);
                }
                if(StartEnd.Opacity == 0) StartEnd.Opacity = 1;
            });
        }
        protected void SetupGridRects(long mode, long monitor_center)
        {
            SetupGridRects((WindowMode)mode, Helper.GetHiLoPoint(monitor_center));
        }
        /// <summary>
        /// Each argument packs a cell as x in the low 16 bits and y in the next 16, read as signed
        /// shorts: 0x00020001 gives x=1, y=2.
        /// </summary>
        protected void UpdateGridRects(long s, long e)
        {
            UpdateGridRects((short)s, (short)(s >> 16), (short)e, (short)(e >> 16));
        }
        
        /// <summary>
        /// Each interior boundary is drawn as two 1-pixel lines, at x-1 and x, so with w=1920 and
        /// GX=3 lines fall at 639/640 and 1279/1280; the outer rectangle is added last. A zero
        /// size, as before layout, draws nothing and leaves the old lines.
        /// </summary>
        protected void UpdateGrid()
        {
            Brush brush = new SolidColorBrush(Settings.Theme.ColorLine);
            int GX = this.Settings.GridX, GY = this.Settings.GridY,
                w = (int)this.Width, h = (int)this.Height;
            if (w == 0 || h == 0) return;

            UIElementCollection Lines = this.Grid.Children;
            Lines.Clear();
            for (int i = 1; i < GX; i++)
            {
                int x = w * i / GX;
                Lines.Add(Helper.CreateLine(x - 1, 0, x - 1, h, brush, 1));
                Lines.Add(Helper.CreateLine(x, 0, x, h, brush, 1));
            }
            for (int i = 1; i < GY; i++)
            {
                int y = h * i / GY;
                Lines.Add(Helper.CreateLine(0, y - 1, w, y - 1, brush, 1));
                Lines.Add(Helper.CreateLine(0, y, w, y, brush, 1));
            }
            Lines.Add(Helper.CreateRectangle(w, h, brush, 1));
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateGrid();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The handle only exists from this point on, so the message IDs and the hook are set
            // up here rather than in the constructor.
            Source = PresentationSource.FromVisual(this) as HwndSource;
            base.OnSourceInitialized(e);
            if (Source != null)
            {
                Helper.ChangeWindowExStyle(Handle, 160, 262144);
                // The Allow filter action lets these registered messages reach the window from
                // other processes.
                MSG_WindowGridShowGrid = (int)Helper.RegisterWindowMessage("WindowGridShowGrid", this.Handle, Native.ChangeWindowMessageFilterExAction.Allow);
                MSG_WindowGridArea = (int)Helper.RegisterWindowMessage("WindowGridArea", this.Handle, Native.ChangeWindowMessageFilterExAction.Allow);

                Source.AddHook(WndProc);
                this.Hide();
            }
        }

        /// <summary>
        /// Only the two registered messages are marked handled; all others pass on to normal
        /// processing, and zero is always returned.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if(msg == MSG_WindowGridShowGrid)
            {
                SetupGridRects((long)wParam, (long)lParam);
                handled = true;
            }
            else if(msg == MSG_WindowGridArea)
            {
                UpdateGridRects((long)wParam, (long)lParam);
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
