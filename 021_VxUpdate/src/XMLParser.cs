/*
 * Base for XML file parsers. LoadFile reads a file into the protected XmlDoc, and subclasses
 * implement ParseFile to walk it, so LoadFile must succeed before ParseFile is called.
 */
using System;
using System.Xml;

namespace VxUpdate
{
    public abstract class XMLParser : XMLParserInterface
    {
        protected XmlDocument XmlDoc;

        public abstract VxUpdateErrors ParseFile();

        public XMLParser()
        {

        }

        /// <summary>
        /// .NET's XML file input stream reader.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public VxUpdateErrors LoadFile(string path)
        {
            XmlDoc = new XmlDocument();
            // A null resolver stops Load from fetching external DTDs or entities that the file
            // references.
            XmlDoc.XmlResolver = null;
            try
            {
                XmlDoc.Load(path);
            }
            catch (Exception ex)
            {
                // Any load error, such as a missing file or malformed XML, is logged with the path
                // and returned as Failure.
                String sMessage = String.Format("XMLParser, loadFile, Exception: {0}, path:{1}", ex.Message, path);
                VxUpdate.Logger.Instance.LogError(sMessage);
                return VxUpdateErrors.Failure;
            }
            return VxUpdateErrors.Success;
        }
    }
}
