// Stand-in for the backup engine's automation root (VProAuto.ProtectorAuto): its notices go to the notification
// handlers set on it (013's NotifyHandler classes), each of which sends what its filters let through.
using System;
using System.Linq;
using NotifyHandler;
using VProObj;

namespace VProAuto
{
    public partial class ProtectorAutoClass
    {
        const string SnmpTrapHandler = "{439FC729-7E5C-4038-A1E4-09F33307AF62}";

        /// <summary>Hands the notice to every handler set on the engine; when one fails to send it, the others
        /// still have it and the first failure is then thrown.</summary>
        public void Notify(object type, object priority, object code, object description, object source)
        {
            string application = ((AgentInfo)About).ProductName;
            Exception failure = null;
            foreach (INotifyHandler handler in notificationHandlers.Registered.OfType<INotifyHandler>())
            {
                try
                {
                    handler.Notify(application, (NotifyHandler.ePQ_NOTIFY_TYPE)Convert.ToInt32(type), (NotifyHandler.ePQ_NOTIFY_PRIORITY)Convert.ToInt32(priority),
                        Convert.ToUInt32(code), Convert.ToString(description), Convert.ToString(source), DateTime.Now);
                }
                catch (Exception e)
                {
                    failure = failure ?? e;
                }
            }
            if (failure != null) throw failure;
        }

        /// <summary>Traps can be sent when the notification server has its SNMP trap handler.</summary>
        public bool IsSNMPTrapEnabled() { return get_NotificationHandler(SnmpTrapHandler) is INotifySNMPTrap; }
    }
}
