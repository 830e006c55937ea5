using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Srd.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void LauncherStartsSRDCreatorFromItsOwnFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "srd-launcher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string launcher = Path.Combine(folder, "SRDCreatorLauncher.exe");
            // The launcher is copied into a folder of its own, so the only SRDCreator.exe next to
            // it is the one built here.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SRDCreatorLauncher.exe"), launcher);
            string marker = Path.Combine(folder, "started");
            // A stand-in SRDCreator.exe that leaves a file beside itself when it runs.
            CompilerResults built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(folder, "SRDCreator.exe") },
                "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started\"), \"\"); } }");
            Assert.False(built.Errors.HasErrors);

            // Main is non-public and static, and is invoked with no arguments inside this process.
            Assembly.LoadFile(launcher).GetType("SRDCreatorLauncher.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });

            // Polls for up to 200 × 100 ms = 20 s, because the launcher may return before the
            // started program writes the marker.
            for (int i = 0; i < 200 && !File.Exists(marker); i++) Thread.Sleep(100);
            Assert.True(File.Exists(marker));
        }
    }
}
