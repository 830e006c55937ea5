/*
 * Reads and writes the XML list of available updates. The base class's LoadFile must run first so
 * that XmlDoc holds a document. ParseFile then turns each child of the root into an
 * AvailableUpdates entry and appends it to the held AvailableUpdatesFile. WriteFile builds a new
 * document from that same list and saves it. Both directions use the tag-name constants below, so
 * most values written here parse back into the same fields.
 */
namespace VxUpdate
{
    #region usings

    using System;
    using System.Xml;

    #endregion usings

    public class AvailableUpdatesFileParser : XMLParser, IAvailableUpdatesFileParser
    {
        #region const xml tag names
        private const string XML_UPDATE_TAG_UPDATES = "updates";
        private const string XML_UPDATE_TAG_UPDATE = "update";
        private const string XML_UPDATE_TAG_UPDATE_TITLE = "title";
        private const string XML_UPDATE_TAG_UPDATE_BUILDVERSION = "buildVersion";
        private const string XML_UPDATE_TAG_UPDATE_PUBLISH_DATE = "pubDate";
        private const string XML_UPDATE_TAG_UPDATE_URL = "url";
        private const string XML_UPDATE_TAG_UPDATE_TYPE = "type";
        private const string XML_UPDATE_TAG_UPDATE_BETA_KEY = "betakey";
        private const string XML_UPDATE_TAG_UPDATE_SEQ_NUM = "sequenceNumber";
        private const string XML_UPDATE_TAG_UPDATE_FP_NUM = "featurepackNumber";
        private const string XML_UPDATE_TAG_UPDATE_HF_NUM = "hotfixNumber";
        private const string XML_UPDATE_TAG_UPDATE_VERSION = "version";
        private const string XML_UPDATE_TAG_UPDATE_GUID = "guid";
        private const string XML_UPDATE_TAG_UPDATE_CACHE = "cache";
        private const string XML_UPDATE_TAG_UPDATE_CACHE_BOOL = "isCached";
        private const string XML_UPDATE_TAG_UPDATE_CACHE_DOWNLOADING = "isDownloading";
        private const string XML_UPDATE_TAG_UPDATE_DEPENDENCIES = "dependencies";
        private const string XML_UPDATE_TAG_UPDATE_DEPENDENCY = "dependency";
        private const string XML_UPDATE_TAG_UPDATE_DEPENDENCY_MEETS_BOOL = "isMeetsDependencies";
        private const string XML_UPDATE_TAG_UPDATE_PRODUCT_CUSTOM_FLAGS = "productCustomFlags";
        #endregion

        /// <summary>
        /// The list that parsing appends to and writing reads from. The constructor that takes a
        /// file lets the caller's own object receive the parsed entries.
        /// </summary>
        private AvailableUpdatesFile UpdatesFile;

        public AvailableUpdatesFileParser()
        {
            UpdatesFile = new AvailableUpdatesFile();
        }

        public AvailableUpdatesFileParser(AvailableUpdatesFile file)
        {
            UpdatesFile = file;
        }

