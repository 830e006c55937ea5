/*
 * Adapts a managed mailbox into a row object whose properties read through to the mailbox on every
 * access. AccountName returns the mailbox's UserName, and UserName returns its FullName.
 * SetMailbox must be called before the unguarded getters, because they dereference the stored
 * mailbox without a check.
 */
using System;
using System.Globalization;
using MIBELIX.MIBELIXObjects;
using ShimLibrary;

namespace MIBELIX.ExchangeMailControl
{
    public sealed class MailboxItem
    {
        public MailboxItem()
        {
        }

        public void SetMailbox(ManagedMailbox mailbox)
        {
            this.mailbox = mailbox;
        }

        public ManagedMailbox GetMailbox()
        {
            return mailbox;
        }

        /// <summary>
        /// Account name.
        /// </summary>
        public string AccountName
        {
            get
            {
                return mailbox.UserName;
            }
        }

        /// <summary>
        /// Username. a.k.a. displayname(CN).
        /// </summary>
        public string UserName
        {
            get
            {
                return mailbox.FullName;
            }
        }

        /// <summary>
        /// Size of the mailbox.
        /// </summary>
        public ulong Size
        {
            get
            {
                return mailbox.Size;
            }
        }

        /// <summary>
        /// Total number of items.
        /// </summary>
        public uint TotalItems
        {
            get
            {
                return mailbox.TotalItems;
            }
        }

        public DateTime LastLogonTime
        {
            get
            {
                try
                {
                    // Any exception in the conversion, including a null mailbox, is swallowed, and
                    // the property returns DateTime.MinValue. LastLogoffTime follows the same
                    // rule.
                    return Convert.ToDateTime((object)mailbox.LastLogonTime, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                }

                return DateTime.MinValue;
            }
        }

        public DateTime LastLogoffTime
        {
            get
            {
                try
                {
                    return Convert.ToDateTime((object)mailbox.LastLogoffTime, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                }

                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Stays null until SetMailbox is called; nothing else in this class assigns it.
        /// </summary>
        private ManagedMailbox mailbox;
    }
}
