using System;
using System.IO;
using System.Net;
using System.Text;
using netDumbster.smtp;
using SendEMail;
using Xunit;

// One test class at a time: Mono once crashed (SIGSEGV loading metadata on a pool thread) with the classes run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SendMailTests
{
    [Fact]
    public void SendsMailToLoopbackServer()
    {
        // The class writes its settings log to a Windows path; on Linux that is a file name in the
        // current folder.
        Environment.CurrentDirectory = TempDir.Create();
        using (SimpleSmtpServer server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build())
        {
            string body = Convert.ToBase64String(Encoding.UTF8.GetBytes("Backup done"));
            new SendMailClass().SendMailMechanism("smtp://127.0.0.1", server.Configuration.Port.ToString(), "", "",
                "from@example.com", "a@example.com;b@example.com", "Status", body, false, true);

            SmtpMessage mail = Assert.Single(server.ReceivedEmail);
            Assert.Equal("Status", mail.Subject);
            Assert.Equal(2, mail.ToAddresses.Length);
            Assert.Contains("Backup done", mail.MessageParts[0].BodyData);
        }
    }

    [Fact]
    public void SendsToAListEndingWithASemicolon()
    {
        Environment.CurrentDirectory = TempDir.Create();
        using (SimpleSmtpServer server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build())
        {
            new SendMailClass().SendMailMechanism("127.0.0.1", server.Configuration.Port.ToString(), "", "",
                "from@example.com", "a@example.com;", "Status", Convert.ToBase64String(Encoding.UTF8.GetBytes("Backup done")), false, true);

            Assert.Single(Assert.Single(server.ReceivedEmail).ToAddresses);
        }
    }

    [Fact]
    public void RefusesBodyThatIsNotBase64()
    {
        Environment.CurrentDirectory = TempDir.Create();
        Assert.Throws<FormatException>(() => new SendMailClass().SendMailMechanism("127.0.0.1", "25", "", "",
            "from@example.com", "a@example.com", "Status", "not base64!", false, true));
    }
}
