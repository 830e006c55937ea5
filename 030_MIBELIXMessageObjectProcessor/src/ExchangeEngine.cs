using System;
using System.Threading;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// This class handles the Exchange engine singleton
    /// </summary>
    public sealed class ExchangeEngine
    {
        //Singleton pattern - ExchangeEngine should be allocated only once
        private static readonly ExchangeEngine instance = new ExchangeEngine();
		/// <summary>
		/// Points at whichever remote engine the last InitializeEngine selected; it is null until
		/// then.
		/// </summary>
		private ShimLibrary.EdbEngine engine;
        private RemoteConnector remoteConnector;       
        private ShimLibrary.Remote_EdbEngine exchange32BitEngine; 
        private ShimLibrary.Remote_EdbEngine exchange64BitEngine; 
        private RunTime2005SP1Delegate runTime2005SP1;
        public static MIBELIX.MIBELIXObjects.ExchangeMailType ExchangeMailTypeVersion;		
		
		/// <summary>
        /// Hide the constructor
        /// </summary>
		private ExchangeEngine()
		{
            // Created once; every engine start and stop goes through this same connector.
            this.remoteConnector = new RemoteConnector();
        }
		
        /// <summary>
        /// Gets the single global instance of the Exchange engine object
        /// </summary>
        public static ExchangeEngine Instance
        {
            get
            {
                return instance;
            }
        }
        
        /// <summary>
		/// property methods
		/// </summary>
        public string Subject
        {
            get
            {
                return this.engine.Subject;
            }
        }
        
        /// <summary>
        /// property methods
        /// </summary>
        public RunTime2005SP1Delegate RunTime2005SP1
        {
            get
            {
                return runTime2005SP1;
            }
            set
            {
                runTime2005SP1 = value;
            }
        }
        
        /// <summary>
        /// Initializes the Exchange engine
        /// </summary>
        /// <returns>GIRNO_ERROR if initialization is successful</returns>
        public MIBELIX.MIBELIXObjects.ErrorList InitializeEngine(MIBELIX.MIBELIXObjects.ExchangeMailType exchangeMailType) 
        {
            MIBELIX.MIBELIXObjects.ErrorList errorList = MIBELIX.MIBELIXObjects.ErrorList.GIRNO_ERROR;
            ExchangeMailTypeVersion = exchangeMailType;
            
            // These three types all use the 64-bit remote engine; Exchange2000 uses the 32-bit
            // one.
            if (exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2003 ||
                exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2007 ||
                exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange20076464)
            {
                //Exchange is incompatible with Windows Server 2003 64.
                if (exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2007
                    && Environment.OSVersion.Version.Major < 6)
                {
                    // Both checks require an OS major version of 6 or higher; each type returns
                    // its own error code when it is lower.
                    return MIBELIX.MIBELIXObjects.ErrorList.GIRERR_VCB_INSTRCTRLDEVICE;
                }
                else if (exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange20076464
                    && Environment.OSVersion.Version.Major < 6)
                {
                    return MIBELIX.MIBELIXObjects.ErrorList.GIRERR_EXCHANGE2007_RECOVERY_NOT_SUPPORTED;
                }
                
                //In case of client side error Engine instance
                //will be invalidated. So,for retry to suceed, we
                //need to validate the Engine instance
                if(!remoteConnector.EngineRunning)
                {
                    // If the remote process died, the stale proxy is dropped so a new one is
                    // created after the restart.
                    this.engine = this.exchange64BitEngine = null;
                }

                errorList = this.remoteConnector.StartEngine();
                if (errorList == MIBELIX.MIBELIXObjects.ErrorList.GIRNO_ERROR)
                {
                    //ensure that previous instance of the remote exchange engine has been deleted before creating new instance
                    if (this.exchange64BitEngine == null)
                    {
                        DebugController.OutputDebugInfo("InitializeEngine called for the exchange type : " + exchangeMailType.ToString());
                        this.exchange64BitEngine = new ShimLibrary.Remote_EdbEngine();
                    }
                    // On a start error this line is skipped, so engine keeps whatever value it
                    // had, which may be null.
                    this.engine = this.exchange64BitEngine;
                }
            }
            else if (exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2000)
            {
                //In case of client side error Engine instance
                //will be invalidated. So,for retry to suceed, we
                //need to validate the Engine instance
                if(!remoteConnector.Exchange32bitEngineRunning)
                {
                    this.engine = this.exchange32BitEngine = null;
                }

                // Unlike the 64-bit branch, engine is assigned even when the start fails, so it
                // may become null.
                errorList = this.remoteConnector.Start32bitEngine();
                //ensure that previous instance of the remote exchange engine has been deleted before creating new instance
                if (errorList == MIBELIX.MIBELIXObjects.ErrorList.GIRNO_ERROR && this.exchange32BitEngine == null)
                {
                    DebugController.OutputDebugInfo("InitializeEngine called for the exchange type : " + exchangeMailType.ToString());
                    this.exchange32BitEngine = new ShimLibrary.Remote_EdbEngine();
                }
                this.engine = this.exchange32BitEngine; 
            }
            return errorList;
        }
		
        /// <summary>
        /// This method completes a recovery of a Exchange database and uses soft recovery to try to make the database consistent.
        /// </summary>
        /// <param name="edbFilePath">a valid database file path</param>
        /// <param name="stmFilename">the stream file (MB-Lite only, can be left blank) belonging to the database</param>
        /// <param name="vssWriterPath">
        /// the path to the VSS (Volume Shadow Copy service) log files, the instance name and GUID of the storage group.
        /// can throw an MarshalException
        /// </param>
        /// <param name="logFilePath">the path to the missing transaction log files</param>
        /// <param name="logFilePrefix">the prefix to the drived missing transaction log files</param>
        /// <param name="exchangeMailType">the Exchange mail version type</param>
        public int RepairStorageGroup(string edbFilePath, string stmFilename, string vssWriterPath, string logFilePath, string logFilePrefix, MIBELIX.MIBELIXObjects.ExchangeMailType exchangeMailType)
		{
            string strTmpFilename = string.Empty;
            
            if (exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2000)
            {
                // Only Exchange2000 passes the stream file; every other type passes an empty name.
                strTmpFilename = stmFilename;
            }

			// Throws NullReferenceException if InitializeEngine has not set an engine
			// successfully.
			return this.engine.RepairStorageGroup(edbFilePath, strTmpFilename, vssWriterPath, logFilePath, logFilePrefix, (int)exchangeMailType);
		}
		
		/// <summary>
        /// Gets the first mailbox in the Exchange database and moves the cursor to that mailbox
        /// </summary>
        /// <param name="errorHandler">out parameter indicating error occured while showing the mailbox</param>
        /// <returns>the next mailbox object if error, the first mailbox object if no error</returns>
        public ShimLibrary.ManagedMailbox GetMailBox(bool bFirst, ref ShimLibrary.ShimError errorHandler)
        {
            return this.engine.GetMailBox(bFirst, ref errorHandler);
        }
        
        //Function Name:		ShutdownEngine 
        //Input Parameters:		exchangeMailType
        //Output Parameters:	None
        //Description:			Calls the remote connector's StopEngine Function
        public void ShutdownEngine(MIBELIX.MIBELIXObjects.ExchangeMailType exchangeMailType)
        {
            //Shutdown if both the server versions of the engine(64 and 32 bit)
            if (exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2003 ||
                exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2007 ||
                exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange20076464)
            {
                // After the stop request, waits a single fixed 3 seconds if the engine still
                // reports running; it does not check again.
                DebugController.OutputDebugInfo("ShutdownEngine called for exchange type : " + exchangeMailType.ToString());
                this.remoteConnector.StopEngine();
                if (this.remoteConnector.EngineRunning)
                {
                    // Exchange2000 is stopped only when the current engine is the 32-bit one.
                    Thread.Sleep(3000);
                }
            }
            else if (exchangeMailType == MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2000 &&
                     this.engine != null &&
                     this.exchange32BitEngine == this.engine)
            {
                DebugController.OutputDebugInfo("ShutdownEngine called for exchange type : " + exchangeMailType.ToString());
                this.remoteConnector.StopEngine();
                if (this.remoteConnector.Exchange32bitEngineRunning)
                {
                    Thread.Sleep(3000);
                }
            }
        }
    }
}
