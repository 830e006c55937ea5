using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// A system recovery point file (.sv2i): the list of the computer's volumes and their image files.
    /// </summary>
    public class Sv2iFile
    {
        public enum ErrorCode
        {
            Success,
            FileNotFound,
            FileCorrupt
        }

        private readonly string fileName;

        public Sv2iFile(string fileName)
        {
            this.fileName = fileName;
            // Never null, even before Initialize runs.
            SdoList = new List<SystemRecoveryPointSDOInfo>();
        }

        public string FileName { get { return fileName; } }
        public string DirectoryName { get { return Path.GetDirectoryName(Path.GetFullPath(fileName)); } }
        public List<SystemRecoveryPointSDOInfo> SdoList { get; private set; }

        public ErrorCode Initialize()
        {
            // File.Exists is also false when the path is invalid or cannot be accessed.
            if (!File.Exists(fileName))
                return ErrorCode.FileNotFound;
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                    SdoList = (List<SystemRecoveryPointSDOInfo>)new XmlSerializer(typeof(List<SystemRecoveryPointSDOInfo>)).Deserialize(stream);
                return ErrorCode.Success;
            }
            catch (InvalidOperationException ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                return ErrorCode.FileCorrupt;
            }
        }
    }
}