        /// <summary>
        /// XmlDoc is set only by LoadFile or WriteFile, so call LoadFile first. Each child of the
        /// root is taken as one update whatever its name. Entries are appended, so parsing twice on
        /// one instance duplicates the list.
        /// </summary>
        public override VxUpdateErrors ParseFile()
        {
            // The updates element is the document's root element.
            XmlNode rootNode = XmlDoc.DocumentElement;

            foreach (XmlNode node in rootNode.ChildNodes)
            {
                // A fresh entry starts with empty dependency and flag lists. Any element missing
                // from the XML leaves its default, for example numbers stay 0 and
                // IsMeetsDependencies stays true.
                AvailableUpdates update = new AvailableUpdates();

                foreach (XmlNode child in node.ChildNodes)
                {
                    // Names are matched case-sensitively against the constants. Unmatched
                    // elements, including version, are ignored.
                    switch (child.Name)
                    {
                        case XML_UPDATE_TAG_UPDATE_TITLE:
                            update.Title = child.InnerText;
                            break;
                        case XML_UPDATE_TAG_UPDATE_BUILDVERSION:
                            update.BuildVersion = child.InnerText;
                            break;
                        case XML_UPDATE_TAG_UPDATE_PUBLISH_DATE:
                            update.PubDate = child.InnerText;
                            break;
                        case XML_UPDATE_TAG_UPDATE_URL:
                            update.downloadURL = child.InnerText;
                            break;
                        case XML_UPDATE_TAG_UPDATE_TYPE:
                            // Enum.Parse throws on text that is neither a member name nor a
                            // number. Nothing here catches it, so the parse stops, and entries
                            // added before it stay in the list.
                            update.Type = (UpdateType)Enum.Parse(typeof(UpdateType), child.InnerText);
                            break;
                        case XML_UPDATE_TAG_UPDATE_BETA_KEY:
                            update.betaKey = child.InnerText;
                            break;
                        case XML_UPDATE_TAG_UPDATE_SEQ_NUM:
                            // Int32.Parse throws on empty or non-numeric text, with the same
                            // effect as a bad type value.
                            update.SequenceNumber = Int32.Parse(child.InnerText);
                            break;
                        case XML_UPDATE_TAG_UPDATE_FP_NUM:
                            update.FeaturePackNumber = Int32.Parse(child.InnerText);
                            break;
                        case XML_UPDATE_TAG_UPDATE_HF_NUM:
                            update.HotFixNumber = Int32.Parse(child.InnerText);
                            break;
                        case XML_UPDATE_TAG_UPDATE_GUID:
                            // The Guid constructor accepts the text Guid.ToString produces, so a
                            // value written by WriteFile reads back.
                            update.Guid = new Guid(child.InnerText);
                            break;
                        case XML_UPDATE_TAG_UPDATE_CACHE:
                            // The element text is the cached file path, and the two state flags
                            // are attributes on the same element.
                            update.CacheDownloadPath = child.InnerText;
                            // non nested attributes node list
                            foreach (XmlNode attributes in child.Attributes)
                            {
                                switch (attributes.Name)
                                {
                                    case XML_UPDATE_TAG_UPDATE_CACHE_BOOL:
                                        // Convert.ToBoolean accepts True or False in any case,
                                        // which matches the bool.ToString output WriteFile uses.
                                        // Any other text throws.
                                        update.IsCached = Convert.ToBoolean(attributes.InnerText);
                                        break;
                                    case XML_UPDATE_TAG_UPDATE_CACHE_DOWNLOADING:
                                        update.IsDownloading = Convert.ToBoolean(attributes.InnerText);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case XML_UPDATE_TAG_UPDATE_PRODUCT_CUSTOM_FLAGS:
                            // Every attribute becomes one key/value flag, in document order. For
                            // example, an attribute edition="pro" yields Key edition and Value
                            // pro.
                            foreach (XmlNode attributes in child.Attributes)
                            {
                                KeyPair pair = new KeyPair(attributes.Name, attributes.InnerText);
                                update.ProductCustomFlags.Add(pair);
                            }
                            break;
                        case XML_UPDATE_TAG_UPDATE_DEPENDENCIES:
                            // Each child's text must be a GUID, and any other text throws. Only
                            // child nodes are read here, not this element's attributes.
                            foreach (XmlNode guid in child.ChildNodes)
                            {
                                update.DependencyGuids.Add(new Guid(guid.InnerText));
                            }
                            break;
                    }
                }
                // The entry is added only after all its children are read, so an exception partway
                // leaves it out.
                UpdatesFile.Updates.Add(update);
            }
            return VxUpdateErrors.Success;
        }

        public VxUpdateErrors WriteFile(string path)
        {
            // Replaces XmlDoc with an empty document, so a document loaded earlier on this
            // instance is discarded.
            XmlDoc = new XmlDocument();
            // A failure while building or saving, for example an invalid attribute name coming
            // from a custom flag key, is logged and returned as Failure instead of thrown.
            try
            {
                // The root is attached to the document only after every update has been appended
                // to it.
                XmlElement rootNode = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATES);

                foreach (AvailableUpdates update in UpdatesFile.Updates)
                {
                    XmlElement updateNode = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE);

                    XmlElement title = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_TITLE);
                    title.AppendChild(XmlDoc.CreateTextNode(update.Title));
                    updateNode.AppendChild(title);

                    XmlElement buildVersion = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_BUILDVERSION);
                    buildVersion.AppendChild(XmlDoc.CreateTextNode(update.BuildVersion));
                    updateNode.AppendChild(buildVersion);

                    XmlElement url = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_URL);
                    url.AppendChild(XmlDoc.CreateTextNode(update.downloadURL));
                    updateNode.AppendChild(url);

