using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// The install page: lists the products a subclass picks, installs them one after another
    /// and stops at the first that fails or is cancelled. It then stores BE_INT_INSTALL_RETVAL,
    /// BOOL_SSR_INSTALL_SUCCESSFUL, BOOL_BER_INSTALL_REBOOT, SHARED_STRING_INSTALL_TIME and, on a
    /// failure, SHARED_STRING_FAILED_INSTALLER_ID, and moves on by itself. A silent run installs
    /// within OnShow.
    /// </summary>
    public class MultiProductInstaller : BaseDialog
    {
        protected SharedData m_SharedData;
        protected Label estimatedTimeHeader;
        protected InstallStatusControl m_statusControl;
        private readonly ListView productListView;
        /// <summary>
        /// Written on the install thread and read from the UI thread through Installing.
        /// </summary>
        private volatile bool m_installing;

        public MultiProductInstaller(BaseDialog dlg, SharedData sd)
        {
            m_SharedData = sd;
            estimatedTimeHeader = new Label { Location = new Point(12, 10), Size = new Size(580, 18) };
            productListView = new ListView { Location = new Point(12, 32), Size = new Size(580, 150), View = View.Details, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            productListView.Columns.Add("", 420);
            productListView.Columns.Add("", 150);
            m_statusControl = new InstallStatusControl { Location = new Point(12, 192) };
            Controls.AddRange(new Control[] { estimatedTimeHeader, productListView, m_statusControl });
            Size = new Size(608, 336);
            StatusText = IFResources2.string_Install;
        }

        /// <summary>True while a product is being installed.</summary>
        public bool Installing
        {
            get { return m_installing; }
        }

        /// <summary>
        /// By default the install list. The uninstall list is not used by this page.
        /// </summary>
        protected virtual List<ProductInstaller> GetProductsToInstall(SharedData sd, InstallStatusControl control)
        {
            return GetInstallProductList(sd, control);
        }

        protected virtual List<ProductInstaller> GetInstallProductList(SharedData sd, InstallStatusControl control)
        {
            return new List<ProductInstaller>();
        }

        protected virtual List<ProductInstaller> GetUninstallProductList(SharedData sd, InstallStatusControl control)
        {
            return new List<ProductInstaller>();
        }

        public override int OnShow()
        {
            EnableNext = false;
            ShowBack = false;
            List<ProductInstaller> products = GetProductsToInstall(m_SharedData, m_statusControl);
            productListView.Items.Clear();
            foreach (ProductInstaller p in products)
            {
                productListView.Items.Add(new ListViewItem(new string[] { p.ProductName, p.EstimatedInstallTime }));
            }
            // Set before the install starts, so Installing is already true when OnShow returns.
            m_installing = true;
            if (Silent)
            {
                // On the calling thread: OnShow returns only after every product has finished and
                // the next page has been requested.
                InstallAll(products);
            }
            else
            {
                // A background thread, so it does not keep the process alive when the program
                // exits.
                new Thread(() => InstallAll(products)) { IsBackground = true }.Start();
            }
            return 0;
        }

        private void InstallAll(List<ProductInstaller> products)
        {
            Stopwatch watch = Stopwatch.StartNew();
            int retVal = 0;
            bool success = true;
            bool reboot = false;
            foreach (ProductInstaller p in products)
            {
                Logger.Log_Write("Installing " + p.ProductName);
                p.StartInstall(this);
                // Polled every 250 ms until the product reports completion.
                while (!p.IsComplete())
                {
                    Thread.Sleep(250);
                }
                // After the loop this holds the return value of the failing product, or of the
                // last one. With no products it stays 0.
                retVal = (int)p.GetRetVal();
                // A reboot request from any product counts, including the one that failed.
                reboot |= p.RebootRequired;
                if (p.FailedInstall || p.CanceledInstall)
                {
                    success = false;
                    m_SharedData.SetString("SHARED_STRING_FAILED_INSTALLER_ID", p.InstallerID.ToString());
                    // Later products are never started.
                    break;
                }
            }
            m_SharedData.SetInt("BE_INT_INSTALL_RETVAL", retVal);
            m_SharedData.SetBool("BOOL_SSR_INSTALL_SUCCESSFUL", success);
            m_SharedData.SetBool("BOOL_BER_INSTALL_REBOOT", reboot);
            // Whole seconds, truncated: 95.8 s is stored as "95".
            m_SharedData.SetString("SHARED_STRING_INSTALL_TIME", ((int)watch.Elapsed.TotalSeconds).ToString());
            Logger.Log_Write("Install finished with " + retVal);
            // Cleared only after all shared values are stored, so a reader that sees false finds
            // them complete.
            m_installing = false;
            EnableNext = true;
            // Without a controller the page stays until Next is clicked.
            if (m_DlgController != null)
            {
                m_DlgController.SimulateNextClick();
            }
        }
    }
}
