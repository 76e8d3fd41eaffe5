/*
 * Shared utilities: output to the log and optionally a message box, disposal and try-wrappers,
 * process starts, HTTP downloads, grid drawing helpers and extended window style changes. Dialogs
 * without a title use This.Product. Try and CreateProcess log their failures and return false or
 * null, while the HTTP methods let their exceptions reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WindowGrid
{
    public static class Helper
    {
        #region Output
        public enum ErrorMode { Normal, Error }

        public enum OutputMode { Log, LogMessage }

        /// <summary>
        /// In error mode the log line gets an "[ERROR] " prefix, while the message box shows the
        /// message without it; OutputMode.Log writes only the log.
        /// </summary>
        public static void Output(string message, string title, ErrorMode error, OutputMode output)
        {
            Logger.LogMessage((error == ErrorMode.Error ? "[ERROR] " : "") + message);
            if (output == OutputMode.LogMessage)
                MessageBox.Show(message, Title(title), MessageBoxButton.OK, error == ErrorMode.Error ? MessageBoxImage.Error : MessageBoxImage.Information);
        }

        /// <summary>
        /// A null or empty title becomes the product name.
        /// </summary>
        private static string Title(string title) => string.IsNullOrEmpty(title) ? This.Product : title;

        public static void DisplayError(Exception ex, string title)
        {
            DisplayError(ex.Message, title);
        }

        public static void DisplayError(string message, string title)
        {
            MessageBox.Show(message, Title(title), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void DisplayWarning(Exception ex, string title)
        {
            MessageBox.Show(ex.Message, Title(title), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static bool DisplayQuestion(string question)
        {
            return MessageBox.Show(question, This.Product, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
        #endregion

        /// <summary>
        /// Because the reference is passed, the field is cleared after disposal, so a second call
        /// does nothing.
        /// </summary>
        public static void Dispose<T>(ref T obj) where T : class, IDisposable
        {
            if (obj != null)
            {
                obj.Dispose();
                obj = null;
            }
        }

        /// <summary>
        /// True when the action ran without throwing; log chooses whether the exception is written
        /// under the "Try" tag.
        /// </summary>
        public static bool Try(Action action, bool log)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                if (log)
                    Logger.Log(ex, "Try");
                return false;
            }
        }

        #region Process
        public static Process CreateProcess(string file, string args = null)
        {
            try
            {
                // A null args becomes empty; when the start throws, the failure is logged and null
                // is returned.
                return Process.Start(file, args ?? "");
            }
            catch (Exception ex)
            {
                Logger.Log(ex, "CreateProcess: \"" + file + "\"");
                return null;
            }
        }

        public static void OnExit(Process proc)
        {
            // proc must not be null, since its StartInfo and Id are read.
            Logger.LogMessage("Exiting for: \"{0}\" ({1})", proc.StartInfo.FileName, proc.Id);
        }
        #endregion

        #region Http
        public static string RequestHttpString(string url)
        {
            using (var client = CreateWebClient())
                return client.DownloadString(url);
        }

        public static Stream RequestHttpStream(string url)
        {
            using (var client = CreateWebClient())
                return new MemoryStream(client.DownloadData(url));
        }

        private static WebClient CreateWebClient()
        {
            // OR-ing adds TLS 1.2 to the enabled protocols without dropping the others; the
            // setting is process wide.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            return new WebClient();
        }
        #endregion

        #region Grid
        /// <summary>
        /// Packed as 0xAARRGGBB for the shared memory.
        /// </summary>
        public static int ColorToInt(Color color)
        {
            // Example: opaque red (A=255, R=255, G=0, B=0) gives 0xFFFF0000, which is negative as
            // an int because A fills the sign bit.
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }

        /// <summary>
        /// A window is placed on the screen, any other element on its Canvas.
        /// </summary>
        public static void SetBounds(FrameworkElement element, Rect bounds)
        {
            if (element is Window window)
            {
                window.Left = bounds.Left;
                window.Top = bounds.Top;
            }
            else
            {
                Canvas.SetLeft(element, bounds.Left);
                Canvas.SetTop(element, bounds.Top);
            }
            // The size is set the same way in both cases.
            element.Width = bounds.Width;
            element.Height = bounds.Height;
        }

        /// <summary>
        /// x from the low 16 bits and y from the next 16, each a signed short.
        /// </summary>
        public static Point GetHiLoPoint(long value)
        {
            // The short casts keep 16 bits each with their sign, so 0xFFFF0005 gives x=5 and y=-1,
            // and negative coordinates survive the unpacking.
            return new Point((short)value, (short)(value >> 16));
        }

        public static Line CreateLine(double x1, double y1, double x2, double y2, Brush brush, double thickness)
        {
            return new Line { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Stroke = brush, StrokeThickness = thickness };
        }

        public static Rectangle CreateRectangle(double width, double height, Brush brush, double thickness)
        {
            return new Rectangle { Width = width, Height = height, Stroke = brush, StrokeThickness = thickness };
        }
        #endregion

        #region Window
        public static void ChangeWindowExStyle(IntPtr hwnd, int add, int remove)
        {
            int style = Native.GetWindowLong(hwnd, Native.GWL_EXSTYLE);
            // Remove is applied after add: style 0x100 with add 0x20 and remove 0x100 gives 0x20,
            // and a bit named in both ends up cleared.
            Native.SetWindowLong(hwnd, Native.GWL_EXSTYLE, (style | add) & ~remove);
        }

        /// <summary>
        /// Registers the message and lets it through to the window, also from other integrity levels.
        /// </summary>
        public static uint RegisterWindowMessage(string name, IntPtr hwnd, Native.ChangeWindowMessageFilterExAction action)
        {
            // The same name yields the same message number in every process of the session, so
            // sender and receiver agree without a shared constant.
            uint message = Native.RegisterWindowMessage(name);
            Native.ChangeWindowMessageFilterEx(hwnd, message, action, IntPtr.Zero);
            return message;
        }
        #endregion
    }
}
