using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Markup;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Framework.NativeApi;
using Gardetec.Diag.Framework.NativeApi.Cmd;
using Gardetec.Diag.Products;
using Gardetec.Diag.Tables;
using Gardetec.Help.DC;
using Gardetec.Help;

namespace Gardetec.Diag.Os
{

    public class ScExchangeCmd : ScriptItem
    {
        // Type and path to write stdout and stderr.
        public enum CollectionDestType {
            SDB,
            SDBZ
        }

        public enum ExportFormat { 
            Text,
            CSV,
            XML
        }

        public string Command { get; set; }    // the Exchange PowerShell command to run.
        public string Arguments { get; set; }  // the Exchange PowerShell command arguments.
        public string ViewPath { get; set; }    // description to put in the view if file is collected.
        public ExportFormat Format { get; set; }    // export format for the collected output (TEXT, CSV, XML)
        public bool ParseXMLIntoDatabase { get; set; }    // parse XML data into the database

        public CollectionDestType Destination { get; set; }

        internal string pShortName;
        internal string cName;

        public SdCmdTbl.Status Collect(ScriptCmd scriptCmd)
        {
            // Both products must be present on the diagnosed server; otherwise the command is
            // skipped without running anything.
            if (!SdProd.IsInstalled(scriptCmd.Db, "MsftPowerShell") || // no PowerShell
                !SdProd.IsInstalled(scriptCmd.Db, "MsftExchange"))     // no Exchange
            {
                return SdCmdTbl.Status.SKIPPED;
            }
            try
            {
                // cName is captured here so every row WriteToDb inserts for this command carries
                // its name.
                cName = this.Name;
                NativeApiServer nasExch = NativeApiServer.Current;

                string filename = string.Empty;
                var cmdinfo = new ExchangeShellCmd.ExchangeShellCmdInfo();
                cmdinfo.CmdType = "ExchangeCmd";

                // export to a csv file.
                if (Format == ExportFormat.CSV)
                {
                    // set to the private temp dir
                    filename = Path.Combine(App.Current.PrivateTempDir, Name + ".csv");
                    cmdinfo.Parameters = string.Format("{0} {1}|Export-csv '{2}'", Command, Arguments, filename);
                }

                // export to a text file via out-file.
                if (Format == ExportFormat.Text)
                {
                    // set to the private temp dir
                    filename = Path.Combine(App.Current.PrivateTempDir, Name + ".txt");
                    cmdinfo.Parameters = string.Format("{0} {1}|Out-File '{2}'", Command, Arguments, filename);
                }

                // export to an xml file via ConvertTo-XML.
                if (Format == ExportFormat.XML)
                {
                    filename = Path.Combine(App.Current.PrivateTempDir, Name + ".xml");
                    // ConvertTo-XML returns an XmlDocument object, so its save() method writes the
                    // file; the path is single-quoted so a temp dir containing spaces stays one
                    // argument.
                    cmdinfo.Parameters = string.Format("({0} {1}|ConvertTo-XML -NoTypeInformation).save('{2}')", Command, Arguments, filename);
                }

                // create new command object and run the collection passing in the cmd info
                var cmdExch = new ExchangeShellCmd();
                var cmdData = new ExchangeShellCmd.CmdData();

                // The 180000 ms timeout caps each shell command at three minutes; on ERROR the log
                // entry takes its detail from cmdData.Filename.
                cmdExch.Run(nasExch, cmdinfo, ref cmdData, 180000);

                // Check command status and stop collection if there is an error
                if (cmdData.Status == ExchangeShellCmd.CmdStatus.ERROR)
                {
                    scriptCmd.Log(new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.ERROR, "Exception=" + cmdData.Filename));
                    return SdCmdTbl.Status.INCOMPLETE;
                }
                else if (cmdData.Status == ExchangeShellCmd.CmdStatus.WARINING || !File.Exists(filename))  // validate the file created  
                {
                    scriptCmd.Log(new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.ERROR, "Error=" + cmdData.Filename));
                    return SdCmdTbl.Status.SKIPPED;
                }

                // parse xml file to database if specified
                if (ParseXMLIntoDatabase && Format == ExportFormat.XML)
                {
                    ParseToDatabase(filename, scriptCmd);
                }

