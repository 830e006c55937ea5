/*
 * Keeps a registry that maps each launched ThreadedForm to the ThreadNode holding its thread, in a
 * Hashtable created on first use. AddThreadNode registers a form, and KillThread removes it when
 * the form closes.
 */
using System;
using System.Collections;

namespace UI.Forms
{
	/// <summary>
	/// Manages threadedforms
	/// </summary>
	internal static class ThreadMgr
	{
        private static Hashtable threadTable;

        private static readonly object tableLock = new object();

        public static void AddThreadNode(ThreadNode node)
        {
            lock (tableLock)
            {
                Hashtable table = GetTable();

                // Hashtable.Add throws if the same form is registered twice.
                table.Add(node.Form, node);
            }
        }

        public static void KillThread(ThreadedForm form)
        {
            try
            {
                ThreadNode tn;
                lock (tableLock)
                {
                    // An unregistered form yields null and is skipped below. A null form throws
                    // ArgumentNullException, which is caught and ignored.
                    tn = (ThreadNode)GetTable()[form];
                    GetTable().Remove(form);
                }
                if (tn != null && tn.FormThread != null)
                {
                    tn.FormThread = null;
                }
            }
            catch (ArgumentNullException) {/*no-op*/}
        }

        /// <summary>
        /// Creates the table on first call. Both callers hold tableLock.
        /// </summary>
        private static Hashtable GetTable() 
        {
            if (threadTable == null)
            {
                threadTable = new Hashtable();
            }
            return threadTable;
        }
	}
}
