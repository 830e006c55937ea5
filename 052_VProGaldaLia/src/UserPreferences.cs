/*
 * Holds per-user interface settings and stores them as an XML file in the user configuration
 * folder through XmlSerializer. A caller loads them with GetUserPreferences, which returns null
 * when the file is missing or cannot be read, changes the public properties, and writes them back
 * with SaveUserPreferences; DeleteUserPreferences removes the file. All three methods catch their
 * errors, so a failed save or delete is not reported to the caller. The public read-write
 * properties are what gets serialized.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for UserPreferences.
    /// </summary>
    public class UserPreferences
    {
        /// <summary>
        /// ctor
        /// </summary>
        public UserPreferences()
        {
            // XmlSerializer runs this constructor before it reads the file, so these defaults
            // remain for any element the file lacks.
            m_bShowAdvancedTile = true;

            // Initializing internal variable
            showSRDCreationStatus = true;

            // Initializing Reminder value with default
            DateTime _emptyTime = DateTime.MinValue;
            // The reminder date defaults to DateTime.MinValue; .Date keeps it at midnight with no
            // time part.
            DateOfSRDCreationReminder = _emptyTime.Date;
        }

        #region private

        /// <summary>
        /// All three methods combine this same file name with the user configuration path.
        /// </summary>
        private const string FILE_NAME = "UserPreferences.xml";

        #endregion

        #region public methods

        public void SaveUserPreferences()
        {
            string _dirPath = VProUtils.GetUserConfigPath();
            string _xmlPath =
                System.IO.Path.Combine(_dirPath, FILE_NAME);

            FileStream _fs = null;
            try
            {
                // Creates the folder if it is missing and does nothing if it already exists.
                Directory.CreateDirectory(_dirPath);

                XmlSerializer s = new XmlSerializer(typeof(UserPreferences));

                // FileMode.Create truncates an existing file, so each save replaces the whole
                // document.
                using ( _fs = new FileStream (_xmlPath,FileMode .Create ))
                {
                    s.Serialize(_fs,this);
                    
                }
            }
            catch(Exception )
            {
                //Ignore
            }
            finally
            {
                if (_fs != null)
                _fs.Close();
            }
        }//SaveUserPreferences


        
        public static UserPreferences GetUserPreferences()
        {
            String dirPath = System.IO.Path.Combine(
                VProUtils.GetUserConfigPath(),FILE_NAME);

            
            FileStream fs = null;

            try
            {
                XmlSerializer s = new XmlSerializer(typeof(UserPreferences));

                fs = new FileStream(dirPath, FileMode.Open);
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so parsing fetches no external entities
                // or documents.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(fs, settings))
                {
                    // Returning inside the using block disposes the reader first, and the finally
                    // block then closes the stream.
                    return (UserPreferences)s.Deserialize(reader);
                }
           }
            catch (Exception )
            {
                // Any error, such as a missing file or malformed XML, yields null, so callers need
                // their own fallback, such as a new UserPreferences.
                return null;
            }
            finally 
            {
                if (fs != null)
                    fs.Close();                
            }
        }//GetUserPreferences()


        public static void DeleteUserPreferences()
        {
            String dirPath = System.IO.Path.Combine(
                VProUtils.GetUserConfigPath(), FILE_NAME);

            try
            {
                // File.Delete does not throw when only the file is absent; other errors, such as a
                // missing folder or a locked file, are swallowed.
                File.Delete(dirPath);
            }
            catch
            {
            }
        }


        #endregion

        #region get/set

        /// <summary>
        /// Backing fields for the serialized properties. The integers start at 0 and
        /// m_bShowHiddenDrives starts false, while m_bShowAdvancedTile and showSRDCreationStatus
        /// are set true by the constructor.
        /// </summary>
        private int m_iTile;
        private int m_iAdvancedPaneIndex;
        private bool m_bShowHiddenDrives;
        private bool m_bShowAdvancedTile;

        /// <summary>
        /// flag that controls if the SRD creation status should be displayed
        /// </summary>
        private bool showSRDCreationStatus;

        /// <summary>
        /// To store value of date of SRD creationg reminder
        /// </summary>
        private DateTime dateOfSRDCreationReminder;

        [System.Xml.Serialization.XmlElement] 
         public int UserSelectedTile
        {
            get { return m_iTile; }
            set { m_iTile = value; }
        }

        [System.Xml.Serialization.XmlElement] 
         public int AdvancedPaneIndex
        {
            get { return m_iAdvancedPaneIndex; }
            set { m_iAdvancedPaneIndex = value; }
        }

        [System.Xml.Serialization.XmlElement] 
         public bool ShowHiddenDrives
        {
            get { return m_bShowHiddenDrives; }
            set { m_bShowHiddenDrives = value; }
        }

        [System.Xml.Serialization.XmlElement] 
         public bool ShowAdvancedTile
        {
            get { return m_bShowAdvancedTile; }
            set { m_bShowAdvancedTile = value; }
        }

        /// <summary>
        /// flag that controls if the SRD creation status should be displayed
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public bool ShowSRDCreationStatus
        {
            get { return showSRDCreationStatus; }
            set { showSRDCreationStatus = value; }
        }

        /// <summary>
        /// Date of SRD creationg reminder
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public DateTime DateOfSRDCreationReminder
        {
            get { return dateOfSRDCreationReminder; }
            set { dateOfSRDCreationReminder = value; }
        }

        #endregion

    }//UserPreferences
}
