/*
 * Picks a mode from the first command-line argument: "/c" opens the settings window, "/s" or no
 * argument opens the photo screensaver, and "/p" or anything else exits at once. In screensaver
 * mode one photo window is created per monitor. The primary window is maximized, and each other
 * window is sized from its screen's bounds. Unhandled dispatcher exceptions are shown as text in a
 * message box.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace ScreenSaver
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        void OnStartup(object sender, StartupEventArgs e)
        {
            // Attached before any window is created, so exceptions raised while the windows below
            // load and animate are reported.
            DispatcherUnhandledException += App_DispatcherUnhandledException;

            string[] args = e.Args;
            if (args.Length > 0)
            {
                // Only the first two characters are compared after lowercasing and trimming, so
                // "/S" and "/s:123" both select "/s".
                string s = args[0].ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim().Substring(0,2);

                switch (s)
                {
                    case "/c": // Configure
                        Settings settings = new Settings();
                        settings.Show();
                        break;
                    case "/p": // Preview
                        // Exits without showing anything.
                        Application.Current.Shutdown();
                        break;
                    case "/s": // Full screen
                        ShowScreensaver();
                        break;
                    default:
                        Application.Current.Shutdown();
                        break;
                }
            }
            else
            {
                // With no argument the full-screen mode runs, the same as "/s".
                ShowScreensaver();
            }
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            System.Windows.MessageBox.Show(e.Exception.ToString());
        }

        private void ShowScreensaver()
        {
            PhotoStack primaryWindow = new PhotoStack();
            primaryWindow.WindowStartupLocation = WindowStartupLocation.Manual;
            System.Drawing.Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            primaryWindow.WindowState = WindowState.Maximized;

            foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (screen != System.Windows.Forms.Screen.PrimaryScreen)
                {
                    // These windows are not stored in a variable; each constructed Window
                    // registers itself with the application and is reached again through
                    // Application.Current.Windows below.
                    PhotoStack window = new PhotoStack();
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    r = screen.Bounds;
                    // The window overhangs each edge of its screen by 7 units, so it is 14 larger
                    // in each dimension. For example, a screen at X=1920 with width 1920 gives
                    // Left 1913 and Width 1934.
                    window.Left = r.X - 7;
                    window.Top = r.Y - 7;
                    window.Width = r.Width + 14;
                    window.Height = r.Height + 14;
                }
            }

            // Every window other than the primary one is shown first, and the primary window is
            // shown last.
            foreach (Window window in Application.Current.Windows)
            {
                if (window != primaryWindow)
                    window.Show();
            }
            primaryWindow.Show();
        }
    }
}
