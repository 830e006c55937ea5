using System;
using MIBELIX.MIBELIXObjects;
using ShimLibrary;
namespace MIBELIX.ExchangeMailControl
{
    public class EmailMessageItem : BaseEntity
    {
        #region Locals
        //wrapped  mail message object
        ManagedMailMessage managedMailMessage = null;
        #endregion

        #region Constructors
        public EmailMessageItem()
        {
        }
        #endregion

        #region Methods
        // sets the object
        public void SetMessage(ManagedMailMessage msg)
        {
            managedMailMessage = msg;
        }

        // gets the object
        public ManagedMailMessage GetMessage()
        {
            return managedMailMessage;
        }
        #endregion

        #region Properties
        //message properties in english (for the user)
        public string To { get { return managedMailMessage.To; } }
        public string From { get { return managedMailMessage.From; } }
        public string Subject { get { return managedMailMessage.Subject; } }
        public DateTime Received
        {
            get
            {
                // Fails if ReceivedTime cannot be converted to a date.
                DateTime time = Convert.ToDateTime(
                    managedMailMessage.ReceivedTime);
                // Sanity check for time; if seconds are ...
                // ... past 30, then round up to the next minute
                if (time.Second > 30)
                    time = time.AddSeconds(60 - time.Second);
                return time;
            }
        }
        public DateTime DeletedTime
        {
            get
            {
                return Convert.ToDateTime(
                    managedMailMessage.DeletedTime);
            }
        }

        public bool HasAttachment { get { return managedMailMessage.HasAttach; } }

        /// <summary>
        /// Gets the Severity of the message.
        /// </summary>
        public int Severity
        {
            get
            {
                return managedMailMessage.Severity;
            }
        }

        /// <summary>
        /// Passed through from the wrapped message; every property here throws if SetMessage was
        /// never called.
        /// </summary>
        public int Size { get { return managedMailMessage.Size; } }
        public bool IsSupported { get { return managedMailMessage.IsSupported; } }
        #endregion
    }
}
