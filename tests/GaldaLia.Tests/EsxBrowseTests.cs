using System;
using System.IO;
using System.Windows.Forms;
using VPro.GaldaLia.ESX;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Convert to virtual disk > Browse import location, on the ESX host stand-in's datastores.</summary>
    public class EsxBrowseTests
    {
        [Fact]
        public void BrowseImportLocationListsTheDatastoresAndReturnsThePickedOne()
        {
            string root = Path.Combine(Path.GetTempPath(), "GaldaLiaEsx" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "ds1", "vms"));
            Directory.CreateDirectory(Path.Combine(root, "ds2"));
            // Each subfolder of root is listed as a datastore: ds1 and ds2 give two.
            Environment.SetEnvironmentVariable("ESX_HOST_DATASTORES", root);
            int stores = 0;
            using (BrowseEsxDataStoreDlg dlg = new BrowseEsxDataStoreDlg { Server = "127.0.0.1", Username = "root", Password = "pw" })
            using (Timer timer = new Timer { Interval = 200 })
            {
                TreeView tree = (TreeView)dlg.Controls.Find("_tree", true)[0];
                // Once the datastores are listed, the first is picked and OK pressed as a user would.
                timer.Tick += delegate
                {
                    // The list may fill after the dialog opens, so ticks keep polling until it is
                    // there.
                    if (tree.Nodes.Count == 0)
                        return;
                    stores = tree.Nodes.Count;
                    tree.SelectedNode = tree.Nodes[0];
                    ((Button)dlg.Controls.Find("btnOk", true)[0]).PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.Equal(2, stores);
                Assert.Contains("ds1", dlg.ImportPath);
            }
            Directory.Delete(root, true);
        }
    }
}
