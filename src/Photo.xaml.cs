/*
 * Shows one image with a rotation and a horizontal shift, and fades it in and out using the
 * "FadeIn" and "FadeOut" storyboard resources. Fade-in runs automatically on load and again
 * whenever the owner calls AddMyself. RemoveMyself starts the fade-out. When that animation's
 * clock reaches its filling state, the control raises RemovedMyself so the owner can swap the
 * image and bring the control back.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ScreenSaver
{
    /// <summary>
    /// Interaction logic for Photo.xaml
    /// </summary>
    public partial class Photo : UserControl
    {
        private static object dummyObj = new object();
        private static EventArgs dummyEventArgs = new EventArgs();

        public Photo()
        {
            InitializeComponent();
            Loaded += Photo_Loaded;
        }

        private void Photo_Loaded(object sender, RoutedEventArgs e)
        {
            Storyboard storyboard = (Storyboard)FindResource("FadeIn");
            storyboard.Begin(this);
        }

        public void AddMyself()
        {
            Storyboard storyboard = (Storyboard)FindResource("FadeIn");
            storyboard.Begin(this);
        }

        public void RemoveMyself()
        {
            Storyboard storyboard = (Storyboard)FindResource("FadeOut");
            // The handler is attached before Begin so the state change at the end of the fade is
            // observed. It is detached again inside the handler once the fade finishes.
            storyboard.CurrentStateInvalidated += FadeOut_CurrentStateInvalidated;
            storyboard.Begin(this);
        }

        private EventHandler removedMyself;
        public event EventHandler RemovedMyself
        {
            add { removedMyself += value; }
            remove { removedMyself -= value; }
        }
        
        void FadeOut_CurrentStateInvalidated(object sender, EventArgs e)
        {
            Clock clock = (Clock)sender;

            // Filling means the fade-out has completed its active period and is holding its final
            // value.
            if (clock.CurrentState == ClockState.Filling)
            {
                // The event is raised only while the control still has a parent, so a control
                // already taken off its panel does not signal again.
                if (this.Parent != null) 
                {
                    Storyboard storyboard = (Storyboard)FindResource("FadeOut");
                    storyboard.CurrentStateInvalidated -= FadeOut_CurrentStateInvalidated;
                    // Subscribers receive a null sender and null arguments and must not rely on
                    // either.
                    removedMyself(null, null);
                }
            }
        }

        public ImageSource Source
        {
            get { return MyImage.Source; }
            set { MyImage.Source = value; }
        }

        public System.Windows.Controls.Image Image
        {
            get { return MyImage; }
        } 

        public int RotateAngle
        {
            // The angle is truncated to an int on read.
            get { return (int)MyRotateTransform.Angle; }
            set
            {
                MyRotateTransform.Angle = value;
                // A positive angle shifts the image 8 units right, while zero or a negative angle
                // shifts it 8 left; for example, an angle of -15 gives X = -8.
                if (value > 0)
                    MyTranslateTransform.X = 8;
                else
                    MyTranslateTransform.X = -8;
            }
        }
    }
}
