/*
 * Holds an observable list of image-job view models that raises its change notifications on each
 * listener's UI thread, plus a simple user-credential record. The collection keeps its own private
 * handler list behind the public CollectionChanged event. OnCollectionChanged walks that list and
 * sends each call to the handler's dispatcher when the caller is on another thread.
 * RefreshCollection forces a Reset notification so bound views reread the whole list.
 */
using System;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace ZalviVio.Client.ClassLibrary
{
    public class ImageJobViewModelCollection : ObservableCollection<ImageJobViewModel>
    {
        /// <summary>
        /// Guards only the adding and removing of handlers; raising the event reads the handler
        /// list without taking this lock.
        /// </summary>
        private object eventLock = new object();
        public ImageJobViewModelCollection() : base()
        { }

        public ImageJobViewModelCollection(IEnumerable<ImageJobViewModel> collection)
            : base(collection)
        {
        }

        public ImageJobViewModelCollection(List<ImageJobViewModel> list)
            : base(list)
        {
        }

        public ImageJobViewModelCollection(ObservableCollection<ImageJobViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Looks up a job by destination, ignoring case by comparing upper-invariant forms, and
        /// returns the first matching index or -1; a null argument also yields -1. Example:
        /// destinations "d:\img" and "D:\IMG" match.
        /// </summary>
        public int Contain(ImageJobViewModel imageJobVM)
        {
            if (imageJobVM == null)
                return -1;

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Destination.ToUpperInvariant().Equals(imageJobVM.Destination.ToUpperInvariant()))
                    return i;
            }

            return -1;
        }

        public void RefreshCollection()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Fired when collection content is changed.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> that contains the event data.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Holds the base class's reentrancy block while handlers run and releases it when the
            // using block ends, even if a handler throws.
            using (BlockReentrancy())
            {
                // Delegates are immutable, so this local copy keeps the walked list fixed even if
                // handlers are added or removed on another thread meanwhile.
                var eventHandler = this.mCollectionChanged;
                if (eventHandler == null)
                {
                    return;
                }

                foreach (var handler in eventHandler.GetInvocationList())
                {
                    var dispatcherObject = handler.Target as DispatcherObject;
                    // Handlers whose target is a WPF object owned by another thread are invoked
                    // synchronously on that object's dispatcher at DataBind priority; all others,
                    // including static handlers with no target, run on the calling thread.
                    if (dispatcherObject != null && !dispatcherObject.CheckAccess())
                    {
                        dispatcherObject.Dispatcher.Invoke(
                        DispatcherPriority.DataBind,
                        handler,
                        this,
                        new object[] { e });
                    }
                    else
                    {
                        (handler as NotifyCollectionChangedEventHandler).Invoke(this, e);
                    }
                }
            }
        }

        #region Thread-Safe overrides

        private event NotifyCollectionChangedEventHandler mCollectionChanged;

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                lock (eventLock)
                {
                    this.mCollectionChanged += value;
                }
            }

            remove
            {
                lock (eventLock)
                {
                    this.mCollectionChanged -= value;
                }
            }
        }

        protected override void RemoveItem(int index)
        {
        }

        #endregion
    }
    public class User
    {
        public string UserName { get; set; }
        /// <summary>
        /// EncryptedPwd can be set only through the constructors; the two-argument one passes an
        /// empty domain.
        /// </summary>
        public string EncryptedPwd { get; private set; }

        /// <summary>
        /// Gets or sets Domain.
        /// </summary>
        public string Domain { get; set; }
        public User()
        {
        }

        public User(string userName, string encryptedPwd) : this(userName, encryptedPwd, string.Empty) { }

        public User(string userName, string encryptedPwd, string domain)
        {
            this.UserName = userName;
            this.EncryptedPwd = encryptedPwd;
            this.Domain = domain;
        }
    }


}
