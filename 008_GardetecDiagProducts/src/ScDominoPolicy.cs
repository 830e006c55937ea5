/*
 * Two collectors read policy records of two kinds (potype '13' and '8') from a per-server database
 * and store each policy as key/value entries in sections numbered by the policy's position. Each
 * Run checks an archive-type flag and resolves a SQL server name from Db. It then opens the
 * matching server database into the SvrVDB field and closes it in a finally block once collection
 * ends. While it is open, UpdateKeyValuePairs walks the policy rows and calls GetAdvanceSettings
 * and then GetTargetsTab for each one, all writing into SvrVDB. Settings are read from the server
 * database, while target lists come from a separate database obtained from Db.
 */
namespace Gardetec.Diag.Products
{
    using System;
    using System.Data;
    using Gardetec.Diag.Framework;
    using Gardetec.Diag.Framework.Views;
    using Gardetec.Diag.Tables;
    using Gardetec.Help;

    /// <summary>
    /// Collects policy entries whose potype is '13' and, on success, registers a user-control view
    /// over them in the server database.
    /// </summary>
    public class ScDominoDesktopPolicy : Collector
    {
        /// <summary>
        /// Server database opened by Run and closed in its finally block; the private helpers read
        /// from and write to it, so they only work while Run holds it open.
        /// </summary>
        Db SvrVDB;
        #region Overrides
        public override string ProgressOperation
        {
            get
            {
                return "ScDominoDesktopPolicy_LT";
            }
        }

