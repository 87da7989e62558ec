/*
 * Runs a full-screen window that adds one photo to its canvas every three seconds until ten are
 * shown. After that, each tick fades out a randomly chosen photo and reuses it with a new image,
 * size, angle and position before fading it back in. Images are the .jpg files in the configured
 * folder, which defaults to My Pictures. That default is written back to settings so later runs
 * and the settings dialog see it. Any key press or mouse button, or a mouse move of more than 10
 * units, ends the whole application.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Imaging;

namespace ScreenSaver
{
    public partial class PhotoStack : Window
    {
        public bool IsRandomOrder { get; set; } = true;

        private const int NUM_PHOTOS = 10;

        private Point mousePosition;
        private bool isActive;

        private Photo[] photos;
        private FileInfo[] photoImageFiles;
        /// <summary>
        /// nPhotoImageFiles holds the file count; iPhotoImageFiles is the cursor for sequential
        /// order and is separate for each window.
        /// </summary>
        private int nPhotoImageFiles;
        private int iPhotoImageFiles;
        /// <summary>
        /// nPhotos counts filled slots in photos, from 0 up to NUM_PHOTOS, and iPhotos is the slot
        /// being faded out, which AddBack reads.
        /// </summary>
        private int nPhotos = 0;
        private int iPhotos;
        int minLength;
        int maxLength;

        private Random random;
        private DispatcherTimer dispatcherTimer;
        private DirectoryInfo photoDirectoryInfo;

        public PhotoStack()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            random = new Random();
            photos = new Photo[NUM_PHOTOS];

            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += OnTick;
            dispatcherTimer.Interval = new TimeSpan(0, 0, 3);
            dispatcherTimer.Start();
            
            if( ScreenSaver.Properties.Settings.Default.PhotoDirectoryPath.Equals(""))
            {
                ScreenSaver.Properties.Settings.Default.PhotoDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                ScreenSaver.Properties.Settings.Default.Save();
            }
            
            photoDirectoryInfo = new DirectoryInfo(ScreenSaver.Properties.Settings.Default.PhotoDirectoryPath);
            // The file list is taken once at load, so files added to the folder afterwards are not
            // shown.
            photoImageFiles = photoDirectoryInfo.GetFiles("*.jpg", ScreenSaver.Properties.Settings.Default.IncludeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            nPhotoImageFiles = photoImageFiles.Length;
            
            minLength = ScreenSaver.Properties.Settings.Default.MinLength;
            maxLength = ScreenSaver.Properties.Settings.Default.MaxLength;
            
            Topmost = true;
            MouseMove += PhotoStack_MouseMove;
            MouseDown += PhotoStack_MouseDown;
            KeyDown += PhotoStack_KeyDown;
        }

        private void OnTick(object sender, EventArgs e)
        {
            // With no images each tick does nothing, but the timer keeps running.
            if (nPhotoImageFiles == 0)
                return;

            if (nPhotos < NUM_PHOTOS)
            {
                AddPhoto();
            }
            else
            {
                RemoveAndAddPhoto();
            }
        }

        private void AddPhoto()
        {
            photos[nPhotos] = new Photo();
            SetPhotoImage(photos[nPhotos]);
            SetRandomPhotoDimensions(photos[nPhotos]);
            MyCanvas.Children.Add(photos[nPhotos]);
            SetRandomPhotoLocation(photos[nPhotos]);

            nPhotos++;
        }

        private void SetPhotoImage(Photo photo)
        {
            string path;

            if (ScreenSaver.Properties.Settings.Default.ShufflePhotos)
            {
                // Random.Next excludes its upper bound, so the index stays in 0..n-1; the same
                // file can come up repeatedly.
                path = photoImageFiles[random.Next(0, nPhotoImageFiles)].FullName;
            }
            else
            {
                // Sequential order wraps around; with 3 files the indices run 0, 1, 2, 0, 1, ...
                if( iPhotoImageFiles == nPhotoImageFiles )
                    iPhotoImageFiles = 0;
                path = photoImageFiles[iPhotoImageFiles++].FullName;
            }
            
            BitmapImage bitmapImage = new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
            photo.Source = bitmapImage;

        }

        private void SetRandomPhotoDimensions(Photo photo)
        {
            // the random length applies to the long dimension
            if (photo.Source.Width > photo.Source.Height)
            {
                // Next(min, max) excludes max, so with lengths 200 and 500 the long side is
                // 200..499. The other side keeps the aspect ratio: a 1600x1200 source given width
                // 400 gets height 300.
                photo.Width = random.Next(minLength, maxLength);
                photo.Height = photo.Source.Height * (photo.Width / photo.Source.Width);
            }
            else
            {
                photo.Height = random.Next(minLength, maxLength);
                photo.Width = photo.Source.Width * (photo.Height / photo.Source.Height);
            }

            // This gives an angle in the range -15..14 degrees.
            int randomPhotoRotateAngle = random.Next(0, 30) - 15;
            photo.RotateAngle = randomPhotoRotateAngle;

        }

        private void SetRandomPhotoLocation(Photo photo)
        {
            // The margin is 15% of the window height, for example 162 on a 1080-high window. Left
            // and top are then drawn from half that margin (81) up to the window size minus the
            // photo size minus the full margin.
            int offset = (int) (ActualHeight * .15);

            double maxHeight = ActualHeight - photo.Height - offset;
            double maxWidth = ActualWidth - photo.Width - offset;

            Canvas.SetLeft(photo, random.Next(offset / 2, (int)maxWidth));
            Canvas.SetTop(photo, random.Next(offset / 2, (int)maxHeight));

            // All photos share z-index 1, so drawing order follows their order in the canvas
            // children.
            Panel.SetZIndex(photo, 1);
        }

        private void RemoveAndAddPhoto()
        {
            iPhotos = random.Next(0, nPhotos);
            // AddBack runs when the fade-out finishes and unsubscribes itself. A new delegate with
            // the same target and method removes this one.
            photos[iPhotos].RemovedMyself += new EventHandler(AddBack);
            photos[iPhotos].RemoveMyself();
        }

        private void AddBack(object sender, EventArgs e)
        {
            Photo photo = photos[iPhotos];

            // The photo is removed and re-added so it moves to the end of the children and draws
            // above the other photos.
            MyCanvas.Children.Remove(photo);
            SetPhotoImage(photo);
            SetRandomPhotoDimensions(photo);

            MyCanvas.Children.Add(photo);
            photo.RemovedMyself -= new EventHandler(AddBack);
            SetRandomPhotoLocation(photo);
            photo.AddMyself();
        }

        private void PhotoStack_KeyDown(object sender, KeyEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void PhotoStack_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void PhotoStack_MouseMove(object sender, MouseEventArgs e)
        {
            Point position = e.MouseDevice.GetPosition(this);

            // The first move event only records a starting point; exit needs a later move of more
            // than 10 units in X or Y from that point.
            if (!isActive)
            {
                mousePosition = position;
                isActive = true;
            }
            else
            {
                if (Math.Abs(mousePosition.X - position.X) > 10 || Math.Abs(mousePosition.Y - position.Y) > 10)
                {
                    Application.Current.Shutdown();
                }
            }
        }

    }

}
