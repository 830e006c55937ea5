/*
 * Shows a small status image that is either an animated GDI+ bitmap or a still icon, chosen by six
 * boolean dependency properties. Every change to those properties goes through one shared
 * callback, which stops any running animation and then loads the matching embedded resource
 * bitmap. Loading copies the System.Drawing bitmap into a WPF BitmapSource through a GDI handle
 * and sets it as the Image source. While animating, ImageAnimator raises frame events, and these
 * are handed to the Dispatcher so each new frame is rebuilt on the control's thread. The animation
 * is also stopped when the control is unloaded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Drawing;
using System.Drawing.Imaging;

namespace UI.WpfResources
{
    /// <summary>
    /// Derives from the WPF Image, so the picture is shown by setting the inherited Source
    /// property.
    /// </summary>
    public class AnimatedGIFControl : System.Windows.Controls.Image
    {
        #region Dependency Properties
        /// <summary>
        /// All six properties default to false and share OnValudChanged. WPF calls it only when the
        /// value really changes, so setting true twice starts the animation once. Example:
        /// ShowProcessingAnimation=true, then ShowTaskCompleteIcon=true stops the animation and
        /// shows the tick; ShowProcessingAnimation stays true, so it must go back to false before
        /// setting it true can restart the animation.
        /// </summary>
        public static readonly DependencyProperty ShowProcessingAnimationProperty =
                                DependencyProperty.Register("ShowProcessingAnimation", typeof(bool),
                                typeof(AnimatedGIFControl),
                                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnValudChanged)));

        public static readonly DependencyProperty ShowPendingIconProperty =
                                DependencyProperty.Register("ShowPendingIcon", typeof(bool),
                                typeof(AnimatedGIFControl),
                                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnValudChanged)));

        public static readonly DependencyProperty ShowTaskCompleteIconProperty =
                                DependencyProperty.Register("ShowTaskCompleteIcon", typeof(bool),
                                typeof(AnimatedGIFControl),
                                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnValudChanged)));

        public static readonly DependencyProperty ShowErrorIconProperty =
                                DependencyProperty.Register("ShowErrorIcon", typeof(bool),
                                typeof(AnimatedGIFControl),
                                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnValudChanged)));

        public static readonly DependencyProperty ShowCancelledIconProperty =
                                DependencyProperty.Register("ShowCancelledIcon", typeof(bool),
                                typeof(AnimatedGIFControl),
                                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnValudChanged)));

        public static readonly DependencyProperty ShowCancellingIconProperty =
                                DependencyProperty.Register("ShowCancellingIcon", typeof(bool),
                                typeof(AnimatedGIFControl),
                                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnValudChanged)));
        #endregion

        /// <summary>
        /// The bitmap now on screen; GetBitmapSource always reads this field, so it must be
        /// assigned before that call.
        /// </summary>
        private Bitmap _bitmap;
        /// <summary>
        /// The WPF copy of _bitmap, replaced on every load and every animation frame.
        /// </summary>
        private BitmapSource _bitmapSource;
        /// <summary>
        /// The image registered with ImageAnimator, kept apart from _bitmap so it can still be
        /// unsubscribed after _bitmap has been swapped for a still icon.
        /// </summary>
        private Bitmap _animatedBitmap;
        /// <summary>
        /// Dispatcher.BeginInvoke needs a concrete delegate type, and this parameterless one fits
        /// FrameUpdatedCallback.
        /// </summary>
        private delegate void FrameUpdatedEventHandler();

        /// <summary>
        /// Frees the GDI bitmap handle made by GetHbitmap; without it every load and frame would
        /// leave a GDI object behind.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        #region Override Methodss
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Hooks Unloaded so the frame callbacks stop once the control leaves the visual tree.
            this.Unloaded += new RoutedEventHandler(AnimatedGIFControl_Unloaded);
        }

        /// <summary>
        /// A null bitmap leaves the control unchanged; otherwise the control takes the bitmap's
        /// pixel size, so a 16x16 bitmap gives Width and Height of 16.
        /// </summary>
        protected void LoadProcessingBitmap(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                _bitmap = bitmap;
                Width = _bitmap.Width;
                Height = _bitmap.Height;
                // Must follow the _bitmap assignment above because GetBitmapSource converts
                // whatever _bitmap holds.
                _bitmapSource = GetBitmapSource();
                Source = _bitmapSource;
            }
        }

        protected void LoadErrorBitmap()
        {
            if (UI.WpfResources.Properties.Resources.busy16 != null)
            {
                // Same steps as LoadProcessingBitmap, but with the fixed error_16 resource.
                _bitmap = UI.WpfResources.Properties.Resources.error_16;
                Width = _bitmap.Width;
                Height = _bitmap.Height;
                _bitmapSource = GetBitmapSource();
                Source = _bitmapSource;
            }
        }

        protected void LoadCompleteBitmap()
        {
            if (UI.WpfResources.Properties.Resources.tick_16 != null)
            {
                // Same steps with the tick_16 resource.
                _bitmap = UI.WpfResources.Properties.Resources.tick_16;
                Width = _bitmap.Width;
                Height = _bitmap.Height;
                _bitmapSource = GetBitmapSource();
                Source = _bitmapSource;
            }
        }

        protected void LoadCancelledBitmap()
        {
            if (UI.WpfResources.Properties.Resources.tick_16 != null)
            {
                // Same steps with the delete_16 resource.
                _bitmap = UI.WpfResources.Properties.Resources.delete_16;
                Width = _bitmap.Width;
                Height = _bitmap.Height;
                _bitmapSource = GetBitmapSource();
                Source = _bitmapSource;
            }
        }

        protected void LoadCancellingBitmap()
        {
            if (UI.WpfResources.Properties.Resources.busy16Red != null)
            {
                // Shows the busy16Red image as a still picture; the cancelling branch then starts
                // it animating.
                _bitmap = UI.WpfResources.Properties.Resources.busy16Red;
                Width = _bitmap.Width;
                Height = _bitmap.Height;
                _bitmapSource = GetBitmapSource();
                Source = _bitmapSource;
            }
        }

        
        protected void AnimatedGIFControl_Unloaded(Object sender, RoutedEventArgs e)        
        {
            // Stops whichever image was last passed to StartAnimate.
            StopAnimate(_animatedBitmap);
        }
        #endregion Override Methodss

        #region Public Methods
        public void StartAnimate(Bitmap bitmap)
        {
            // LoadProcessingBitmap sets _bitmap, which is then recorded as the animated image and
            // registered, so frame events refer to the image now on screen.
            LoadProcessingBitmap(bitmap);
            _animatedBitmap = _bitmap;
            ImageAnimator.Animate((System.Drawing.Image)_bitmap, new EventHandler(OnFrameChanged));
        }

        /// <summary>
        /// A new EventHandler for the same method on the same instance compares equal to the one
        /// added in StartAnimate, which is what lets ImageAnimator find and remove it.
        /// </summary>
        public void StopAnimate(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                LoadProcessingBitmap(bitmap);
            }
            ImageAnimator.StopAnimate((System.Drawing.Image)bitmap, new EventHandler(OnFrameChanged));
        }
        #endregion Public Methods

        #region Private Methods
        private void OnFrameChanged(Object sender, EventArgs e)
        {
            // Only queues work at Normal priority; Source may only be set on the control's own
            // thread.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                        new FrameUpdatedEventHandler(FrameUpdatedCallback));
        }

        private void FrameUpdatedCallback()
        {
            // Advances each image that ImageAnimator is animating to its current frame, so _bitmap
            // now holds the new frame's pixels.
            ImageAnimator.UpdateFrames();
            if (_bitmapSource != null)
            {
                _bitmapSource.Freeze();
            }
            // Rebuilds the WPF copy from the frame just selected.
            _bitmapSource = GetBitmapSource();
            
            Source = _bitmapSource;
            // Asks WPF to render again with the new source.
            InvalidateVisual();
        }

        /// <summary>
        /// Copies _bitmap's pixels through a GDI handle: GetHbitmap makes the handle,
        /// CreateBitmapSourceFromHBitmap copies it with an empty rectangle (the whole image) at its
        /// own size, and the finally block deletes the handle even if the copy throws. It also
        /// stores the result in _bitmapSource.
        /// </summary>
        private BitmapSource GetBitmapSource()
        {
            IntPtr hBitmap = IntPtr.Zero;
            try
            {
                hBitmap = _bitmap.GetHbitmap();
                _bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(
                                    hBitmap,
                                    IntPtr.Zero,
                                    Int32Rect.Empty,
                                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    DeleteObject(hBitmap);
                }
            }
            return _bitmapSource;
        }
        #endregion Private Methods

        #region Dependency properties
        /// <summary>
        /// XAML and bindings call SetValue directly and skip this wrapper, so all behaviour lives
        /// in OnValudChanged rather than in these accessors.
        /// </summary>
        public bool ShowProcessingAnimation
        {
            get
            {
                return (bool)GetValue(AnimatedGIFControl.ShowProcessingAnimationProperty);
            }

            set
            {
                SetValue(AnimatedGIFControl.ShowProcessingAnimationProperty, value);
            }
        }

        /// <summary>
        /// Turning a status icon on first stops the running busy animation so its frame callbacks do
        /// not overwrite the new image; turning most icons off does nothing and leaves the last
        /// image showing.
        /// </summary>
        private static void OnValudChanged(DependencyObject sender,
                                    DependencyPropertyChangedEventArgs e)
        {
            // Other senders are ignored.
            AnimatedGIFControl AnimatedGIFControl = sender as AnimatedGIFControl;
            if (AnimatedGIFControl != null)
            {
                // Branches on the name string, which must match the name passed to Register above.
                if (e.Property.Name.Equals("ShowProcessingAnimation"))
                {
                    if ((bool)(e.NewValue) == true)
                    {
                        // Starts animating the busy16 resource.
                        AnimatedGIFControl.StartAnimate(UI.WpfResources.Properties.Resources.busy16);
                    }
                    else
                    {
                        // Stops the frame callbacks; the last frame shown stays as the image.
                        AnimatedGIFControl.StopAnimate(AnimatedGIFControl._animatedBitmap);
                    }
                }
                else if (e.Property.Name.Equals("ShowTaskCompleteIcon"))
                {
                    if ((bool)(e.NewValue) == true)
                    {
                        AnimatedGIFControl.StopAnimate(AnimatedGIFControl._animatedBitmap);
                        AnimatedGIFControl.LoadCompleteBitmap();
                    }
                }
                else if (e.Property.Name.Equals("ShowPendingIcon"))
                {
                    if ((bool)(e.NewValue) == true)
                    {
                        AnimatedGIFControl.StopAnimate(AnimatedGIFControl._animatedBitmap);
                        // Shows busy16 as a still image without registering it for animation.
                        AnimatedGIFControl.LoadProcessingBitmap(UI.WpfResources.Properties.Resources.busy16);
                    }
                }
                else if (e.Property.Name.Equals("ShowErrorIcon"))
                {
                    if ((bool)(e.NewValue) == true)
                    {
                        AnimatedGIFControl.StopAnimate(AnimatedGIFControl._animatedBitmap);
                        AnimatedGIFControl.LoadErrorBitmap();
                    }
                }
                else if (e.Property.Name.Equals("ShowCancelledIcon"))
                {
                    if ((bool)(e.NewValue) == true)
                    {
                        AnimatedGIFControl.StopAnimate(AnimatedGIFControl._animatedBitmap);
                        AnimatedGIFControl.LoadCancelledBitmap();
                    }
                }
                else if (e.Property.Name.Equals("ShowCancellingIcon"))
                {
                    if ((bool)(e.NewValue) == true)
                    {
                        // Order: stop the old animation, show busy16Red still, then StartAnimate
                        // loads it again and registers its frame callbacks.
                        AnimatedGIFControl.StopAnimate(AnimatedGIFControl._animatedBitmap);
                        AnimatedGIFControl.LoadCancellingBitmap();
                        AnimatedGIFControl.StartAnimate(UI.WpfResources.Properties.Resources.busy16Red);
                    }
                    else
                    {
                        // Together with ShowProcessingAnimation, this is one of the two properties
                        // whose false value acts: it stops the red animation.
                        AnimatedGIFControl.StopAnimate(AnimatedGIFControl._animatedBitmap);
                    }
                }
            }
        }

        public bool ShowPendingIcon
        {
            get
            {
                return (bool)GetValue(AnimatedGIFControl.ShowPendingIconProperty);
            }

            set
            {
                SetValue(AnimatedGIFControl.ShowPendingIconProperty, value);
            }
        }

        public bool ShowTaskCompleteIcon
        {
            get
            {
                return (bool)GetValue(AnimatedGIFControl.ShowTaskCompleteIconProperty);
            }

            set
            {
                SetValue(AnimatedGIFControl.ShowTaskCompleteIconProperty, value);
            }
        }

        public bool ShowErrorIcon
        {
            get
            {
                return (bool)GetValue(AnimatedGIFControl.ShowErrorIconProperty);
            }

            set
            {
                SetValue(AnimatedGIFControl.ShowErrorIconProperty, value);
            }
        }

        public bool ShowCancelledIcon
        {
            get
            {
                return (bool)GetValue(AnimatedGIFControl.ShowCancelledIconProperty);
            }

            set
            {
                SetValue(AnimatedGIFControl.ShowCancelledIconProperty, value);
            }
        }

        /// <summary>
        /// Setting this to true restarts the red animation through OnValudChanged.
        /// </summary>
        public bool ShowCancellingIcon
        {
            get
            {
                return (bool)GetValue(AnimatedGIFControl.ShowCancellingIconProperty);
            }

            set
            {
                SetValue(AnimatedGIFControl.ShowCancellingIconProperty, value);
            }
        }
        #endregion Dependency properties
    }
}
