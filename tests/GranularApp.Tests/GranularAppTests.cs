using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using MIBELIX.GranularRestore;
using MIBELIX.MessageObjectProcessor;
using Xunit;
using static GranularRestoreApp;

/// <summary>
/// The Files and Folders jobs of GranularRestore through its Program and MainForm; restores run
/// behind the licence gate, which refuses here.
/// </summary>
[Collection("GranularRestore")]
public class GranularAppTests
{
    private readonly GranularRestoreApp app;

    public GranularAppTests(GranularRestoreApp app) { this.app = app; }

    [Fact]
    public void OpensARecoveryPointAndListsItsDrives()
    {
        app.Run(form =>
        {
            ComboBox dates = Field<ComboBox>(form, "backupDateComboBox");
            Assert.Equal(1, dates.Items.Count);
            TreeView tree = Field<MIBELIX.UIControl.RestoreTree>(Field<object>(form, "fileRestoreView"), "restoreTree").treeView;
            Assert.Equal("SERVER1", tree.Nodes[0].Text);
            TreeNode drive = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
            drive.Expand();
            tree.SelectedNode = drive.Nodes.Cast<TreeNode>().Single(n => n.Text == "Docs");
            Pump(500);
            Assert.Empty(app.Dialogs);
            DataGridView grid = Field<MIBELIX.UIControl.RestoreTree>(Field<object>(form, "fileRestoreView"), "restoreTree").restoreItemDataGridView;
            Assert.Equal(new[] { "notes.txt", "report.txt" }, ((IEnumerable<MIBELIX.UIControl.FileEntry>)grid.DataSource).Select(f => f.Name).OrderBy(n => n));
        });
    }

    [Fact]
    public void RestoreStopsAtTheLicenceRefusal()
    {
        app.Run(form =>
        {
            Field<ToolStripButton>(Field<object>(form, "fileRestoreView"), "restoreToolStripButton").PerformClick();
            Assert.Contains(app.Dialogs, d => d.Contains("No license"));
        });
    }

    /// <summary>Opens a .sv2i through File > Open (OpenRecoveryPointsDlg's second option);
    /// password answers the PasswordDlg.</summary>
    private void Open(MainForm form, string sv2i, Func<PasswordDlg, bool> password = null)
    {
        app.OnDialog = d =>
        {
            OpenRecoveryPointsDlg open = d as OpenRecoveryPointsDlg;
            if (open != null)
            {
                Field<RadioButton>(open, "useAlternateRadioButton").Checked = true;
                Field<TextBox>(open, "systemIndexTextBox").Text = app.WindowsPath(sv2i);
                Field<Button>(open, "okButton").PerformClick();
                return true;
            }
            return d is PasswordDlg && password != null && password((PasswordDlg)d);
        };
        Field<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
    }

    /// <summary>Types text into the password box key by key, as a user does.</summary>
    private static void Type(Control box, string text)
    {
        MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (char c in text)
            keyPress.Invoke(box, new object[] { new KeyPressEventArgs(c) });
    }

    [Fact]
    public void OpensAPasswordProtectedRecoveryPoint()
    {
        app.Run(form =>
        {
            ComboBox dates = Field<ComboBox>(form, "backupDateComboBox");
            try
            {
                // Cancel at the password leaves nothing open.
                Open(form, "SERVER2.sv2i", p => { Field<Button>(p, "cancelButton").PerformClick(); return true; });
                Assert.Equal(0, dates.Items.Count);

                // A wrong password is refused and the dialog stays; the right one opens the point.
                Open(form, "SERVER2.sv2i", p =>
                {
                    TextBox box = Field<TextBox>(p, "passwordTextBox");
                    Button ok = Field<Button>(p, "okButton");
                    if (box.Text.Length == 0)
                    {
                        Type(box, "wrong");
                        p.BeginInvoke((MethodInvoker)ok.PerformClick);
                    }
                    else if (!ok.Enabled && app.Dialogs.Any(t => t.Contains("Invalid password")))
                    {
                        ((UI.Controls.SecureTextBox)box).SecureText = new SecureString();
                        Type(box, "secret");
                        ok.PerformClick();
                    }
                    return true;
                });
                Assert.Contains(app.Dialogs, t => t.Contains("Invalid password"));
                Assert.Equal("SERVER2", ((RecoveryPoint)dates.Items.Cast<object>().Single()).RecoveryPointName);
                Assert.Equal(1, Field<List<SecureString>>(form, "_pwdList").Count);

                // The cached password answers the next image without asking.
                V2iFile image = ((RecoveryPoint)dates.Items[0]).V2iFileList[0];
                int asked = app.Dialogs.Count;
                Assert.NotNull(typeof(MainForm).GetMethod("VerifyPasswordForCallback", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new V2iFile(RecoveryPointAccessor.GetImageInfo(image.Name)) }));
                Assert.Equal(asked, app.Dialogs.Count);
            }
            finally
            {
                Open(form, "SERVER1.sv2i");
            }
            Assert.Equal("SERVER1", ((RecoveryPoint)dates.Items[0]).RecoveryPointName);
        });
    }
}
