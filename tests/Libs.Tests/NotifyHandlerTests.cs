using System;
using System.Net;
using System.Net.Sockets;
using netDumbster.smtp;
using NotifyHandler;
using Xunit;

public class NotifyHandlerTests
{
    [Fact]
    public void EmailHandlerMailsNoticesThatPassItsFilters()
    {
        // Port 0 lets the system pick a free port. It is released again so the SMTP server can
        // bind it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using (SimpleSmtpServer smtp = SimpleSmtpServer.Start(port))
        {
            // The settings and Notify used here are members of INotifyEmail4.
            INotifyEmail4 email = (INotifyEmail4)new NotifyEmailClass();
            email.SMTPServer = "127.0.0.1";
            email.ServerPort = (uint)port;
            email.Address = "admin@example.test";
            email.AddressFrom = "agent@example.test";
            email.PriorityFilter = ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH;
            email.TypeFilter = ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR;

            // Low priority falls below the High priority filter, so only the second notice is
            // mailed and the count is 1.
            email.Notify("Agent", ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR, ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW, 1, "filtered out", "test", DateTime.Now);
            email.Notify("Agent", ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR, ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH, 2, "Backup failed", "test", DateTime.Now);

            Assert.Equal(1, smtp.ReceivedEmailCount);
            Assert.Contains("Backup failed", smtp.ReceivedEmail[0].MessageParts[0].BodyData);
            Assert.Equal("admin@example.test", smtp.ReceivedEmail[0].ToAddresses[0].ToString());
        }
    }
}
