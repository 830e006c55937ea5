/*
 * Keeps an in-memory ObservableCollection of Computer objects, loaded from the database when the
 * store is built, and copies each add, update and removal to the database through
 * DatabaseConnection. Add, Update and Remove each open their own DatabaseConnection and ask
 * ItemExists before changing anything. After a change the store raises ComputerAdded,
 * ComputerModified or ComputerRemoved. Subscribing and unsubscribing go through custom accessors
 * that lock syncObject around private backing events, and the protected On... methods raise those
 * backing events. Add keeps the list and the database in step by taking the item out of the list
 * again if the insert throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using System.Globalization;

namespace ZalviVio.Client.ClassLibrary
{
    public class ComputerXmlDataStore : IComputerDataStore<Computer>, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Guards only subscribe and unsubscribe on the three events; raising them does not take
        /// this lock.
        /// </summary>
        private volatile object syncObject;
        /// <summary>
        /// Taken only around the list insertion in Add.
        /// </summary>
        private volatile object syncComputerAdd;
        private ObservableCollection<Computer> computers;
        private bool mDisposed;
        /// <summary>
        /// Released by Dispose(bool) when it is called with disposing set to true.
        /// </summary>
        private AsyncOperation<ObservableCollection<Computer>> asyncOperation;
        /// <summary>
        /// Used only by the constructor to load the starting list; Add, Update and Remove each
        /// create a new DatabaseConnection.
        /// </summary>
        private DatabaseConnection db;

        #endregion
        /// <summary>
        /// Combining delegates is a read-then-write, so the lock stops two threads that subscribe
        /// at once from losing one of the handlers.
        /// </summary>
        public event System.EventHandler<ComputerAddedEventArgs> ComputerAdded
        {
            add
            {
                lock (this.syncObject)
                {
                    mComputerAdded += value;
                }
            }

            remove
            {
                lock (this.syncObject)
                {
                    mComputerAdded -= value;
                }
            }
        }

        public event EventHandler<ComputerRemovedEventArgs> ComputerRemoved
        {
            add
            {
                lock (this.syncObject)
                {
                    mComputerRemoved += value;
                }
            }

            remove
            {
                lock (this.syncObject)
                {
                    mComputerRemoved -= value;
                }
            }
        }
        public event EventHandler<ComputerModifiedEventArgs> ComputerModified
        {
            add
            {
                lock (this.syncObject)
                {

                    mComputerModified += value;
                }
            }

            remove
            {
                lock (this.syncObject)
                {
                    mComputerModified -= value;
                }
            }
        }

        /// <summary>
        /// Both lock objects are created first, because the event accessors lock syncObject and
        /// would fail on a null lock.
        /// </summary>
        public ComputerXmlDataStore()
        {
            syncComputerAdd = new object();
            syncObject = new object();
            
            this.Source = "";
            computers = new ObservableCollection<Computer>();
            db = new DatabaseConnection();
            // Replaces the empty collection made just above with the list read from the database.
            // Count has its own null check and returns 0 if this is null.
            computers = db.GetComputersFromDB();
        }

        public ObservableCollection<Computer> Items
        {
            get
            {
                return computers;
            }
        }

        public string Source { get; set; }

        public int Count
        {
            get
            {
                if (computers != null)
                    return computers.Count;

                return 0;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null item. When allowDuplicate is false and the
        /// database already holds the item, it throws RecordAlreadyExistException before the list
        /// or the database is touched.
        /// </summary>
        public void Add(Computer item,bool allowDuplicate)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            DatabaseConnection dbCon = new DatabaseConnection();
            if (!allowDuplicate && dbCon.ItemExists(item))
            {
                // The message is the resource string ALERT_COMPUTER_ALREADY_EXIST, formatted with
                // item.Name under the current culture.
                throw new RecordAlreadyExistException(string.Format(CultureInfo.CurrentCulture, ZalviVio.Client.ClassLibrary.Resources.StringTable.GetString("ALERT_COMPUTER_ALREADY_EXIST"), item.Name));
            }
            // The item goes into the in-memory list before the insert. If the insert throws, the
            // item is taken out again, the error is logged and the exception is rethrown.
            lock (syncComputerAdd)
            {
                computers.Add(item);
            }
            try
            {

                // Connect, insert and close run in one try block, so a failure at any of the three
                // steps takes the list entry back out.
                dbCon.ConnectToDB();
                dbCon.InsertComputersToDB(item);
                dbCon.CloseSqlConnection();
                Utility.OutputLogInfo(string.Format(CultureInfo.InvariantCulture, "Computer {0} added to the store.", item.Name), LogMessageType.Info);
            }
            catch (Exception e)
            {
                Utility.OutputLogInfo(e,Utility.GetFormattedException<Exception>(e), LogMessageType.Error);
                dbCon.CloseSqlConnection();
                computers.Remove(item);
                // A bare throw rethrows the same exception with its stack trace kept, so the
                // caller sees the real database error.
                throw;
            }
            // Raised outside the try block, so an exception thrown by a handler does not remove
            // the item that was just stored.
            OnComputerAdded(new ComputerAddedEventArgs(item));
        }

        /// <summary>
        /// Runs only when the database reports the item exists. It then finds the first in-memory
        /// Computer with the same Name and, if the database update succeeds, copies the new values
        /// onto that existing instance. Bindings keep the same object and see its changed fields.
        /// Errors inside are logged and not rethrown, and ComputerModified is raised in every case
        /// that passes the null check.
        /// </summary>
        public void Update(Computer item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            DatabaseConnection dbCon = new DatabaseConnection();
            if (dbCon.ItemExists(item))
            {

                try
                {
                    // Matches on Name with the string == operator, which is an ordinal,
                    // case-sensitive comparison.
                    var computerList = computers.Where(computer => computer.Name == item.Name);
                    if (computerList != null)
                    {
                        // First throws InvalidOperationException when no computer matches; the
                        // catch below logs it and no field is changed.
                        var foundComputer = computerList.First<Computer>();
                        if (foundComputer != null)
                        {
                            dbCon.ConnectToDB();
                            var status = dbCon.UpdateComputersToDB(item);
                            if (status)
                            {
                                // Only these five fields are copied; Name and any other members of
                                // the stored instance stay as they were.
                                foundComputer.UserName = item.UserName;
                                foundComputer.Password = item.Password;
                                foundComputer.Domain = item.Domain;
                                foundComputer.UseGlobalDomainCredentials = item.UseGlobalDomainCredentials;
                                foundComputer.IsPlatformChecked = item.IsPlatformChecked;
                            }
                            else
                            {
                                // When status is false the in-memory object keeps its old values,
                                // and the info log below is still written.
                                Console.WriteLine("Database Update Failed");
                            }
                            Utility.OutputLogInfo(String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", "Computer Updated to the datastore.", item.Name, item.UserName),LogMessageType.Info);
                        }
                        else
                        {
                            dbCon.CloseSqlConnection();
                            throw new Exception("Computer Update failed");
                        }
                    }
                    else
                    {
                        throw new Exception("Computer Update failed. Could not found the computer in the collection.");
                    }
                }
                catch (Exception ex)
                {
                    // Unlike Add, the exception is logged here and not rethrown, so the caller
                    // gets no error.
                    dbCon.CloseSqlConnection();
                    Utility.OutputLogInfo(ex,Utility.GetFormattedException<Exception>(ex),LogMessageType.Error);
                }
            }
            // Raised after the whole block, including when ItemExists returned false or the update
            // failed.
            OnComputerModified(new ComputerModifiedEventArgs(item));
        }

        /// <summary>
        /// Deletes the row, then removes the item from the list and raises ComputerRemoved, but
        /// only when ItemExists is true. Otherwise only the connection is closed and nothing is
        /// raised.
        /// </summary>
        public void Remove(Computer item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            DatabaseConnection dbCon = new DatabaseConnection();
            if (dbCon.ItemExists(item))
            {
                dbCon.ConnectToDB();
                dbCon.DeleteComputersFromDB(item);
                // ObservableCollection.Remove takes out the first element that Computer's equality
                // treats as equal to item.
                computers.Remove(item);
                Utility.OutputLogInfo(string.Format(CultureInfo.InvariantCulture, "Computer {0} removed from the store.", item.Name), LogMessageType.Info);
                OnComputerRemoved(new ComputerRemovedEventArgs(item));
            }
            else
            dbCon.CloseSqlConnection();
        }

        /// <summary>
        /// Handlers run one after another on the calling thread, inside the Add, Update or Remove
        /// call that raised the event.
        /// </summary>
        protected void OnComputerAdded(ComputerAddedEventArgs eventArgs)
        {
            if (mComputerAdded != null)
            {
                mComputerAdded(this, eventArgs);
            }
        }

        protected void OnComputerRemoved(ComputerRemovedEventArgs eventArgs)
        {
            if (mComputerRemoved != null)
            {
                mComputerRemoved(this, eventArgs);
            }
        }

        protected void OnComputerModified(ComputerModifiedEventArgs eventArgs)
        {
            if (mComputerModified != null)
            {
                mComputerModified(this, eventArgs);
            }
        }

        /// <summary>
        /// The private backing delegates behind the public events; only the public accessors and
        /// the On... methods touch them.
        /// </summary>
        private event EventHandler<ComputerAddedEventArgs> mComputerAdded;

        private event EventHandler<ComputerRemovedEventArgs> mComputerRemoved;

        private event EventHandler<ComputerModifiedEventArgs> mComputerModified;

        /// <summary>
        /// Standard dispose pattern: cleanup runs through Dispose(true), then finalization is
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// mDisposed makes a second call do nothing. The field is cleared even when disposing is
        /// false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.mDisposed)
            {
                if (disposing)
                {
                    if (asyncOperation != null)
                    {
                        asyncOperation.Dispose();
                    }
                }

                asyncOperation = null;
                mDisposed = true;
            }
        }
    }
}
