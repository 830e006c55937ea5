/*
 * Fills a caller-supplied ScriptFile from the XML that the XMLParser base holds in XmlDoc, using
 * the first element with each known tag name anywhere in the document. A missing tag leaves its
 * property unchanged, and numeric tags are skipped too when their text is empty. The method
 * returns Success in every case; number text that is not an integer makes Int32.Parse throw
 * FormatException out of ParseFile.
 */
using System;

namespace VxUpdate
{
    /// <summary>
    /// This parser handles the parsing of script files located within a set directory.
    /// </summary>
    public class ScriptFileParser : XMLParser
    {
        private const string XML_SCRIPT_KEY_EXECUTABLE = "executable";
        private const string XML_SCRIPT_KEY_PARAMETERS = "parameters";
        private const string XML_SCRIPT_KEY_PATCHGUID = "patchguid";
        private const string XML_SCRIPT_KEY_FEATUREPACK = "featurepack";
        private const string XML_SCRIPT_KEY_HOTFIX = "hotfix";
        private const string XML_SCRIPT_KEY_PUBDATE = "pubdate";
        private const string XML_SCRIPT_KEY_UPDATETYPE = "updatetype";
        private const string XML_SCRIPT_KEY_SEQUENCE = "sequence";

        /// <summary>
        /// ParseFile writes into this object; the caller keeps its own reference and reads the
        /// results after parsing.
        /// </summary>
        public ScriptFile prodScript { get; set; }

        public ScriptFileParser(ScriptFile SFile)
        {
            prodScript = SFile;
        }

        public override VxUpdateErrors ParseFile()
        {
            // GetElementsByTagName matches names case-sensitively at any depth, so only the first
            // <patchguid> in document order is used.
            if (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_PATCHGUID).Count != 0) 
                prodScript.PatchGuid = XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_PATCHGUID)[0].InnerText;

            // For example, <featurepack>3</featurepack> stores 3, <featurepack/> leaves the
            // previous value, and "abc" throws FormatException.
            if ((XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_FEATUREPACK).Count != 0) && (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_FEATUREPACK)[0].InnerText.Length > 0))
                prodScript.FeaturePack = Int32.Parse(XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_FEATUREPACK)[0].InnerText);

            if ((XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_HOTFIX).Count != 0) && (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_HOTFIX)[0].InnerText.Length > 0))
                prodScript.HotFix = Int32.Parse(XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_HOTFIX)[0].InnerText);

            if (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_PUBDATE).Count != 0) 
                prodScript.PubDate = XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_PUBDATE)[0].InnerText;

            if ((XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_UPDATETYPE).Count != 0) && (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_UPDATETYPE)[0].InnerText.Length > 0))
            {
                // Any integer is accepted here; a number with no named UpdateType member is stored
                // as that raw value.
                Int32 Type = Int32.Parse(XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_UPDATETYPE)[0].InnerText);
                prodScript.updateType = (UpdateType)Type;
            }

            if ((XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_SEQUENCE).Count != 0) && (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_SEQUENCE)[0].InnerText.Length > 0))
                prodScript.Sequence = Int32.Parse(XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_SEQUENCE)[0].InnerText);

            // Text fields are stored as found, including an empty string when the element has no
            // content.
            if (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_EXECUTABLE).Count != 0) 
                prodScript.Executable = XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_EXECUTABLE)[0].InnerText;

            if (XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_PARAMETERS).Count != 0) 
                prodScript.Parameters = XmlDoc.GetElementsByTagName(XML_SCRIPT_KEY_PARAMETERS)[0].InnerText;

            return VxUpdateErrors.Success;
        }
    }
}
