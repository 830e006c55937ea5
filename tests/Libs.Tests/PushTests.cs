/*
 * Runs Push against the machines "pc1" and "pc2" with REMOTECOMMAND_SHARE_ROOT pointing at a
 * temporary share folder, then reads what each machine's RemoteCommand.log and the local
 * PushLog.txt recorded. Only machines with a folder under the share root produce a remote log, and
 * in the first test pc2, which has none, is the one reported as failed. The second test adds a
 * variable file and a remote config file and checks that a generated file travels with each
 * machine group while the task's PackageSource stays as it was.
 */
using System;
using System.IO;
using System.Threading;
using Push;
using Xunit;

public class PushTests
{
    [Fact]
    public void PushCopiesPackageToReachableMachinesAndReportsTheOthers()
    {
        string root = Path.Combine(Path.GetTempPath(), "LibsPush" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "share", "pc1"));
        string package = Path.Combine(root, "agent.msi");
        File.WriteAllText(package, "package");
        // The variable is process-wide, so each test sets it to its own share folder before
        // building the task.
        Environment.SetEnvironmentVariable("REMOTECOMMAND_SHARE_ROOT", Path.Combine(root, "share"));

        PushTask task = new PushTask();
        // The second source is null, so only the .msi is copied.
        task.PackageSource = new string[] { package, null };
        task.PackageScripts = new string[] { "setup.exe /q" };
        task.DestinationMachines = new string[] { "pc1", "pc2" };
        task.DestinationDir = @"C:\Temp\Agent";
        // The trailing separator makes this a folder; PushLog.txt is written inside it.
        task.LogFilePath = root + Path.DirectorySeparatorChar;
        Push.Push push = new Push.Push(task);
        // The first machine is slow to answer, the second fails at once; Apply returns when both are done.
        push.StatusDelegate = (name, status) => { if (name == "pc1" && status == Push.Push.ProgressStatus.PROCESSING) Thread.Sleep(1000); };
        push.Apply();
        // Both machines count as processed, the failed one too.
        Assert.Equal(2, push.MachinesProcessed);

        string remoteLog = File.ReadAllText(Path.Combine(root, "share", "pc1", "RemoteCommand.log"));
        Assert.Contains("agent.msi -> ", remoteLog);
        Assert.Contains("EXECUTE", remoteLog);
        Assert.Contains("setup.exe /q", remoteLog);
        Assert.Equal(1, push.ErrorCount);
        Assert.Contains("pc2", push.PushErrors);
        // The push log records the successful machine by name.
        Assert.Contains("pc1 -- Package executed successfully.", File.ReadAllText(Path.Combine(root, "PushLog.txt")));
        Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), push.GetDefaultLogPath());
    }

    [Fact]
    public void GeneratedConfigFileIsPushedBesideEveryPackageFile()
    {
        string root = Path.Combine(Path.GetTempPath(), "LibsPush" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "share", "pc1"));
        Directory.CreateDirectory(Path.Combine(root, "share", "pc2"));
        string msi = Path.Combine(root, "agent.msi"), mst = Path.Combine(root, "agent.mst");
        File.WriteAllText(msi, "package");
        File.WriteAllText(mst, "transform");
        File.WriteAllText(Path.Combine(root, "vars.xml"), "<vars></vars>");
        File.WriteAllText(Path.Combine(root, "agent.cfg"), "port=1");
        Environment.SetEnvironmentVariable("REMOTECOMMAND_SHARE_ROOT", Path.Combine(root, "share"));

        PushTask task = new PushTask();
        task.PackageSource = new string[] { msi, mst };
        task.ConfigVariableFile = Path.Combine(root, "vars.xml");
        task.RemoteConfigFile = Path.Combine(root, "agent.cfg");
        task.PackageScripts = new string[] { "setup.exe /config agent.cfg" };
        task.DestinationMachines = new string[] { "pc1", "pc2" };
        // With one machine per group, pc1 and pc2 each get their own generated file, numbered 0
        // and 1.
        task.GroupSize = 1;
        task.DestinationDir = @"C:\Temp\Agent";
        task.LogFilePath = root + Path.DirectorySeparatorChar;
        new Push.Push(task).Apply();

        string remoteLog = File.ReadAllText(Path.Combine(root, "share", "pc1", "RemoteCommand.log"));
        Assert.Contains("agent.mst -> ", remoteLog);
        Assert.Contains("PushTask.generated.script.0. -> ", remoteLog);
        // The generated file is sent without being added to the task's own PackageSource array.
        Assert.Equal(new string[] { msi, mst }, task.PackageSource);
        // Each group of machines gets its own generated file.
        Assert.Contains("PushTask.generated.script.1. -> ", File.ReadAllText(Path.Combine(root, "share", "pc2", "RemoteCommand.log")));
    }
}
