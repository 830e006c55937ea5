using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Push;
using VPro.GaldaLia;
using Xunit;

public partial class ConsoleTests
{
    [Fact]
    public void AgentPackageIsPushedToReachableComputersAndAnUnreachableOneIsReported()
    {
        string share = Path.Combine(dir, "share");
        Directory.CreateDirectory(Path.Combine(share, "PC1"));
        Directory.CreateDirectory(Path.Combine(share, "PC2"));
        // The share root stands in for remote machines: PC1 and PC2 have folders, PC3 has none and
        // must be reported unreachable.
        Environment.SetEnvironmentVariable("REMOTECOMMAND_SHARE_ROOT", share);
        // The package the deploy dialog reads from <console>/../Packages, read as it reads it.
        string root = Path.GetDirectoryName(typeof(ConsoleTests).Assembly.Location);
        // Walks up from the test assembly's folder until one holds Packages with the push task
        // file.
        while (!File.Exists(Path.Combine(root, "Packages", "V2i Agent.PushTask.xml")))
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        PushTask task;
        using (Stream xml = File.OpenRead(Path.Combine(root, "Packages", "V2i Agent.PushTask.xml")))
            task = (PushTask)new XmlSerializer(typeof(PushTask)).Deserialize(xml);

        bool[] reachable = null;
        texts.Clear();
        // Run is used so that any window raised for the unreachable machine is recorded in texts.
        Run(() => reachable = new[] { "PC1", "PC2", "PC3" }.Select(machine =>
        {
            RemoteInfo info = new RemoteInfo { MachineName = machine, ConnectionUsername = "admin", ConnectionPassword = "pw" };
            info.GetInfo();
            return info.CanDeployAgentToRemoteMachine();
        }).ToArray());
        Assert.Equal(new[] { true, true, false }, reachable);
        Assert.Contains(texts, t => t.Contains(@"\\PC3\ADMIN$"));

        task.DestinationMachines = new[] { "PC1", "PC2" };
        // The log path is a folder and ends with a separator.
        task.LogFilePath = dir + Path.DirectorySeparatorChar;
        Push.Push push = new Push.Push(task);
        push.Apply();
        // Apply returns before the machines are done, so completion is awaited for up to ten
        // seconds.
        Assert.True(SpinWait.SpinUntil(() => push.MachinesProcessed == 2, 10000));
        Assert.Equal(0, push.ErrorCount);
        foreach (string machine in task.DestinationMachines)
            Assert.Contains("setup.exe -> " + Path.Combine(share, machine, "Temp", "V2i Agent", "setup.exe"), File.ReadAllText(Path.Combine(share, machine, "RemoteCommand.log")));
    }
}
