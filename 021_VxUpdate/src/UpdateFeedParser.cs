/*
 * Reads an update feed from the XmlDoc held by the XMLParser base, which must already hold a
 * loaded document, and appends its items to an UpdateFeedFile. ParseFile walks the children of the
 * root element. It stores xmlversion, and every child of items becomes an UpdateInfo filled from
 * that item's child elements. Most of an update's data comes from the attributes of its enclosure
 * element. Values that fail to parse are logged and leave the field at its default, unknown names
 * are logged, and an item is kept only if it has a title.
 */
using System;
using System.Xml;

namespace VxUpdate
{
	public class UpdateFeedParser : XMLParser 
	{
		/// <summary>
		/// The parse result; items are appended and never cleared, so calling ParseFile twice on
		/// the same feed duplicates them.
		/// </summary>
		UpdateFeedFile feed = new UpdateFeedFile();
		private const string XML_COMMENT = "#comment";
		private const string XML_UPDATE_TAG_XML_VERSION = "xmlversion";
		private const string XML_UPDATE_TAG_ITEMS = "items";
		private const string XML_UPDATE_TAG_ITEM = "item";
		private const string XML_UPDATE_TAG_ITEM_LANG = "lang";
		private const string XML_UPDATE_TAG_ITEM_TITLE = "title";
		private const string XML_UPDATE_TAG_ITEM_BUILDVERSION = "buildversion";
		private const string XML_UPDATE_TAG_ITEM_PUBLISH_DATE = "pubdate";
		private const string XML_UPDATE_TAG_ITEM_DESCRIPTION = "description";
		private const string XML_UPDATE_TAG_ITEM_RELEASE_NOTES_FILE = "releasenotesfile";
		private const string XML_UPDATE_TAG_ITEM_ENCLOSURE = "enclosure";
		////////////////////////////
		// For custom product features
		private const string XML_PRODUCT_CUSTOM_FLAGS = "productcustomflags";
		////////////////////////////
		private const string XML_UPDATE_TAG_ITEM_UPDATE_FP_NUM = "fp";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_HF_NUM = "hf";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_OS = "os";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_DOWNLOAD_URL = "url";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_GUID = "guid";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_TYPE = "type";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_DEPENDENCIES = "dependencies";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_DEPENDENCY = "dependency";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_SEQUENCE = "sequence";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_PATCHVER = "patchversion";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_BETA_KEY = "betakey";
		private const string XML_UPDATE_TAG_ITEM_UPDATE_SUPPRESS_UPDATES = "suppressupdates";
		////////////////////////////
		private const string XML_SIGNATURE = "signature";

		public UpdateFeedParser()
		{
			feed = new UpdateFeedFile();
			return;
		}

		/// <summary>
		/// Lets the caller pass its own feed and read the results from it after ParseFile returns.
		/// </summary>
		public UpdateFeedParser(UpdateFeedFile UFile)
		{
			feed = UFile;
			return;
		}

