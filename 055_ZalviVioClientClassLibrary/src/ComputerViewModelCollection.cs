/*
 * Keeps computer view models in an observable list whose change notifications can be raised from
 * worker threads. CollectionChanged subscribers are stored in a private delegate, and adding or
 * removing one happens under a lock. OnCollectionChanged sends each subscriber's call to that
 * subscriber's own Dispatcher when the subscriber is a DispatcherObject owned by another thread.
 * Removing an item disposes it, and RefreshCollection raises Reset so bound views re-read every
 * item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Threading;

namespace ZalviVio.Client.ClassLibrary
{
    public class ComputerViewModelCollection : ObservableCollection<ComputerViewModel>
    {
        public ComputerViewModelCollection()
        {
        }

        public ComputerViewModelCollection(IEnumerable<ComputerViewModel> collection)
            : base(collection)
        {
        }

        public ComputerViewModelCollection(List<ComputerViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Returns the index of the first item whose name matches ignoring case, or -1 when the
        /// argument is null or nothing matches. For example, "PC1" finds "pc1" stored at index 0.
        /// </summary>
        public int Contain(ComputerViewModel computerViewModel)
        {
            if (computerViewModel == null)
            {
                return -1;
            }

            for (var i = 0; i < Count; i++)
            {
                if (this[i].Name.ToUpperInvariant().Equals(computerViewModel.Name.ToUpperInvariant()))
                {
                    return i;
                }
            }
            return -1;
        }

        public void RefreshCollection()
        {
            // Reset carries no item details, so bound views re-read the whole list. Callers raise
            // it after changing a view model's properties in place.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Remove and RemoveAt both come through here, so the view model is disposed before the
        /// base class takes it out of the list.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            this[index].Dispose();
            base.RemoveItem(index);
        }

        /// <summary>
        /// Multithreading specific code to be able to turn <see cref="OnCollectionChanged"/> into a thread-safe operation. For more detail:
        /// docs.microsoft.com/en-us/dotnet/framework/wpf/data/how-to-enable-collection-synchronization.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                lock (eventLock)
                {
                    mCollectionChanged += value;
                }
            }

            remove
            {
                lock (eventLock)
                {
                    mCollectionChanged -= value;
                }
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            using (BlockReentrancy())
            {
                var eventHandler = mCollectionChanged;
                if (eventHandler == null)
                {
                    return;
                }

                // Each handler is called on its own. A handler whose target is a DispatcherObject
                // without access from this thread runs synchronously on that object's Dispatcher
                // at DataBind priority, so the calling thread waits for it. All other handlers,
                // including static ones with no target, run on the calling thread.
                foreach (NotifyCollectionChangedEventHandler handler in eventHandler.GetInvocationList())
                {
                    var dispObject = handler.Target as DispatcherObject;
                    if (dispObject != null && !dispObject.CheckAccess())
                    {
                        dispObject.Dispatcher.Invoke(
                            DispatcherPriority.DataBind, handler, this, e);
                    }
                    else
                    {
                        handler(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// This lock guards only adding and removing subscribers. Raising the event works on a
        /// snapshot of the delegate taken beforehand.
        /// </summary>
        private readonly object eventLock = new object();
        private event NotifyCollectionChangedEventHandler mCollectionChanged;
    }
}
