/*
 * Builds, once per process, a shared list of 16 by 16 pictures whose positions match the Image16
 * values, plus a table from extension group names to those values. The static constructor fills
 * both before any member runs. Callers then turn an Image16 or a group name into an index with
 * GetImageIndex, or fetch a picture with GetImage. Controls share the list through
 * PrimaryImageList16. Only position links an Image16 value to its picture, so images16 in
 * LoadIcons must follow the enum exactly; ShowIconViewer opens a form that lists every picture
 * beside its enum name and index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace VPro.GaldaLia
{
    public class ImageService
    {
        //image lists member declarations
        static ImageList ImgList16;
        
        //image map
        static Hashtable RemapList16;
        /// <summary>
        /// Values are implicit, counting from 0 in declaration order, and each value is the index
        /// of its picture in the list. Adding, removing or moving a member shifts every later
        /// value, so images16 must change at the same place and its declared length must become the
        /// new LAST_IMAGE_ENUM; otherwise every later picture is off by one.
        /// </summary>
        public enum Image16
        {
            IMAGETYPE_IMAGE_BACKUP,                                 // 0
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP,                     // 1
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP,                        // 2
            IMAGETYPE_FOLDER_BACKUP,                                // 3
            IMAGETYPE_IMAGE_BACKUP_DISABLED,                        // 4
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DISABLED,            // 5
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DISABLED,               // 6
            IMAGETYPE_FOLDER_BACKUP_DISABLED,                       // 7
            IMAGETYPE_IMAGE_BACKUP_DONE,                            // 8
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_DONE,                 // 9
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DONE,                // 10
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DONE,                   // 11
            IMAGETYPE_FOLDER_BACKUP_DONE,                           // 12
            IMAGETYPE_IMAGE_BACKUP_FUTURE,                          // 13
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_FUTURE,              // 14
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_FUTURE,                 // 15
            IMAGETYPE_FOLDER_BACKUP_FUTURE,                         // 16
            IMAGETYPE_IMAGE_BACKUP_NOT,                             // 17
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_NOT,                  // 18
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_NOT,                 // 19
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_NOT,                    // 20
            IMAGETYPE_FOLDER_BACKUP_NOT,                            // 21
            IMAGETYPE_IMAGE_BACKUP_DELETED,                         // 22
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_DELETED,              // 23
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DELETED,             // 24
            IMAGETYPE_FOLDER_BACKUP_DELETED,                        // 25
            IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE,                     // 26
            IMAGETYPE_IMAGE_INCREMENTAL_FIRST_UNAVAILABLE,          // 27
            IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_UNAVAILABLE,         // 28
            IMAGETYPE_IMAGE_MULTIPLE_BACKUP_UNAVAILABLE,            // 29
            IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE,                    // 30
            /// <summary>
            /// DRIVESTATUS_FILE_FOLDER_BACKUP (35) shows the same picture as
            /// IMAGETYPE_FOLDER_BACKUP (3).
            /// </summary>
            DRIVESTATUS_GREEN,                                      // 31
            DRIVESTATUS_ORANGE,                                     // 32
            DRIVESTATUS_RED,                                        // 33
            DRIVESTATUS_BACKUP_STORAGE,                             // 34
            DRIVESTATUS_FILE_FOLDER_BACKUP,                         // 35
            DRIVESTATUS_NO_PROTECTION_REQUIRED,                     // 36
            DRIVESTATUS_UNAVAILABLE,                                // 37
            IMAGEACTION_CLEAN_HISTORY,                              // 38
            IMAGEACTION_CONSOLIDATE,                                // 39
            IMAGEACTION_REMOVE_PROTECT,                             // 40
            IMAGEACTION_EXPLORE,                                    // 41
            IMAGEACTION_UNMOUNT,                                    // 42
            IMAGEACTION_EXPORT,                                     // 43
            IMAGEACTION_PROPERTIES,                                 // 44
            IMAGEACTION_RECOVERDRIVE,                               // 45
            IMAGEACTION_RECOVERFILES,                               // 46
            IMAGEACTION_APPLY_OR_DEPLOY,                            // 47
            IMAGEACTION_RENAME,                                     // 48
            COMMON_FILTER,                                          // 49
            COMMON_OPEN,                                            // 50
            COMMON_DRIVE,                                           // 51
            COMMON_ADDNEW,                                          // 52
            COMMON_MINUS,                                           // 53
            COMMON_RESET,                                           // 54
            COMMON_CURRENTLOG,                                      // 55
            SCHEDULE_ACTIVE,                                        // 56
            SCHEDULE_DISABLED,                                      // 57
            SCHEDULE_NONE,                                          // 58
            SCHEDULE_NONE_DISABLED,                                 // 59
            EVENTLOG_ERROR,                                         // 60
            EVENTLOG_WARNING,                                       // 61
            EVENTLOG_INFO,                                          // 62
            /// <summary>
            /// FILETYPE_FOLDER (63) also reuses the folder backup picture from position 3;
            /// DoMapping points group names at values 66 to 70 of this block.
            /// </summary>
            FILETYPE_FOLDER,                                        // 63
            FILETYPE_FILE,                                          // 64
            FILETYPE_CUSTOM,                                        // 65
            FILETYPE_FINANCIAL,                                     // 66
            FILETYPE_MUSIC,                                         // 67
            FILETYPE_PICTURE,                                       // 68
            FILETYPE_PRODUCTIVITY,                                  // 69
            FILETYPE_VIDEO,                                         // 70
            FOLDERTYPE_DESKTOP,                                     // 71
            FOLDERTYPE_IE_FAVORITES,                                // 72
            FOLDERTYPE_MY_DOCUMENTS,                                // 73
            FOLDERTYPE_MY_MUSIC,                                    // 74
            FOLDERTYPE_MY_PICTURES,                                 // 75
            FOLDERTYPE_MY_VIDEO,                                    // 76
            NAVIGATION_NEXT,                                        // 77
            NAVIGATION_PREVIOUS,                                    // 78
            COMPUTER,                                               // 79     
            COMPUTER_DISCONNECTED,                                  // 80
            COMPUTER_GROUP,                                         // 81
            OFFSITE_ICON,                                           // 82
            CONVERT_ICON,                                           // 83
            CONVERT_ICON_DISABLED,                                  // 84
            /// <summary>
            /// DRIVE_VOLUMES, BACKUPJOBS and HISTORY (85 to 87) reuse the pictures of COMMON_DRIVE
            /// (51), IMAGETYPE_IMAGE_BACKUP (0) and COMMON_CURRENTLOG (55).
            /// </summary>
            DRIVE_VOLUMES,                                           // 85
            BACKUPJOBS,                                              // 86
            HISTORY,                                                 // 87
            /// <summary>
            /// All 30 values from None through FolderYellowExclamation (88 to 117) share the one
            /// blank bitmap, so GetImage returns an empty picture for them rather than null.
            /// </summary>
            None,                                                    // 88
            ImageInvisible,                                          // 89
            Blue,                                                    // 90
            BlueDefaultGreen,                                        // 91
            BlueDefaultNavy,                                         // 92
            BlueRightBlue,                                           // 93
            BlueRightLightBlue,                                      // 94
            BlueRightLightBlueBase,                                  // 95
            BlueToRightGreen,                                        // 96
            DarkBlue,                                                // 97
            Gray,                                                    // 98
            Green,                                                   // 99
            NavyDownArrow,                                           // 100
            NavyDownArrowFuture,                                     // 101
            NoneToRightRedYellow,                                    // 102
            NoneToRightYellow,                                       // 103
            NoneYellowDownArrow,                                     // 104
            Red,                                                     // 105
            White,                                                   // 106
            YellowDownArrowError,                                    // 107
            YellowRedRight,                                          // 108
            YellowRedRightBase,                                      // 109
            YellowToRightRed,                                        // 110
            Folder,                                                  // 111
            FolderBlue,                                              // 112
            FolderDownArrow,                                         // 113
            FolderGreenCheck,                                        // 114
            FolderRedExclamation,                                    // 115
            FolderUnknown,                                           // 116
            FolderYellowExclamation,                                 // 117
            /// <summary>
            /// Equals the number of pictures (118). It has no picture of its own, so GetImage
            /// returns null for it.
            /// </summary>
            LAST_IMAGE_ENUM
        }

        /// <summary>
        /// Runs once, before the first use of any static member, so callers never see ImgList16 or
        /// RemapList16 unset. If either step throws, for example on a missing resource, the runtime
        /// raises a TypeInitializationException, and every later use of ImageService throws again
        /// for the life of the process.
        /// </summary>
        static ImageService()
        {
            LoadIcons();
            DoMapping();
        }

        /// <summary>
        /// Returns the single shared instance, not a copy; controls that assign it, as IconViewer
        /// does, draw from the same pictures.
        /// </summary>
        public static ImageList PrimaryImageList16
        {
            get { return ImgList16; }
        }

        /// <summary>
        /// The enum value is the index itself and is passed through as is; for example, COMPUTER
        /// gives 79.
        /// </summary>
        public static int GetImageIndex(ImageService.Image16 image)
        {
            return (int)image;
        }

        /// <summary>
        /// Looks a group name up in the table built by DoMapping. Hashtable compares string keys
        /// with ordinal equality, so case must match. An unknown name gives 0, the index of
        /// IMAGETYPE_IMAGE_BACKUP, and a null name makes ContainsKey throw.
        /// </summary>
        public static int GetImageIndex(string sName)
        {
            int _iRet = 0;
            if (RemapList16.ContainsKey(sName))
            {
                // The stored value is a boxed Image16, which unboxes to its underlying int; for
                // example, EXTENSION_GROUP_MAIL gives FILETYPE_PRODUCTIVITY, which is 69.
                _iRet = (int)RemapList16[sName];
            }
            return _iRet;
        }

        /// <summary>
        /// Looks the picture up by the enum's index through GetImageIndex, and returns null once
        /// that index reaches the end of the list.
        /// </summary>
        public static System.Drawing.Image GetImage(ImageService.Image16 image)
        {
            int iImageIndex = GetImageIndex(image);
            // Keys has one entry per image, with an empty string for images added without a key,
            // so its Count is the number of pictures. That is 118 here, which lets every value
            // from 0 to 117 through.
            if (iImageIndex >= ImgList16.Images.Keys.Count)
            {
                return null;
            }
            else
            {
                // The indexer returns the picture as the list holds it, at the list's 16 by 16
                // size.
                return ImgList16.Images[iImageIndex];
            }
        }

        #region "image loading"

        /// <summary>
        /// Called only from the static constructor, so the list starts empty and array position n
        /// becomes list index n.
        /// </summary>
        private static void LoadIcons()
        {
            //load image list instances
            ImgList16 = new ImageList();
            // Size, depth and transparent colour are set before any image is added, so every
            // picture is stored at 16 by 16 with 32-bit colour, and magenta pixels count as
            // transparent.
            ImgList16.ImageSize = new Size(16, 16);
            ImgList16.ColorDepth = ColorDepth.Depth32Bit;
            ImgList16.TransparentColor = System.Drawing.Color.Magenta;

            // Position n must hold the picture for Image16 value n. Some resources appear more
            // than once on purpose: the FUTURE states reuse the plain backup icons, and the event
            // log entries reuse the drive status icons. Icon resources go through ToBitmap()
            // because the array holds Image.
            // The status timeline's glyphs have no pictures of their own: one blank placeholder.
            System.Drawing.Image blank = new Bitmap(16, 16);
            // An array creation with both a length and an initializer must list exactly that many
            // elements, so a missing or extra picture fails to compile; the length must equal
            // LAST_IMAGE_ENUM. The single blank instance fills positions 88 to 117.
            System.Drawing.Image[] images16 = new System.Drawing.Image[118] {
                //IMAGETYPE_IMAGE_BACKUP = 0
                Properties.Resources.icon_image_backup,
                
                //IMAGETYPE_IMAGE_INCREMENTAL_BACKUP = 1
                Properties.Resources.icon_image_increm_backup,

                //IMAGETYPE_IMAGE_MULTIPLE_BACKUP = 2
                Properties.Resources.icon_image_multi_backup,
                
                //IMAGETYPE_FOLDER_BACKUP = 3
                Properties.Resources.icon_folder_backup,

                //IMAGETYPE_IMAGE_BACKUP_DISABLED = 4
                Properties.Resources.icon_image_backup_dis,
                
                //IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DISABLED = 5
                Properties.Resources.icon_image_increm_backup_dis,
                
                //IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DISABLED = 6
                Properties.Resources.icon_image_multi_backup_dis,
                
                //IMAGETYPE_FOLDER_BACKUP_DISABLED = 7
                Properties.Resources.icon_folder_backup_dis,

                //IMAGETYPE_IMAGE_BACKUP_DONE = 8,
                Properties.Resources.icon_image_backup_done,
                
                //IMAGETYPE_IMAGE_INCREMENTAL_FIRST_DONE = 9
                Properties.Resources.icon_image_increm_first_done,
                
                //IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DONE = 10
                Properties.Resources.icon_image_increm_backup_done,
                
                //IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DONE = 11
                Properties.Resources.icon_image_multi_backup_done,

                //IMAGETYPE_FOLDER_BACKUP_DONE = 12
                Properties.Resources.icon_folder_backup_done,

                //IMAGETYPE_IMAGE_BACKUP_FUTURE = 13
                Properties.Resources.icon_image_backup,
                
                //IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_FUTURE = 14
                Properties.Resources.icon_image_increm_backup,
                
                //IMAGETYPE_IMAGE_MULTIPLE_BACKUP_FUTURE = 15
                Properties.Resources.icon_image_multi_backup,
                
                //IMAGETYPE_FOLDER_BACKUP_FUTURE = 16
                Properties.Resources.icon_folder_backup,

                //IMAGETYPE_IMAGE_BACKUP_NOT = 17
                Properties.Resources.icon_image_backup_not,

                //IMAGETYPE_IMAGE_INCREMENTAL_FIRST_NOT = 18
                Properties.Resources.icon_image_increm_first_not,
                
                //IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_NOT = 19
                Properties.Resources.icon_image_increm_backup_not,

                //IMAGETYPE_IMAGE_MULTIPLE_BACKUP_NOT = 20
                Properties.Resources.icon_image_multi_backup_not,

                //IMAGETYPE_FOLDER_BACKUP_NOT = 21
                Properties.Resources.icon_folder_backup_not,

                //IMAGETYPE_IMAGE_BACKUP_DELETED = 22
                Properties.Resources.image_backup_deleted_16,

                //IMAGETYPE_IMAGE_INCREMENTAL_FIRST_DELETED = 23
                Properties.Resources.image_increm_first_deleted_16,
                
                //IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DELETED = 24
                Properties.Resources.image_increm_backup_deleted_16,

                //IMAGETYPE_FOLDER_BACKUP_DELETED = 25
                Properties.Resources.icon_folder_backup_deleted_16,

                //IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE = 26
                Properties.Resources.image_backup_unavailable_16,

                //IMAGETYPE_IMAGE_INCREMENTAL_FIRST_UNAVAILABLE = 27
                Properties.Resources.image_increm_first_unavailable_16,

                //IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_UNAVAILABLE = 28
                Properties.Resources.image_increm_backup_unavailable_16,

                //IMAGETYPE_IMAGE_MULTIPLE_BACKUP_UNAVAILABLE = 29
                Properties.Resources.icon_image_multi_backup_unavailable_16,

                //IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE = 30
                Properties.Resources.icon_folder_backup_unavailable_16,
                
                //DRIVESTATUS_GREEN = 31
                Properties.Resources.status_good_16,
                
                //DRIVESTATUS_ORANGE = 32
                Properties.Resources.status_problem_16,
                
                //DRIVESTATUS_RED = 33
                Properties.Resources.status_bad_16,
                
                //DRIVESTATUS_BACKUP_STORAGE = 34
                Properties.Resources.icon_storage_location_16,

                //DRIVESTATUS_FILE_FOLDER_BACKUP = 35
                Properties.Resources.icon_folder_backup,
                
                //DRIVESTATUS_NO_PROTECTION_REQUIRED = 36
                Properties.Resources.no_protection_required_16,
                
                //DRIVESTATUS_UNAVAILABLE = 37
                Properties.Resources.status_unknown_16,

                //IMAGEACTION_CLEAN_HISTORY = 38
                Properties.Resources.cleanhistory16,
                
                //IMAGEACTION_CONSOLIDATE = 39
                Properties.Resources.consolidate.ToBitmap(),

                //IMAGEACTION_REMOVE_PROTECT = 40
                Properties.Resources.RemoveProtect16.ToBitmap(),

                //IMAGEACTION_EXPLORE = 41
                Properties.Resources.explore_1_,
                
                //IMAGEACTION_UNMOUNT = 42
                Properties.Resources.Unmount,
                
                //IMAGEACTION_EXPORT = 43
                Properties.Resources.Export16,
                
                //IMAGEACTION_PROPERTIES = 44
                Properties.Resources.Properties.ToBitmap(),

                //IMAGEACTION_RECOVERDRIVE = 45
                Properties.Resources.RecoverDrives2,

                //IMAGEACTION_RECOVERFILES = 46
                Properties.Resources.RecoverFiles2,

                //IMAGEACTION_APPLY_OR_DEPLOY = 47
                Properties.Resources.apply_deploy16,

                //IMAGEACTION_RENAME = 48
                Properties.Resources.icn_Rename_def_16,

                //COMMON_FILTER = 49	
                Properties.Resources.Filter16x16.ToBitmap(),
                
                //COMMON_OPEN = 50	
                Properties.Resources.Open.ToBitmap(),
                
                //COMMON_DRIVE = 51	
                Properties.Resources.drive.ToBitmap(),
                
                //COMMON_ADDNEW = 52	
                Properties.Resources.add_new16,
                
                //COMMON_MINUS = 53	
                Properties.Resources.RemoveProtect2_16.ToBitmap(),
                
                //COMMON_RESET = 54	
                Properties.Resources.reset_16x16.ToBitmap(),
                
                //COMMON_CURRENTLOG = 55	
                Properties.Resources.CurrentLog16,
                
                //SCHEDULE_ACTIVE = 56	
                Properties.Resources.Schedule,
                
                //SCHEDULE_DISABLED = 57	
                Properties.Resources.Schedule_Disabled,
                
                //SCHEDULE_NONE = 58	
                Properties.Resources.No_Schedule,
                
                //SCHEDULE_NONE_DISABLED = 59	
                Properties.Resources.No_Schedule_Disabled,
                
                //EVENTLOG_ERROR = 60	
                Properties.Resources.status_bad_16,
                
                //EVENTLOG_WARNING = 61	
                Properties.Resources.status_problem_16,
                
                //EVENTLOG_INFO = 62	
                Properties.Resources.Icon_Information_16,
                
                //FILETYPE_FOLDER = 63	
                Properties.Resources.icon_folder_backup,
                
                //FILETYPE_FILE = 64	
                Properties.Resources.file_16.ToBitmap(),
                
                //FILETYPE_CUSTOM = 65	
                Properties.Resources.custom_type_16.ToBitmap(),
                
                //FILETYPE_FINANCIAL = 66	
                Properties.Resources.financial_16.ToBitmap(),
                
                //FILETYPE_MUSIC = 67	
                Properties.Resources.music_16.ToBitmap(),
                
                //FILETYPE_PICTURE = 68	
                Properties.Resources.picture_16.ToBitmap(),
                
                //FILETYPE_PRODUCTIVITY = 69	
                Properties.Resources.productivity_16.ToBitmap(),
                
                //FILETYPE_VIDEO = 70	
                Properties.Resources.video_16.ToBitmap(),
                
                //FOLDERTYPE_DESKTOP = 71	
                Properties.Resources.desktop_16.ToBitmap(),
                
                //FOLDERTYPE_IE_FAVORITES = 72	
                Properties.Resources.ie_favorites_16.ToBitmap(),
                
                //FOLDERTYPE_MY_DOCUMENTS = 73	
                Properties.Resources.my_documents_16.ToBitmap(),

                //FOLDERTYPE_MY_MUSIC = 74	
                Properties.Resources.my_music_16,

                //FOLDERTYPE_MY_PICTURES = 75	
                Properties.Resources.my_pictures_16,

                //FOLDERTYPE_MY_VIDEO = 76	
                Properties.Resources.my_videos_16,

                //NAVIGATION_NEXT = 77	
                Properties.Resources.next_16.ToBitmap(),
                
                //NAVIGATION_PREVIOUS = 78	
                Properties.Resources.previous_16.ToBitmap(),
                
                //COMPUTER = 79
                Properties.Resources.computer,

                //COMPUTER_DISCONNECTED = 80    
                Properties.Resources.computer_disconnected,
                
                //COMPUTER_GROUP = 81	
                Properties.Resources.computer_group,

                //OFFSITE_ICON = 82
                Properties.Resources.Offsite_Storage_16,
                
                //CONVERT_ICON = 83	
                Properties.Resources.Convert_16_v1,

                //CONVERT_ICON_DISABLED = 84	
                Properties.Resources.icon_virtual_disabled,

                //DRIVE_VOLUMES = 85
                Properties.Resources.drive.ToBitmap(),

                //BACKUPJOBS = 86
                Properties.Resources.icon_image_backup,

                //HISTORY = 87
                Properties.Resources.CurrentLog16,

                //None = 88
                blank,

                //ImageInvisible = 89
                blank,

                //Blue = 90
                blank,

                //BlueDefaultGreen = 91
                blank,

                //BlueDefaultNavy = 92
                blank,

                //BlueRightBlue = 93
                blank,

                //BlueRightLightBlue = 94
                blank,

                //BlueRightLightBlueBase = 95
                blank,

                //BlueToRightGreen = 96
                blank,

                //DarkBlue = 97
                blank,

                //Gray = 98
                blank,

                //Green = 99
                blank,

                //NavyDownArrow = 100
                blank,

                //NavyDownArrowFuture = 101
                blank,

                //NoneToRightRedYellow = 102
                blank,

                //NoneToRightYellow = 103
                blank,

                //NoneYellowDownArrow = 104
                blank,

                //Red = 105
                blank,

                //White = 106
                blank,

                //YellowDownArrowError = 107
                blank,

                //YellowRedRight = 108
                blank,

                //YellowRedRightBase = 109
                blank,

                //YellowToRightRed = 110
                blank,

                //Folder = 111
                blank,

                //FolderBlue = 112
                blank,

                //FolderDownArrow = 113
                blank,

                //FolderGreenCheck = 114
                blank,

                //FolderRedExclamation = 115
                blank,

                //FolderUnknown = 116
                blank,

                //FolderYellowExclamation = 117
                blank,
            };
            // AddRange appends in array order, so the enum alignment holds only because the list
            // was empty; a second call would append another 118 pictures after these.
            ImgList16.Images.AddRange(images16);
        }

        #endregion

        #region Icon mapping

        /// <summary>
        /// Hashtable.Add throws on a repeated key, so each group name can appear only once, while
        /// several names may share one Image16 value. This runs after LoadIcons but stores only
        /// enum values and reads nothing from the list.
        /// </summary>
        private static void DoMapping()
        {
            RemapList16 = new Hashtable();
            //ext group to icon mapping
            RemapList16.Add("EXTENSION_GROUP_MUSIC", Image16.FILETYPE_MUSIC);
            RemapList16.Add("EXTENSION_GROUP_PICTURE", Image16.FILETYPE_PICTURE);
            RemapList16.Add("EXTENSION_GROUP_PRODUCTIVITY", Image16.FILETYPE_PRODUCTIVITY);
            RemapList16.Add("EXTENSION_GROUP_VIDEO", Image16.FILETYPE_VIDEO);
            RemapList16.Add("EXTENSION_GROUP_FINANCIAL", Image16.FILETYPE_FINANCIAL);
            // No Image16 value is a mail picture, so mail files show the productivity picture at
            // index 69.
            RemapList16.Add("EXTENSION_GROUP_MAIL", Image16.FILETYPE_PRODUCTIVITY);
        }
        #endregion

        #region icon viewer
        /// <summary>
        /// When showModal is true, ShowDialog blocks the caller until the viewer closes, and the
        /// return stops the same form from being shown a second time. Otherwise, Show returns at
        /// once and the viewer runs alongside the caller's windows.
        /// </summary>
        public static void ShowIconViewer(bool showModal)
        {
            IconViewer viewer = new IconViewer();
            if (showModal)
            {
                viewer.ShowDialog();
                return;
            }
            viewer.Show();
        }

        /// <summary>
        /// Lists each picture of the shared list labelled with its enum name and index, so a
        /// picture out of place in images16 appears next to the wrong name.
        /// </summary>
        internal class IconViewer : System.Windows.Forms.Form
        {
            public IconViewer()
            {
                InitializeComponent();
            }

            /// <summary>
            /// Handles the form's Load event, which InitializeComponent wires up, so it runs once
            /// as the form is first shown.
            /// </summary>
            private void MainForm_Load(object sender, System.EventArgs e)
            {
                // In List view the small image list supplies the icons; both image lists are set
                // to the shared list.
                IconsListView.View = System.Windows.Forms.View.List;
                IconsListView.SmallImageList = PrimaryImageList16;
                IconsListView.LargeImageList = PrimaryImageList16;

                int i = 0;
                string s = null;
                ImageService.Image16 image;
                // The loop only counts pictures: img itself is unused, and i serves as both the
                // enum value and the picture index.
                foreach (System.Drawing.Image img in PrimaryImageList16.Images)
                {
                    image = (ImageService.Image16)i;
                    // For example, position 79 reads "COMPUTER (79)". A picture beyond the last
                    // enum value would show only its number, since Enum.ToString prints the number
                    // for undefined values.
                    s = string.Format("{0} ({1})", image.ToString(), i);
                    // Items.Add(text, imageIndex) ties the entry to the picture at position i.
                    IconsListView.Items.Add(s, i);
                    i++;
                }
            }

            #region Windows Form Designer generated code
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.IconsListView = new System.Windows.Forms.ListView();
                this.SuspendLayout();
                // 
                // IconsListView
                // 
                this.IconsListView.Dock = System.Windows.Forms.DockStyle.Fill;
                this.IconsListView.Location = new System.Drawing.Point(0, 0);
                this.IconsListView.Name = "IconsListView";
                this.IconsListView.Size = new System.Drawing.Size(721, 571);
                this.IconsListView.TabIndex = 0;
                this.IconsListView.UseCompatibleStateImageBehavior = false;
                // 
                // IconViewer
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.ClientSize = new System.Drawing.Size(721, 571);
                this.Controls.Add(this.IconsListView);
                this.Name = "IconViewer";
                this.Text = "GaldaLia Icons";
                this.Load += new System.EventHandler(this.MainForm_Load);
                this.ResumeLayout(false);
            }
            #endregion

            /// <summary>
            /// Created in InitializeComponent and docked to fill the whole form.
            /// </summary>
            private System.Windows.Forms.ListView IconsListView;

        }
        #endregion
    }
}
