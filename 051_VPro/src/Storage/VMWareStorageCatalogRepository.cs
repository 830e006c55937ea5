/*
 * Keeps a catalog directory tree on disk, rooted at the settings' CatalogStore path, which the
 * constructor creates if it is missing. Month folders sit directly under that root, and each gets
 * five hidden subfolders plus its own processedheaders.xml. That file is copied from a root-level
 * template when one exists and is otherwise generated from the settings. ListYYYYMM finds month
 * folders by whether their names parse as integers, and Purge wipes the tree and recreates an
 * empty root. The processed-file writers fill small XML templates from the settings and replace
 * their target files.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Data;

using VPro.Helpers;

namespace VPro.Storage
{
    #region VMWareStorageCatalogRepository

    public class VMWareStorageCatalogRepository
    {
        /// <summary>
        /// The code-page value that both processed-file writers pass to the MbRawText helper when
        /// turning their XML text into bytes.
        /// </summary>
        private int CodePage = 65001;   // For UTF-8
        
        private CCatalogStorageSettings _settings;
        /// <summary>
        /// Copied once from the settings in the constructor, so every folder operation uses this
        /// value; WriteProcessedFile, however, reads CatalogStore from the settings each time it
        /// runs.
        /// </summary>
        private string _storagePath;
        const string PROCESSED_HEADERS_FILENAME = "processedheaders.xml";

        #region Constructor

        public VMWareStorageCatalogRepository(CCatalogStorageSettings settings)
        {

            _settings = settings;
            _storagePath = _settings.CatalogStore;
            // Creating the root here means that, after construction, ListYYYYMM's GetDirectories
            // call finds the root even before any month folder exists.
            InitCatalogRoot();
        }

        #endregion

        #region Properties
        
        public CCatalogStorageSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        #endregion

        #region File and folder operations
        /// <summary>  
        /// Check if folder exists
        /// </summary>
        /// <param name="dirPath">directory path of the folder</param>
        /// <returns>if the folder exists return true, otherwise return false</returns>
        public bool IsFolderExist(string dirPath)
        {
            bool isExists = false;

            if(Directory.Exists(dirPath))
            {
                isExists = true;
            }

            return isExists;
        }
        #region Manged file IO
        /// <summary>
        /// Both branches replace the whole file with UTF-8 text. The File.Create branch writes only
        /// the encoded bytes, while the StreamWriter branch, writing to a fresh stream with
        /// Encoding.UTF8, also emits that encoding's byte-order mark first.
        /// </summary>
        public void CreateOrUpdate(string fullFilePath, string text)
        {
            if(!IsFileExist(fullFilePath))
            {
                using (FileStream fileStream = File.Create(fullFilePath))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    fileStream.Write(data, 0, data.Length);
                    fileStream.Close();
                }
            }
            else
            {
                using(System.IO.StreamWriter file = new System.IO.StreamWriter(fullFilePath, false, Encoding.UTF8))
                {
                    file.Write(text);
                    file.Close();
                }
            }
        }

        /// <summary>
        /// A missing file returns string.Empty, so callers cannot tell it apart from an empty file.
        /// StreamReader drops a UTF-8 byte-order mark, so text saved by either branch of
        /// CreateOrUpdate reads back the same.
        /// </summary>
        public string ReadFile(string fullFilePath)
        {
            if (!IsFileExist(fullFilePath))
                return string.Empty;

            using (FileStream fileStream = File.OpenRead(fullFilePath))
            {
                System.IO.StreamReader r = new System.IO.StreamReader(fileStream, Encoding.UTF8);
                string fileContents = r.ReadToEnd();

                fileStream.Close();

                return fileContents;
            }
        }
        #endregion Managed file IO

        /// <summary>  
        /// Check if file exists
        /// </summary>
        /// <param name="filePath">path of the file</param>
        /// <returns>if the file exists return true, otherwise return false</returns>
        public bool IsFileExist(string filePath)
        {
            bool isExists = false;

            if (File.Exists(filePath))
            {
                isExists = true;
            }

            return isExists;
        }

        #endregion

        #region YYYYMM operations

        /// <summary>
        /// The name is combined with the root exactly as given; nothing checks that it looks like a
        /// year and month.
        /// </summary>
        public bool IsYYYYMMCollectionExist(string YYYYMM)
        {
            string path = Path.Combine(_storagePath, YYYYMM);
            if (IsFolderExist(path))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Directory.CreateDirectory does nothing for a folder that already exists, so calling this
        /// again on an existing month is harmless, but it rewrites that month's
        /// processedheaders.xml.
        /// </summary>
        public void CreateYYYYMMFolder(string YYYYMM)
        {
            string filepath = Path.Combine(_storagePath, YYYYMM);
            DirectoryInfo dirInfo = Directory.CreateDirectory(filepath);

            CreateYYYYMMSubFolders(filepath);
        }

        private void CreateYYYYMMSubFolders(string filePath)
        {
            DirectoryInfo dirInfo;

            dirInfo = Directory.CreateDirectory(Path.Combine(filePath, "files"));
            // OR-ing the flag keeps the folder's other attributes and only adds Hidden.
            dirInfo.Attributes |= FileAttributes.Hidden;

            dirInfo = Directory.CreateDirectory(Path.Combine(filePath, "headers"));
            dirInfo.Attributes |= FileAttributes.Hidden;

            dirInfo = Directory.CreateDirectory(Path.Combine(filePath, "manifests"));
            dirInfo.Attributes |= FileAttributes.Hidden;

            dirInfo = Directory.CreateDirectory(Path.Combine(filePath, "tempdir"));
            dirInfo.Attributes |= FileAttributes.Hidden;

            dirInfo = Directory.CreateDirectory(Path.Combine(filePath, "vmstatics"));
            dirInfo.Attributes |= FileAttributes.Hidden;

            //Create default processedheaders.xml
            string xmlFilePath = Path.Combine(_storagePath, PROCESSED_HEADERS_FILENAME);
            // The month's copy of the file sits beside the five subfolders. The root-level file is
            // the template and is checked at the root, not inside the month.
            string yyyymmFilePath = Path.Combine(filePath, PROCESSED_HEADERS_FILENAME);
            if (IsFileExist(xmlFilePath))
            {
                // The overwrite flag lets a rerun replace a month file left by an earlier call.
                File.Copy(xmlFilePath, yyyymmFilePath, true);  
            }
            else
            {
               WriteProcessedFile(yyyymmFilePath);
            }
        }

        /// <summary>
        /// int.TryParse is the only filter: "202403" passes, but so do "7" and "-1", while
        /// "2024-03" and "archive" are skipped. Results follow GetDirectories order, which is not
        /// sorted.
        /// </summary>
        public List<string> ListYYYYMM()
        {
            List<string> result = new List<string>();
            DirectoryInfo di = new DirectoryInfo(_storagePath);
            DirectoryInfo[] subDiArr = di.GetDirectories();

            int subDiArrLength = subDiArr.Length;
            DirectoryInfo subDi;
            bool parseSuccess;
            string subDiName;
            for (int i = 0; i < subDiArrLength; ++i)
            {
                subDi = subDiArr[i];
                subDiName = subDi.Name;

                int parsedInt;
                parseSuccess = int.TryParse(subDiName, out parsedInt);

                if (true == parseSuccess)
                {
                    result.Add(subDiName);
                }
            }

            return result;
        }

        #endregion YYYYMM 

        #region Utility functions
        private void InitCatalogRoot()
        {
            if (Directory.Exists(_storagePath))
            {
                return;
            }
            Directory.CreateDirectory(_storagePath);
        }

        /// <summary>
        /// If the root is absent, nothing is deleted or created. Otherwise the whole tree is
        /// removed and an empty root is recreated, so later calls still find their base folder.
        /// </summary>
        public void Purge()
        {
            DirectoryInfo root_dir_info = new DirectoryInfo(_storagePath);
            if (root_dir_info.Exists)
            {
                root_dir_info.Delete(recursive: true);
                InitCatalogRoot();
            }
        }

        #endregion

        #region Processed file operations

        /// <summary>
        /// Any old file is deleted first, then the template's {0} and {1} slots are filled with
        /// VMAgentFullPath and CatalogStore before the text is written.
        /// </summary>
        public void WriteProcessedFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            string resxml = @"<?xml version=""1.0"" encoding=""UTF-8""?><VMWareManager QID=""0000800""><VMAgentpath>{0}</VMAgentpath><Catalogpath>{1}</Catalogpath></VMWareManager>";
            string fileText = string.Format(resxml, _settings.VMAgentFullPath, _settings.CatalogStore);
            using (FileStream fs = File.Create(filePath))
            {
                fs.Write(CodePage.MbRawText(fileText));
                fs.Close();
            }   
        }

        public void WriteProcessedFile(List<string> processedFileNames, string toFile)
        {
        }
        /// <summary>
        /// This overload, unlike the one-argument one, creates the target's parent folder when it
        /// is missing. The comma-separated list goes into the FileList element exactly as passed.
        /// </summary>
        public void WriteProcessedFile(string csvMergedFiles, string toFile)
        {
            if (File.Exists(toFile))
            {
                File.Delete(toFile);
            }
            string mergedFileDir = Path.GetDirectoryName(toFile);
            if (false == Directory.Exists(mergedFileDir))
                Directory.CreateDirectory(mergedFileDir); //Create if not exists.

            string resxml = @"<?xml version=""1.0"" encoding=""UTF-8""?><VMWareManager QID=""0000801""><VMAgentpath>{0}</VMAgentpath><FileList>{1}</FileList></VMWareManager>";
            string fileText = string.Format(resxml, _settings.VMAgentFullPath, csvMergedFiles);
            using (FileStream fs = File.Create(toFile))
            {
                fs.Write(CodePage.MbRawText(fileText));
                fs.Close();
            }            
        }

        public void ReadProcessedFile(string csvFilePath, List<string> processedFileNames)
        {
        }
        #endregion
    }

    #endregion VMWareStorageCatalogRepository

}