        public override SdCmdTbl.Status Run()
        {
            try
            {
                // Continues only when the bit with value 4 is set in EVArchiveType; e.g. 5 (4+1)
                // passes, while 3 returns Terminated, so a clear bit ends the command as done
                // rather than failed.
                if ((SdProdVar.Get<int>(Db, "EVArchiveType") & 4) != 4)
                    return SdCmdTbl.Status.Terminated;

                string serverName = EVUtils.GetSqlServerName(Db);

                if (String.IsNullOrEmpty(serverName))
                    return SdCmdTbl.Status.Failed;

                // The handle is kept in the field rather than passed along, because
                // UpdateKeyValuePairs and both helpers write through SvrVDB.
                SvrVDB = Globals.UserSdb.Current.OpenDb(serverName, true);

                if (SvrVDB == null)
                    return SdCmdTbl.Status.Failed;

                try
                {
                    // The view is written only when at least one policy row was found; with no
                    // rows the command reports Failed, and the finally block still closes SvrVDB.
                    if (UpdateKeyValuePairs())
                    {
                        new ScUserControlView(this.Source, @"DataByApplication_LT\Gardetec_LT\EV_LT\DomArchiving_LT\DomDesktopPolicy_LT", "EVUi3.dll", "Gardetec.Diag.Products.DominoDesktopPolicyView").Write(SvrVDB);

                        return SdCmdTbl.Status.Terminated;
                    }

                    return SdCmdTbl.Status.Failed;
                }
                finally
                {
                    // Runs on every exit from the inner try, including exceptions thrown by the
                    // helpers, so the database is closed before the outer catch reports the error.
                    if (SvrVDB != null)
                    {
                        SvrVDB.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from GetAdvanceSettings that stops the loop partway
                // through the policies, is reported to Db and the command ends as Cancelled;
                // entries written before the failure stay in SvrVDB.
                ex.ReportTo(ReportException.To.Database, Db);
            }
            return SdCmdTbl.Status.Cancelled;
        }

        /// <summary>
        /// Returns false only when the policy query gives null or no rows; otherwise it returns
        /// true after every row is processed, even if some target lists failed and were only
        /// logged.
        /// </summary>
        private bool UpdateKeyValuePairs()
        {
            DataTable dt = Sql.ExecuteRows(SvrVDB, "Select * from dbo_PolicyEntry where potype = '13' ");
            String PolicyID;

            if (dt == null || dt.Rows.Count <= 0)
                return false;

            int policyIndex = 0;
            // policyIndex numbers the sections, so the first policy fills the Gen, Adv and target
            // sections ending in 0, the second those ending in 1, and so on in row order.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                string keyValueName = "DominoDeskPolicyGen" + policyIndex;
                // Columns are read by position: 3 is written as the name, 4 as the description, 6
                // as the last-modified value and 0 is kept as the policy ID, so the column order
                // of dbo_PolicyEntry must match.
                new SdKeyValue("EV", keyValueName, "Name_LT", dr[3].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                new SdKeyValue("EV", keyValueName, "Description_LT", dr[4].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                new SdKeyValue("EV", keyValueName, "LastModified_LT", dr[6].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                PolicyID = dr[0].ToString();

                // Settings are collected before targets; an exception from GetAdvanceSettings
                // propagates to Run and stops the loop, whereas GetTargetsTab logs its own errors
                // and lets the loop go on.
                GetAdvanceSettings(policyIndex, PolicyID);
                GetTargetsTab(policyIndex, PolicyID);

                policyIndex++;
            }
           
            return true;
        }

        /// <summary>
        /// Writes one section listing the policy's targets in Rank order: a header entry first,
        /// then one entry per target.
        /// </summary>
        private void GetTargetsTab(int index,string PolicyID)
        {
            try
            {
                string keyValueName = "DomDeskPolicytarget" + index;
                // Targets are read from the database returned for Db rather than from SvrVDB, but
                // the resulting entries are still written into SvrVDB.
                CommonDb SqlDB = EVUtils.GetSqlDb(Db);
                if (SqlDB == null)
                    return;

                // Single quotes in the policy ID are doubled so the ID stays inside the quoted
                // literal; e.g. an ID of a'b is sent as 'a''b'.
                string strQuery = string.Format("SELECT [Rank], DisplayName,Enabled FROM DominoPolicyTargetView WHERE DesktopPolicyEntryId = '{0}'  Order By [Rank] ", PolicyID.Replace("'", "''"));
                DataTable dt = Sql.ExecuteRows(SqlDB, strQuery);
               
                // With no targets nothing is written, not even the header entry.
                if (dt == null || dt.Rows.Count <= 0)
                    return;


                new SdKeyValue("EV", keyValueName, "Target Archiving Status", "Target Name", SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // The key is the target's state and the value its display name, so several
                    // targets in one section share a key; e.g. Enabled values 1, 0, 2 give keys
                    // Enabled, Disabled, Enabled. A value Convert.ToInt32 cannot convert throws
                    // and leaves the remaining targets unwritten.
                    if (Convert.ToInt32(dt.Rows[i]["Enabled"]) == 0)
                    {
                        new SdKeyValue("EV", keyValueName, "Disabled", dt.Rows[i]["DisplayName"].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                    }
                    else
                    {
                        new SdKeyValue("EV", keyValueName, "Enabled", dt.Rows[i]["DisplayName"].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                    }

                }


            }
            catch (Exception e)
            {
                // Logs the failure against this command in Db; a null InnerException adds nothing
                // to the message text.
                new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.Error, e.Message + e.InnerException).Write(Db);
            }
        }

        /// <summary>
        /// Writes each extended setting of the policy in display-name order, choosing the section,
        /// shown text and status from the setting's data type and type ID.
        /// </summary>
        private void GetAdvanceSettings(int index,string PolicyID)
        {
            string strQuery = "SELECT dbo_SettingType.settingDisplayName, dbo_SettingType.settingDataType, dbo_ExtendedSetting.settingTypeId, dbo_ExtendedSetting.settingValueNumeric, dbo_ExtendedSetting.settingValueText " +
                "FROM dbo_ExtendedSetting, dbo_SettingType  WHERE dbo_ExtendedSetting.settingTypeId = dbo_SettingType.settingTypeId AND  dbo_ExtendedSetting.RootId = '" + PolicyID.Replace("'", "''") + "'  Order by dbo_SettingType.settingDisplayName ";

            // Result columns by position: 0 display name, 1 data type, 2 setting type ID, 3
            // numeric value, 4 text value.
            DataTable dtAdv = Sql.ExecuteRows(SvrVDB, strQuery);

            // A null result writes nothing; an empty table simply skips the loop.
            if (dtAdv != null)
            {
                foreach (System.Data.DataRow dr in dtAdv.Rows)
                {
                    //display name
                    string settingDisplayName = dr[0].ToString();


                    //value
                    string valueToPutInStruct = dr[4].ToString();

                    //status text
                    SdKeyValueTbl.Status statusText = SdKeyValueTbl.Status.Collected;

                    //key value section name
                    string sectionNameText = "";

                    //findout numeric or text
                    int isNumeric = (Int32)dr[1];
                    // A data type of 0 selects the numeric path; any other value takes the text
                    // path below.
                    if (isNumeric == 0)
                    {
                        int value = 0;

                        try
                        {
                            //get value
                            value = Int32.Parse(dr[3].ToString());

                            switch ((Int32)dr[2])
                            {
                                // Keeps the stored numeric text and appends a unit; e.g. type 456
                                // with value 30 becomes "30 mins" in the Adv section of that
                                // policy.
                                case 456:
                                    //Frequency of new messages
                                    valueToPutInStruct = dr[3].ToString() + " mins";
                                    sectionNameText = "DomDeskPolicyAdv" + index;
                                    break;

                                case 460:
                                    //to delete /encrypt items older than
                                    valueToPutInStruct = dr[3].ToString() + " days";
                                    sectionNameText = "DomDeskPolicyAdv" + index;
                                    break;

                                // These four IDs fall through to one branch: 0 gives Off with
                                // Unknown status, any other value gives On with Good status, all
                                // in the Options section.
                                case 400:
                                    //Offline access
                                case 401:
                                    //Store temporary copies of archived items
                                case 402:
                                    //synchronize
                                case 403:
                                    //to enable online catch-up
                                    if (value == 0)
                                    {
                                        statusText = SdKeyValueTbl.Status.Unknown;
                                        valueToPutInStruct = "Off";
                                    }
                                    else
                                    {
                                        statusText = SdKeyValueTbl.Status.Good;
                                        valueToPutInStruct = "On";
                                    }
                                    sectionNameText = "DomDeskPolicyOptions" + index;
                                    break;

                                // Three-way mapping on the parsed value: 0 and 1 have their own
                                // texts, and every other value, negatives included, becomes Ask
                                // Use.
                                case 404:
                                    //Read/Open archived document
                                    if (value == 0)
                                    {
                                        valueToPutInStruct = "Shortcut Only";
                                    }
                                    else if (value == 1)
                                    {
                                        valueToPutInStruct = "Both Deleted";
                                    }
                                    else
                                    {
                                        valueToPutInStruct = "Ask Use";
                                    }
                                    sectionNameText = "DomDeskPolicyOptions" + index;
                                    break;

                                // Same three-way pattern; e.g. 2 and 7 both become Automatically
                                // Enable, placed in the VaultCache section.
                                case 450:
                                    //Vault Cache Option
                                    if (value == 0)
                                    {
                                        valueToPutInStruct = "Disabled";
                                    }
                                    else if (value == 1)
                                    {
                                        valueToPutInStruct = "Allow Users to Decide";
                                    }
                                    else
                                    {
                                        valueToPutInStruct = "Automatically Enable";
                                    }
                                    sectionNameText = "DomDeskPolicyVaultCache" + index;
                                    break;

                                // Both IDs use the On/Off and Good/Unknown mapping of 400 to 403,
                                // but land in the VaultCache section.
                                case 453:
                                case 461:
                                    // to create local cache at next login and today and create catalogs for cached data
                                    if (value == 0)
                                    {
                                        statusText = SdKeyValueTbl.Status.Unknown;
                                        valueToPutInStruct = "Off";
                                    }
                                    else
                                    {
                                        statusText = SdKeyValueTbl.Status.Good;
                                        valueToPutInStruct = "On";
                                    }
                                    sectionNameText = "DomDeskPolicyVaultCache" + index;
                                    break;

                                // Unlisted numeric IDs are written as the parsed integer in the
                                // EVGeneral section, so a stored "007" appears as 7.
                                default:
                                    valueToPutInStruct = value.ToString();
                                    sectionNameText = "EVGeneral" + index;
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                            valueToPutInStruct = "Not Set";
                            statusText = SdKeyValueTbl.Status.Unknown;
                        }
                    }
                    else
                    {
                        // Text settings use column 4; a null or empty value is shown as Not Set
                        // and the status stays Collected.
                        valueToPutInStruct = dr[4].ToString();
                        if (String.IsNullOrEmpty(valueToPutInStruct))
                        {
                            valueToPutInStruct = "Not Set";
                        }
                        sectionNameText = "EVGeneral" + index;
                    }
                    //write value to sdb
                    new SdKeyValue("EV", sectionNameText, settingDisplayName, valueToPutInStruct, statusText).Write(SvrVDB);
                }
            }    
        }

                
        #endregion

     
    }

    /// <summary>
    /// Collects policy entries whose potype is '8' with the same Run and loop as the collector
    /// above, but its own section names, target filter and a narrower settings pass.
    /// </summary>
    public class ScDominoMbxPolicy : Collector
    {
        Db SvrVDB;
        #region Overrides
        public override string ProgressOperation
        {
            get
            {
                return "ScDominoMbxPolicy_LT";
            }
        }

        public override SdCmdTbl.Status Run()
        {
            try
            {
                // Same bit-4 test as the other collector; a clear bit ends the command as
                // Terminated.
                if ((SdProdVar.Get<int>(Db, "EVArchiveType") & 4) != 4)
                    return SdCmdTbl.Status.Terminated;

                string serverName = EVUtils.GetSqlServerName(Db);

                if (String.IsNullOrEmpty(serverName))
                    return SdCmdTbl.Status.Failed;

                SvrVDB = Globals.UserSdb.Current.OpenDb(serverName, true);

                if (SvrVDB == null)
                    return SdCmdTbl.Status.Failed;

                try
                {
                    if (UpdateKeyValuePairs())
                    {
                        new ScUserControlView(this.Source, @"DataByApplication_LT\Gardetec_LT\EV_LT\DomArchiving_LT\DomMbxPolicy_LT", "EVUi3.dll", "Gardetec.Diag.Products.DominoMbxPolicyView").Write(SvrVDB);

                        return SdCmdTbl.Status.Terminated;
                    }

                    return SdCmdTbl.Status.Failed;
                }
                finally
                {
                    if (SvrVDB != null)
                    {
                        SvrVDB.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ReportTo(ReportException.To.Database, Db);
            }
            return SdCmdTbl.Status.Cancelled;
        }

        private bool UpdateKeyValuePairs()
        {
            // Returns false on a null or empty result, which makes Run report Failed without
            // writing the view.
            DataTable dt = Sql.ExecuteRows(SvrVDB, "Select * from dbo_PolicyEntry where potype = '8' ");
            String PolicyID;

            int policyIndex = 0;
            if (dt == null || dt.Rows.Count <= 0)
                return false;

            foreach (DataRow dr in dt.Rows)
            {
                string keyValueName = "DomMbxPolicyGen" + policyIndex;
                new SdKeyValue("EV", keyValueName, "Name_LT", dr[3].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                new SdKeyValue("EV", keyValueName, "Description_LT", dr[4].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                new SdKeyValue("EV", keyValueName, "LastModified_LT", dr[6].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                PolicyID = dr[0].ToString();

                GetAdvanceSettings(policyIndex,PolicyID);
                GetTargetsTab(policyIndex, PolicyID);

                policyIndex++;
            }
            return true;
        }
        
        private void GetTargetsTab(int index, string PolicyID)
        {
            try
            {
                string keyValueName = "DomMbxPolicytarget" + index;
                CommonDb SqlDB = EVUtils.GetSqlDb(Db);
                if (SqlDB == null)
                    return;

                // Targets are matched on PolicyEntryId here, so this list is filtered by a
                // different column than the other collector's.
                string strQuery = string.Format("SELECT [Rank], DisplayName,Enabled FROM DominoPolicyTargetView WHERE PolicyEntryId= '{0}'  Order By [Rank] ", PolicyID.Replace("'", "''"));
                DataTable dt = Sql.ExecuteRows(SqlDB, strQuery);

                if (dt == null || dt.Rows.Count <= 0)
                    return;


                new SdKeyValue("EV", keyValueName, "Target Archiving Status", "Target Name", SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    
                    if (Convert.ToInt32(dt.Rows[i]["Enabled"]) == 0)
                    {
                        new SdKeyValue("EV", keyValueName, "Disabled", dt.Rows[i]["DisplayName"].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                    }
                    else
                    {
                        new SdKeyValue("EV", keyValueName, "Enabled", dt.Rows[i]["DisplayName"].ToString(), SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                    }  

                }


            }
            catch (Exception e)
            {
                new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.Error, e.Message + e.InnerException).Write(Db);
            }
        }

        /// <summary>
        /// Writes only the four setting IDs listed in the switch, as On or Off with Collected
        /// status, all into one Adv section; text settings and other numeric IDs produce no entry.
        /// </summary>
        private void GetAdvanceSettings(int index,string PolicyID)
        {
            string keyValueName = "DomMbxPolicyAdv" + index;
            string strQuery = "SELECT dbo_SettingType.settingDisplayName, dbo_SettingType.settingDataType, dbo_ExtendedSetting.settingTypeId, dbo_ExtendedSetting.settingValueNumeric, dbo_ExtendedSetting.settingValueText " +
                "FROM dbo_ExtendedSetting, dbo_SettingType  WHERE dbo_ExtendedSetting.settingTypeId = dbo_SettingType.settingTypeId AND  dbo_ExtendedSetting.RootId = '" + PolicyID.Replace("'", "''") + "'  Order by dbo_SettingType.settingDisplayName ";

            DataTable dt = Sql.ExecuteRows(SvrVDB, strQuery);

            if (dt != null)
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {

                    string settingDisplayName = dr[0].ToString();
                    //findout numeric or text
                    int isNumeric = (Int32)dr[1];
                    if (isNumeric == 0)
                    {
                        string valueToPutInStruct;
                        switch ((Int32)dr[2])
                        {
                            case 1501:
                            case 1502:
                            case 1504:
                            case 1505:
                                // Zero gives Off and any other integer On; with no try block here,
                                // a value that fails to parse throws out to Run, which ends as
                                // Cancelled with earlier entries kept.
                                if ((Int32.Parse(dr[3].ToString())) == 0 ) 
                                {
                                    valueToPutInStruct = "Off";
                                }
                                else
                                {
                                    valueToPutInStruct = "On";
                                }
                                //write value to sdb
                                new SdKeyValue("EV", keyValueName, settingDisplayName, valueToPutInStruct, SdKeyValueTbl.Status.Collected).Write(SvrVDB);
                                break;
                        }
                        
                    }
                       
                }   
            }
        }

        #endregion

      
    }
}