                    XmlElement type = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_TYPE);
                    // The enum name is written so that ParseFile's Enum.Parse can read it back.
                    type.AppendChild(XmlDoc.CreateTextNode(update.Type.ToString()));
                    updateNode.AppendChild(type);

                    XmlElement sequence = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_SEQ_NUM);
                    sequence.AppendChild(XmlDoc.CreateTextNode(update.SequenceNumber.ToString()));
                    updateNode.AppendChild(sequence);

                    // When the key is null or empty the element is omitted, so betaKey stays null
                    // when the file is read again.
                    if ((update.betaKey != null) && (update.betaKey.Length > 0))
                    {
                        XmlElement beta = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_BETA_KEY);
                        beta.AppendChild(XmlDoc.CreateTextNode(update.betaKey));
                        updateNode.AppendChild(beta);
                    }

                    XmlElement fp = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_FP_NUM);
                    fp.AppendChild(XmlDoc.CreateTextNode(update.FeaturePackNumber.ToString()));
                    updateNode.AppendChild(fp);

                    XmlElement hotfix = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_HF_NUM);
                    hotfix.AppendChild(XmlDoc.CreateTextNode(update.HotFixNumber.ToString()));
                    updateNode.AppendChild(hotfix);

                    XmlElement pubdate = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_PUBLISH_DATE);
                    pubdate.AppendChild(XmlDoc.CreateTextNode(update.PubDate));
                    updateNode.AppendChild(pubdate);

                    XmlElement guid = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_GUID);
                    guid.AppendChild(XmlDoc.CreateTextNode(update.Guid.ToString()));
                    updateNode.AppendChild(guid);

                    XmlElement cache = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_CACHE);
                    cache.AppendChild(XmlDoc.CreateTextNode(update.CacheDownloadPath));
                    // bool.ToString writes True or False, which Convert.ToBoolean accepts when the
                    // file is read.
                    cache.SetAttribute(XML_UPDATE_TAG_UPDATE_CACHE_BOOL, update.IsCached.ToString());
                    cache.SetAttribute(XML_UPDATE_TAG_UPDATE_CACHE_DOWNLOADING, update.IsDownloading.ToString());
                    updateNode.AppendChild(cache);

                    XmlElement productCustomFlags = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_PRODUCT_CUSTOM_FLAGS);
                    foreach (KeyPair pair in update.ProductCustomFlags)
                    {
                        // SetAttribute replaces an existing attribute of the same name, so with
                        // duplicate keys only the last value is kept.
                        productCustomFlags.SetAttribute(pair.Key, pair.Value);
                    }
                    updateNode.AppendChild(productCustomFlags);


                    XmlElement dependencies = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_DEPENDENCIES);
                    // The dependency-met flag is stored as an attribute of the dependencies
                    // element, and each GUID becomes one dependency child.
                    dependencies.SetAttribute(XML_UPDATE_TAG_UPDATE_DEPENDENCY_MEETS_BOOL, update.IsMeetsDependencies.ToString());
                    foreach (Guid guids in update.DependencyGuids)
                    {
                        XmlElement dependency = XmlDoc.CreateElement(XML_UPDATE_TAG_UPDATE_DEPENDENCY);
                        dependency.AppendChild(XmlDoc.CreateTextNode(guids.ToString()));
                        dependencies.AppendChild(dependency);
                    }
                    updateNode.AppendChild(dependencies);



                    rootNode.AppendChild(updateNode);
                }
                XmlDoc.AppendChild(rootNode);
                // Save replaces any existing file at path.
                XmlDoc.Save(path);
            }
            catch (Exception ex)
            {
                string message = String.Format("WriteFile: Exception msg: {0}", ex.Message);
                VxUpdate.Logger.Instance.LogError(message);
                return VxUpdateErrors.Failure;
            }
            return VxUpdateErrors.Success;
        }

        public VxUpdateErrors WriteFile(string path, AvailableUpdatesFile file)
        {
            // The parser keeps this object afterwards, so later ParseFile calls on the instance
            // append to it.
            UpdatesFile = file;
            return WriteFile(path);
        }
    }
}
