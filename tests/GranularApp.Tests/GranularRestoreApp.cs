using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using MIBELIX.GranularRestore;
using Xunit;

/// <summary>
/// One run of GranularRestore's Main for all the tests (it keeps a single-instance mutex and its
/// remoting channel for the life of the process): started on its own STA thread with the sample
/// recovery point, as the README starts it; each test's job runs on that thread.
/// </summary>
public sealed class GranularRestoreApp : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "granularapp-" + Guid.NewGuid().ToString("N"));
    /// <summary>Text of every window the timer closed, in order.</summary>
    public readonly List<string> Dialogs = new List<string>();
    /// <summary>Answers a window before the timer closes it; true when it took care of it.</summary>
    public Func<Form, bool> OnDialog;
    private readonly Thread thread;
    private readonly ManualResetEvent ready = new ManualResetEvent(false);
    private MainForm form;

    public GranularRestoreApp()
    {
        Directory.CreateDirectory(Dir);
        // The environment's Outlook (none can be had here): MainForm offers the Exchange Mail tab
        // only where Outlook is registered.
        Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Outlook.Application\CLSID").Close();
        Process.Start(new ProcessStartInfo("python3", "make_recovery_point.py " + Dir) { UseShellExecute = false }).WaitForExit();
        thread = new Thread(Main);
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(ready.WaitOne(60000), "GranularRestore's main window did not come up: " + string.Join("\n", Dialogs));
    }

    /// <summary>The sample .sv2i in the form that MainForm's argument pattern takes: two backslashes,
    /// then the path with backslashes (MONO_IOMAP maps them).</summary>
    public string WindowsPath(string name) { return @"\\" + Path.Combine(Dir, name).Replace('/', '\\'); }

    private void Main()
    {
        System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
        closer.Tick += (t, a) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm) && f.Visible && !Busy(f)).ToList())
                if (OnDialog == null || !OnDialog(dialog))
                {
                    Dialogs.Add(dialog.Text + ": " + string.Join(" ", All(dialog).Select(c => c.Text)));
                    dialog.Close();
                }
        };
        closer.Start();
        EventHandler idle = null;
        idle = (s, e) =>
        {
            MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (main == null || !main.Visible || Application.OpenForms.Count > 1)
                return;
            Application.Idle -= idle;
            form = main;
            ready.Set();
        };
        Application.Idle += idle;
        AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GranularRestore.exe"), new[] { WindowsPath("SERVER1.sv2i") });
    }

    /// <summary>Runs job on the program's thread with its main window; windows opened meanwhile are
    /// answered by OnDialog or closed, and noted in Dialogs (cleared first).</summary>
    public void Run(Action<MainForm> job)
    {
        Exception failure = null;
        Dialogs.Clear();
        form.Invoke((MethodInvoker)delegate
        {
            try { job(form); }
            catch (Exception ex) { failure = ex; }
            finally { OnDialog = null; }
        });
        if (failure != null)
            ExceptionDispatchInfo.Capture(failure).Throw();
    }

    public void Dispose()
    {
        form.Invoke((MethodInvoker)form.Close);
        thread.Join(30000);
        Directory.Delete(Dir, true);
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public static IEnumerable<Control> All(Control c)
    {
        return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
    }

    /// <summary>True while a progress dialog's worker runs.</summary>
    private static bool Busy(Form dialog)
    {
        FieldInfo worker = dialog.GetType().GetField("backgroundWorker", BindingFlags.Instance | BindingFlags.NonPublic);
        return worker != null && ((System.ComponentModel.BackgroundWorker)worker.GetValue(dialog)).IsBusy;
    }

    /// <summary>Pumps messages for a while (on the program's thread, inside a job).</summary>
    public static void Pump(int milliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
            Application.DoEvents();
    }
}

[CollectionDefinition("GranularRestore")]
public class GranularRestoreCollection : ICollectionFixture<GranularRestoreApp> { }
