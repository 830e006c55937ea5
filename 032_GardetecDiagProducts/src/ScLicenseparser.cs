/*
 * Reads a license report saved as JSON in the application's private temp directory, picks one
 * license key, and writes its details and feature coverage to the database inside one transaction.
 * Run deserializes the file with Json.NET into RootObject and asks GetLatestLicense for the
 * registered key to report. For each key matching it, Run adds label/value rows and calls
 * CreateFeatureList. CreateFeatureList checks the key's features against the fixed catalogue from
 * NBUFeatureList to build an installed list and a not-installed list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Os;
using Gardetec.Diag.Tables;
using Gardetec.Help;
using DC = Gardetec.Help.DC;

namespace Gardetec.Diag.Products
{
    public class ScLicenseParser : Collector
    {
        public override SdCmdTbl.Status Run()
        {
            NBULicense nbulicense = new NBULicense();
            // Both return paths below end this transaction.
            Sql.TransactionBegin(Db);
            var licenseFile = App.Current.PrivateTempDir + "\\NBULicense.JSON";
            DC.IFileInfo file = Gardetec.Diag.Os.FileInfo.LookupByPath(Db, licenseFile, SystemView.Real);
            // A null lookup result means the file is not available, and Run returns NotFound after
            // ending the transaction.
            if (file == null)
            {
                Sql.TransactionEnd(Db);
                return SdCmdTbl.Status.NotFound;
            }
            RootObject licenses = JsonConvert.DeserializeObject<RootObject>(file.CollectedText);
            NBULicenseProperties nbupropeties = null;
            // Chosen before the loop. The loop emits rows only for keys whose registered_key text
            // equals it, so a registered key listed twice is reported twice.
            var masterLicense = GetLatestLicense(licenses);
            foreach (var dictionaryItem in licenses.keys)
            {
                if (masterLicense == dictionaryItem.registered_key.ToString())
                {
                    // An empty label/value row is added first, ahead of each reported key's
                    // details.
                    nbupropeties = new NBULicenseProperties();
                    nbupropeties.License = string.Empty;
                    nbupropeties.LicenseDetails = string.Empty;
                    nbulicense.LicenseKeyList.Add(nbupropeties);
                    nbupropeties = new NBULicenseProperties();
                    nbupropeties.License = FeatureNameString("registered_key");
                    nbupropeties.LicenseDetails = dictionaryItem.registered_key.ToString();
                    nbulicense.LicenseKeyList.Add(nbupropeties);
                    nbupropeties = new NBULicenseProperties();
                    nbupropeties.License = FeatureNameString("hard_date");
                    // Built from the raw integer fields as the month, a dash and the year.
                    nbupropeties.LicenseDetails = dictionaryItem.hard_endmonth.ToString() + " - " + dictionaryItem.hard_endyear.ToString();
                    nbulicense.LicenseKeyList.Add(nbupropeties);
                    nbupropeties = new NBULicenseProperties();
                    nbupropeties.License = FeatureNameString("product_id_str");
                    nbupropeties.LicenseDetails = dictionaryItem.product_id_str.ToString();
                    nbulicense.LicenseKeyList.Add(nbupropeties);
                    nbupropeties = new NBULicenseProperties();
                    nbupropeties.License = FeatureNameString("type_str");
                    nbupropeties.LicenseDetails = dictionaryItem.type_str.ToString();
                    nbulicense.LicenseKeyList.Add(nbupropeties);
                    // Compares the mapped label with "Features", so it holds as long as
                    // FeatureNameString maps "features" to that text.
                    if (FeatureNameString("features") == "Features")
                    {
                        CreateFeatureList(ref nbulicense, dictionaryItem);
                    }
                }
            }

            Write(Db, nbulicense);
            Sql.TransactionEnd(Db);
            return SdCmdTbl.Status.Completed;
        }

        void Write(Db db, NBULicense nbulicense)
        {
            nbulicense.Write(db);
        }
        /// <summary>
        /// Maps a JSON field name to its display label; unrecognized input yields an empty string.
        /// </summary>
        string FeatureNameString(string xiInputStr)
        {
            string xoFeatureStr = string.Empty;
            switch (xiInputStr)
            {
                case "features":
                    xoFeatureStr = "Features";
                    break;
                case "hard_date":
                    xoFeatureStr = "Hard License End Date";
                    break;
                case "hard_expired_str":
                    xoFeatureStr = "Hard License Expired";
                    break;
                case "product_id_str":
                    xoFeatureStr = "Product Name";
                    break;
                case "registered_key":
                    xoFeatureStr = "Registered Key";
                    break;
                case "type_str":
                    xoFeatureStr = "License Type";
                    break;
            }
            return xoFeatureStr;
        }

        void CreateFeatureList(ref NBULicense xinbulic, Key xiLickey)
        {
            NBULicenseFeatures nbufeatures = null;
            var allfeatures = NBUFeatureList();
            // Each feature the key carries goes to the installed list, named by feature_str or,
            // when that is null, by feature_id_str.
            foreach (var feature in xiLickey.features)
            {
                nbufeatures = new NBULicenseFeatures();
                nbufeatures.LicenseFeature = feature.feature_str == null ? feature.feature_id_str : feature.feature_str;
                nbufeatures.FeatureStatus = LtString.Format("FeatureInstalled_LT", string.Empty);
                xinbulic.LicenseKeyInstalledFeatureList.Add(nbufeatures);
                // List.Remove drops the first exact, case-sensitive match and does nothing when
                // the name is absent. So features outside the catalogue are still listed as
                // installed, and a repeated feature appears twice.
                allfeatures.Remove(nbufeatures.LicenseFeature);
            }

            // Whatever is left of the catalogue is reported as not installed.
            foreach (var notcontained in allfeatures)
            {
                nbufeatures = new NBULicenseFeatures();
                nbufeatures.LicenseFeature = notcontained;
                nbufeatures.FeatureStatus = LtString.Format("FeatureNotInstalled_LT", "Not");
                xinbulic.LicenseKeyNotInstalledFeatureList.Add(nbufeatures);
            }
        }
        /// <summary>
        /// Returns the registered key with the latest hard end date, preferring keys whose
        /// hard_expired is 0; returns an empty string when no key is chosen.
        /// </summary>
        string GetLatestLicense(RootObject xirObject)
        {
            string retauthkey = string.Empty;
            bool neverexpire = false;
            DateTime checkdate = DateTime.MinValue;
            DateTime installeddate = DateTime.MinValue;
            foreach (var singleKey in xirObject.keys)
            {
                // The end date is the last day of the end month, so month 2 in a non-leap year
                // gives day 28 and month 4 gives day 30. DaysInMonth throws for a month outside 1
                // to 12.
                int monthNum = DateTime.DaysInMonth(singleKey.hard_endyear, singleKey.hard_endmonth);
                checkdate = new DateTime(singleKey.hard_endyear, singleKey.hard_endmonth, monthNum);
                // A key flagged 0 sets neverexpire and replaces the choice only when its date is
                // strictly later than the latest so far; an equal date keeps the earlier key.
                if (singleKey.hard_expired == 0)
                {
                    neverexpire = true;
                    if (DateTime.Compare(checkdate, installeddate) == 1)
                    {
                        installeddate = checkdate;
                        retauthkey = singleKey.registered_key.ToString();
                    }
                }
                // Keys flagged 1 are compared only while no key flagged 0 has appeared earlier in
                // the list, so their effect depends on list order.
                if (singleKey.hard_expired == 1)
                {
                    if (!neverexpire)
                    {
                        if (DateTime.Compare(checkdate, installeddate) == 1)
                        {
                            installeddate = checkdate;
                            retauthkey = singleKey.registered_key.ToString();
                        }
                    }                    
                }
            }
            return retauthkey;
        }
        List<string> NBUFeatureList()
        {
            // Builds a new list on every call, so the removals in CreateFeatureList never carry
            // over to a later call.
            return new List<string> {
                "Base NetBackup","Unrestricted features","Additional clients","Generate digest","Snapshot Client <FlashBackup>","Fastbackup for Auspex - No Longer Available","EMC","NDMP","Global Data Manager","Tivoli Plus Module","Shared Storage Option","Advanced Reporting Option","MS Exchange extension","MS SQL Server extension","DB2 extension","Lotus Notes extension","Oracle extension","Informix extension","Sybase extension","SQL-Backtrack extension","SAP extension","Snapshot Client <Oracle on UNIX Advanced BLI Agent>","Encryption (Legacy DES 40-bit)","Encryption (Legacy DES 56-bit)","Teradata","Intelligent Disaster Recovery","DataStore","Open File Backup - deprecated","Additional Drives/Robotics","Library Based Tape Drives","GDM Managed Server","Snapshot Client <Core Frozen Image Services>","Snapshot Client <Offhost and SAN Data Movement Services>","Snapshot Client <Oracle ServerFree Agent>","Vault","Snapshot Client <Extended Frozen Image Services>","Oracle extension <Database Archiver>","EMC Fastrax Data Engine - No Longer Available","Inline Tape Copy","Snapshot Client <Persistent Frozen Image>","Device Qualification Tools","MS SharePoint Agent","Snapshot Client","5.0 key bit","StorageTek ACS Robotic Libraries","Fujitsu LMF Robotic Libraries","IBM ATL Robotic Libraries","ADIC DAS/SDLC Robotic Libraries","Microsoft RSM Robotic Libraries","Remote Media Server Support","Robotic Library Sharing Support","Remote Client Support","StorageTek Virtualization","Open File Backup","Encryption","Bare Metal Restore","Virtual Tape Option","NAS SnapVault Option","Flexible Disk Option","PureDisk MS SQL Server Agent","Enterprise Vault Agent","Media Server Encryption Option","OpenStorage Disk Option","PureDisk MS Exchange Agent","SAN Client","PureDisk Option","PureDisk Remote Office","PureDisk Remote Office 256G","Accelerator","Replication Director","SureScale"};
        }
    }
}