                if (Destination == CollectionDestType.SDB)
                {
                    // Once the file is created we need to package it up as a sdv to go back to uploader
                    // using the sql script item.
                    return CollectFileToDB(scriptCmd.Db, filename);
                }
                else
                {
                    return CollectFileToSDBZ(filename);
                }


            }
            catch (Exception e)
            {
                e.ReportToGardetec();

                scriptCmd.Log(new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.EXCEPTION, "Exception Caught in Collect(): " + e.Message + " \n" + e.StackTrace));
                return SdCmdTbl.Status.FAILED;
            }
        }

        private SdCmdTbl.Status CollectFileToSDBZ(string filename)
        {
            // Collect has already checked the file exists, so this branch only matters if the file
            // disappears in between.
            if (File.Exists(filename))
            {
                var collectionFile = new ScBinaryFile();
                collectionFile.Path = filename;
                collectionFile.ExpandBy = ExpandBy.None;
                collectionFile.SystemView = SystemView.FMW;
                // now add the file to the scriptBinaryFiles and runscript 
                var files = new ScBinaryFiles();
                files.Items.Add(collectionFile);
                files.Name = Name;
                files.DirectCmd(new ObjectName(this), Name, null);
                return SdCmdTbl.Status.COMPLETED;
            }
            else
            {
                return SdCmdTbl.Status.SKIPPED;
            }

        }

        private SdCmdTbl.Status CollectFileToDB(Db db, string filename)
        {
            // collect the file into the database
            var infoCollector = new FileInfoCollector(db);
            var collector = new TextFileCollector(filename, SystemView.SDB, FormatType.TEXT);
            long fileId = collector.Collect(db, infoCollector);
            // A file id of 0 means nothing was stored, so no product variable or view is written,
            // yet COMPLETED is still returned.
            if (fileId != 0)
            {
                var sdpVarCollected = new SdProdVar(pShortName, Name, SdProdVarTbl.ValueType.FILE, fileId.ToString());
                sdpVarCollected.Write(db);

                // Create a view for the file as requested
                if (!string.IsNullOrEmpty(ViewPath))
                {
                    var view = new ViewTextFile();
                    view.FileId = fileId;
                    view.Format = FormatType.TEXT;
                    view.Path = ViewPath;
                    view.Source = new ObjectName();
                    view.Write(db);
                }
            }

            return SdCmdTbl.Status.COMPLETED;

        }
        private SdCmdTbl.Status ParseToDatabase(string xmlFile, ScriptCmd scriptCmd)
        {
            SdCmdTbl.Status status = SdCmdTbl.Status.COMPLETED;

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;

                doc.Load(xmlFile);

                // Row numbers start at 1 and advance once per Object element, so every key/value
                // written from the same Object shares one node number.
                int i = 1;
                //We know the top level nodes is Object so no need to search for it

                foreach (XmlNode node in doc.SelectNodes("Objects/Object"))
                {
                    foreach (XmlNode child in node)
                    {
                        string name = child.GetAttributeValue("Name");
                        string childValue = string.Empty;

                        // A property with a child node is written once with the child's full text
                        // and then once more for each of the child's own nodes, so one key can
                        // produce several rows with the same row number.
                        XmlNode grandChild = child.FirstChild;
                        if (grandChild != null)
                        {
                            childValue = grandChild.InnerText;
                            WriteToDb(name, childValue, i, scriptCmd);

                            // If we have a section with children e.g the instance values we need to parse
                            // to get the actual values
                            foreach (XmlNode otherChild in grandChild)
                            {
                                WriteToDb(name, otherChild.InnerText, i, scriptCmd);
                            }
                        }
                        else
                        {
                            childValue = child.InnerText;
                            // write to the database 
                            WriteToDb(name, childValue, i, scriptCmd);
                        }
                    }

                    // Need to be able to identify each row that is parsed so looking at the root node
                    // we attach a node number to each child in the row.
                    i = i + 1;
                }
            }
            catch (Exception e)
            {
                e.ReportToGardetec();
                scriptCmd.Log(new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.EXCEPTION, "Exception Caught in ParseToDatabase(): " + e.Message + " \n" + e.StackTrace));
                status = SdCmdTbl.Status.FAILED;
            }
            return status;
        }

        internal void WriteToDb(string sKey, string sValue, int iRowNumber, ScriptCmd scriptCmd)
        {
                // Each row is inserted independently; a failed insert is logged and skipped so the
                // remaining rows are still written.
                try
                {
                    using (Sql<MSExchangeTbl> sql = new Sql<MSExchangeTbl>(scriptCmd.Db))
                    {
                        sql.AddField(MSExchangeTbl.sKey_LTH, sKey);
                        sql.AddField(MSExchangeTbl.sValue_LTH, sValue);
                        sql.AddField(MSExchangeTbl.iNodeNumber_LTH, iRowNumber);
                        sql.AddField(MSExchangeTbl.sCmdName_LTH, cName);
                        sql.Insert(DbException.Throw.YES);
                    }
                }
                catch (Exception e)
                {
                    e.ReportToGardetec();
                    scriptCmd.Log(new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.EXCEPTION, "Exception Caught in ParseToDatabase(): " + e.Message + " \n" + e.StackTrace));
                }



        }
    }


    // Components to collect. A list is used to keep the XAML simple.
    [ContentProperty("CmdList")]
    public class ScExchangeCmds : Collector
    {
        public List<ScExchangeCmd> CmdList { get; private set; }

        public ScExchangeCmds()
        {
            CmdList = new List<ScExchangeCmd>();
        }

        /// <summary>
        /// The supplied list is kept by reference, not copied.
        /// </summary>
        public ScExchangeCmds(List<ScExchangeCmd> services)
        {
            CmdList = services;
        }

        public override string ProgressOperation => Help.LtStringEx.Translate("GetExchange_LT");
        protected override bool AddNameToSource => true;

        public override SdCmdTbl.Status Run()
        {
            if (!SdProd.IsInstalled(Db, "MsftExchange"))
            {
                return SdCmdTbl.Status.NOT_APPLICABLE;
            }

            string verInfo;
            // Servers older than Exchange 2007 are treated as not applicable and run no commands.
            if (MsftExchange.GetExchangeType(Db, out verInfo) < MsftExchange.ExchangeType.Exchange2007)
            {
                return SdCmdTbl.Status.NOT_APPLICABLE;
            }

            SdCmdTbl.Status status = SdCmdTbl.Status.COMPLETED;

            // Any command that does not complete overwrites the overall status, so the last
            // failing command decides the value returned; COMPLETED only when every command
            // completed.
            foreach (ScExchangeCmd exchangeCmd in CmdList)
            {
                // Share this option because there are multiple cmd's.
                exchangeCmd.pShortName = ShortName;

                SdCmdTbl.Status cmdStatus = exchangeCmd.Collect(this);
                if (cmdStatus != SdCmdTbl.Status.COMPLETED)
                {
                    status = cmdStatus;
                }
            }

            return status;
        }

    }
}
