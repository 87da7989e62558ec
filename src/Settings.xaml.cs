/*
 * Loads the stored screensaver settings into the dialog's controls and lets the user pick a
 * folder. On save, it writes the values back and persists them, then exits the application; cancel
 * exits without saving anything. An empty stored path is shown as My Pictures, but unlike the
 * screensaver window, that default is persisted only if the user saves.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ScreenSaver
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : Window
    {
        public Settings()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if( ScreenSaver.Properties.Settings.Default.PhotoDirectoryPath.Equals(""))
            {
                // This value is assigned in memory only and is written to storage by Save in
                // SaveSettings.
                ScreenSaver.Properties.Settings.Default.PhotoDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            PathText.Text = ScreenSaver.Properties.Settings.Default.PhotoDirectoryPath;
            IncludeSubdirectories.IsChecked = ScreenSaver.Properties.Settings.Default.IncludeSubdirectories;
            ShufflePhotos.IsChecked = ScreenSaver.Properties.Settings.Default.ShufflePhotos;
            MaxLengthSlider.Value = ScreenSaver.Properties.Settings.Default.MaxLength;
            MinLengthSlider.Value = ScreenSaver.Properties.Settings.Default.MinLength;
        }

        private void BrowseFolders(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = false;
            // The folder browser starts at the computer root and offers no new-folder button.
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            folderBrowserDialog.Description = "Select a pictures folder:";

            System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result replaces the path text; the choice takes effect only when the
                // settings are saved.
                PathText.Text = folderBrowserDialog.SelectedPath;
            }
            folderBrowserDialog.Dispose();
        }

        private void CancelSettings(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void SaveSettings(object sender, EventArgs e)
        {
            ScreenSaver.Properties.Settings.Default.PhotoDirectoryPath= PathText.Text;
            // IsChecked is a nullable bool, so it is cast to bool before being stored.
            ScreenSaver.Properties.Settings.Default.IncludeSubdirectories = (bool) IncludeSubdirectories.IsChecked;
            ScreenSaver.Properties.Settings.Default.ShufflePhotos = (bool)ShufflePhotos.IsChecked;
            // Slider values are truncated toward zero, so 349.7 is stored as 349. These lengths
            // become the bounds of Random.Next when photos are sized.
            ScreenSaver.Properties.Settings.Default.MaxLength = (int)MaxLengthSlider.Value;
            ScreenSaver.Properties.Settings.Default.MinLength = (int)MinLengthSlider.Value;
            // Persists all five values at once before the application exits.
            ScreenSaver.Properties.Settings.Default.Save();

            Application.Current.Shutdown();
        }
    }
}