		public override VxUpdateErrors ParseFile()
		{
			// Get the document root.
			XmlNode rootNode = XmlDoc.DocumentElement;
			foreach (XmlNode node in rootNode.ChildNodes)
			{
				// Names are lowercased and the tag constants are all lowercase, so tag matching
				// ignores case.
				switch( node.Name.ToLower() )
				{
					// Root-level comment, title, description and signature nodes are skipped on
					// purpose, so they are not logged as unknown.
					case XML_COMMENT:
					{
						break;
					}
					case XML_UPDATE_TAG_XML_VERSION:
					{
						feed.xmlVersion = node.InnerText;
						break;
					}
					case XML_UPDATE_TAG_ITEM_TITLE:
					{
						break;
					}
					case XML_UPDATE_TAG_ITEM_DESCRIPTION:
					{
						break;
					}
					case XML_SIGNATURE:
					{
						break;
					}
					case XML_UPDATE_TAG_ITEMS:
					{
						// Every child of items is treated as an item, whatever its name; a child
						// with no title element, such as a comment node, is dropped at the title
						// check below.
						foreach (XmlNode item in node.ChildNodes)
						{
							UpdateInfo info = new UpdateInfo();
							foreach (XmlNode itemNode in item.ChildNodes)
							{
								switch (itemNode.Name.ToLower())
								{
									case XML_UPDATE_TAG_ITEM_TITLE:
									{
										info.title = itemNode.InnerText;
										break;
									}
									case XML_UPDATE_TAG_ITEM_PUBLISH_DATE:
									{
										info.pubDate = itemNode.InnerText;
										break;
									}
									case XML_UPDATE_TAG_ITEM_RELEASE_NOTES_FILE:
									{
										// Only the first lang attribute is used, and a
										// releasenotesfile element with no lang is ignored; a
										// second notes entry with the same lang makes
										// Dictionary.Add throw, and nothing here catches it.
										foreach (XmlNode attr in itemNode.Attributes)
										{
											if (attr.Name.CompareTo(XML_UPDATE_TAG_ITEM_LANG) == 0)
											{
												if (info.ReleaseNotes == null)
												{
													info.ReleaseNotes = new System.Collections.Generic.Dictionary<string, string>();
												}
												info.ReleaseNotes.Add(attr.InnerText, itemNode.InnerText);
												break;
											}
										}
										break;
									}
									case XML_PRODUCT_CUSTOM_FLAGS:
									{
										// Each attribute becomes a KeyPair with a lowercased name,
										// in document order; for example foo="1" Bar="x" gives
										// ("foo","1") then ("bar","x").
										foreach (XmlNode attr in itemNode.Attributes)
										{
											string sName = attr.Name.ToLower();
											string sValue = attr.InnerText;
											KeyPair pair = new KeyPair( attr.Name.ToLower() , attr.InnerText );
											info.ProductCustomFlags.Add(pair);
										}
										break;
									}
									case XML_UPDATE_TAG_ITEM_ENCLOSURE:
									{
										foreach (XmlNode attr in itemNode.Attributes)
										{
											switch (attr.Name.ToLower())
											{
												// If parsing fails the error is logged and the field
												// keeps its earlier value; for example
												// sequence="abc" leaves SequenceNumber at 0.
												case XML_UPDATE_TAG_ITEM_UPDATE_SEQUENCE:
												{
													try
													{
														info.SequenceNumber = Int32.Parse(attr.InnerText);
													}
													catch (Exception e)
													{
														Logger.Instance.LogError("UpdateFeedParser: Sequence Number - " + e.Message);
													}
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_FP_NUM:
												{
													try
													{
														info.featurePackNumber = Int32.Parse(attr.InnerText);
													}
													catch (Exception e)
													{
														Logger.Instance.LogError("UpdateFeedParser: Feature Pack Num - " + e.Message);
													}
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_HF_NUM:
												{
													try
													{							
														info.hotfixNumber = Int32.Parse(attr.InnerText);
													}
													catch (Exception e)
													{
														Logger.Instance.LogError("UpdateFeedParser: Hot Fix Number - " + e.Message);
													}
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_OS:
												{
													info.OS = attr.InnerText;
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_BETA_KEY:
												{
													info.betaKey = attr.InnerText;
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_SUPPRESS_UPDATES:
												{
													try
													{
														info.SuppressUpdates = Int32.Parse(attr.InnerText);
													}
													catch (Exception e)
													{
														Logger.Instance.LogError("UpdateFeedParser: SuppressUpdates - " + e.Message);
													}
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_DOWNLOAD_URL:
												{
													info.downloadURL = attr.InnerText;
													break;
												}
												// Patchversion is recognized but ignored, so it does
												// not reach the unknown-attribute log.
												case XML_UPDATE_TAG_ITEM_UPDATE_PATCHVER:
												{
													break;
												}
												// Buildversion is read as an enclosure attribute,
												// not as a child element of the item.
												case XML_UPDATE_TAG_ITEM_BUILDVERSION:
												{
													info.buildVersion = attr.InnerText;
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_GUID:
												{
													try
													{
														info.updateGuid = new Guid( attr.InnerText );
													}
													catch (Exception e)
													{
														// A bad GUID resets updateGuid to an empty Guid, so
														// a later check cannot see a half-parsed value.
														info.updateGuid = new Guid();
														Logger.Instance.LogError("UpdateFeedParser 1: Guid parse Exception - " + e.Message);
													}
													break;
												}
												case XML_UPDATE_TAG_ITEM_UPDATE_TYPE:
												{
 													try
													{
														// This Enum.Parse overload matches member names
														// case-sensitively; any failure sets
														// UpdateType.Empty.
														info.type = (UpdateType)Enum.Parse( typeof(UpdateType), attr.InnerText );
													}
													catch (Exception e)
													{
														info.type = UpdateType.Empty;
														Logger.Instance.LogError("UpdateFeedParser: Update Type Exception - " + e.Message);
													}
													break;
												}
												default:
												{
													// Unknown enclosure attributes are logged as errors,
													// while unknown item children below are logged only
													// as verbose.
													Logger.Instance.LogError("UpdateFeedParser: Unknown Tag hit - " + attr.Name);
													break;
												}
											}
										}
										break;
									}
									case XML_UPDATE_TAG_ITEM_UPDATE_DEPENDENCIES:
									{
										// Every child is parsed as a GUID, whatever its element
										// name; bad ones are logged and skipped, so the list can
										// be shorter than the number of children.
										foreach (XmlNode dep in itemNode.ChildNodes)
										{
											try
											{
												info.dependencyGuids.Add(new Guid(dep.InnerText));
											}
											catch (Exception e)
											{
												Logger.Instance.LogError("UpdateFeedParser: Dependency Guid parse Exception - " + e.Message);
											}
										}
										break;
									}
									default:
									{
										Logger.Instance.LogVerbose("UpdateFeedParser 2: Unknown Tag hit - " + itemNode.Name);
										break;
									}
								}
							}
							// Items without a title element are dropped without any log entry.
							if (info.title != null)
							{
								feed.items.Add(info);
							}
						}
						break;
					}
					default:
					{
						Logger.Instance.LogError("UpdateFeedParser 3: Unknown Tag hit - " + node.Name);
						break;
					}
				}
			}
			// Success is the only return value; bad values inside the feed are only logged.
			return VxUpdateErrors.Success;
		}
	}
}
