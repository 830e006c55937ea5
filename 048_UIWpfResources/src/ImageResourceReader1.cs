using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;
using System.Resources;


namespace UI.WpfResources
{
    /// <summary>
    /// Provides a read only access to commenly used images/icons
    /// </summary>
    public static class ImageResourceReader1
    {
        static ResourceDictionary imageResourceDictionary;
        /// <summary>
        /// The image dictionary is loaded once, on first use of any icon property; if the packed
        /// resource cannot be loaded, the type initializer fails and every property on this class
        /// becomes unusable.
        /// </summary>
        static ImageResourceReader1()
        {
            imageResourceDictionary = new ResourceDictionary();
            imageResourceDictionary = new ResourceDictionary();
            imageResourceDictionary.Source = new Uri("pack://application:,,,/UI.WpfResources;component/ImagesDictionary.xaml", UriKind.Absolute);
        }

        /// <summary>
        /// Read 16x16 ISO file icon
        /// </summary>
        public static ImageSource ISOBitmapFrame_16x16
        {
            get
            {
                // A key that is missing or does not hold an ImageSource gives null instead of
                // throwing.
                return imageResourceDictionary["ISOfile_16"] as ImageSource; ;
            }
        }

        /// <summary>
        /// Read 16x16 DVD icon
        /// </summary>
        public static ImageSource DVDBitmapFrame_16x16
        {
            get
            {
                return imageResourceDictionary["CD_DVD_16"] as ImageSource;
            }
        }

        /// <summary>
        /// Reaf 16x16 USB icon
        /// </summary>
        public static ImageSource USBBitmapFrame_16x16
        {
            get
            {
                return imageResourceDictionary["USB_16"] as ImageSource;
            }
        }

        /// <summary>
        /// Read 32x32 error-status(red) icon
        /// </summary>
        public static ImageSource Failed_32x32
        {
            get
            {
                return imageResourceDictionary["status-red"] as ImageSource;
            }
        }

        /// <summary>
        /// Read 32x32 error-cancelled icon
        /// </summary>
        public static ImageSource Cancelled_32x32
        {
            get
            {
                return imageResourceDictionary["cancel32"] as ImageSource;
            }
        }

        /// <summary>
        /// Read 48x48 success icon
        /// </summary>
        public static ImageSource Success_48x48
        {
            get
            {
                return imageResourceDictionary["Success"] as ImageSource;
            }
        }

        /// <summary>
        /// Read 32x32 information(blue) icon
        /// </summary>
        public static ImageSource Information_32x32
        {
            get
            {
                return imageResourceDictionary["information"] as ImageSource;
            }
        }

        /// <summary>
        /// Read 32x32 help(blue) icon
        /// </summary>
        public static ImageSource Help_32x32
        {
            get
            {
                return imageResourceDictionary["help_32"] as ImageSource;
            }
        }


        /// <summary>
        /// Read 32x32 warning icon
        /// </summary>
        public static ImageSource Warning_32x32
        {
            get
            {
                return imageResourceDictionary["errorgui_warning"] as ImageSource;
            }
        }


        /// <summary>
        /// Read 32x32 success-status(green) icon
        /// </summary>
        public static ImageSource GreenStatus_32x32
        {
            get
            {
                return imageResourceDictionary["status-green"] as ImageSource;
            }
        }
    }
}
