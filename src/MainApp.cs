/*
 * Program entry point: the WPF application runs only when initialization succeeds, and
 * uninitialization always follows.
 */
using System;

namespace WindowGrid
{
    internal class MainApp
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (WindowGridApp.Initialize(args))
            {
                WindowGridApp.Run<App>();
            }
            WindowGridApp.Uninitialize();
        }
    }
}
