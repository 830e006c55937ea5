/*
 * Builds the ordered list of installers that the multi-product sequence runs. GetProductsToInstall
 * picks the uninstall or install list by whether the shared "/UNINSTALL:" key exists, and sets the
 * header text to match. Each candidate installer is added only if its own check says it has work
 * to do, and the list keeps the order in which the checks are made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IFrameSDK.Iframe2;

namespace BackupExec.SSRSeqDlgs.Installers
{
    public class SSRMultiProductInstaller : IFrameSDK.Iframe2.MultiProductInstaller
    {
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components ;

        public SSRMultiProductInstaller(BaseDialog dlg, SharedData sd)
            : base(dlg, sd)
        {
            InitializeComponent();
        }

        protected override List<ProductInstaller> GetProductsToInstall(SharedData sd, InstallStatusControl control)
        {
            // Only the presence of the key matters; its value is never read.
            if (m_SharedData.stringDictionary.ContainsKey("/UNINSTALL:"))
            {
                this.estimatedTimeHeader.Text = SSRSeqRes.string_UninstallheaderText;
                return this.GetUninstallProductList(sd, control);
            }

            this.estimatedTimeHeader.Text = SSRSeqRes.string_installheaderText;
            return this.GetInstallProductList(sd, control);
        }

        protected override List<ProductInstaller> GetInstallProductList(SharedData sd, InstallStatusControl control)
        {
            List<ProductInstaller> toBeInstalled = new List<ProductInstaller>();
            const ushort PROCESSOR_ARCHITECTURE_INTEL = 0;
            const ushort PROCESSOR_ARCHITECTURE_AMD64 = 32;

            // first check if anything of ours needs installing-- each type of check needs to be done
            // explicitly
            ProductInstaller toInstall = new DotNetInstaller(sd, control);
            if (toInstall.ProductNeedsToInstall())
            {
                toBeInstalled.Add(toInstall);
            }

            // Starts at 0 and is filled by reference; only a result of exactly 64 adds the second
            // runtime installer below.
            UInt16 cpuType = 0;
            IFrameSDK.CommonOps.CSysInfoOps SystemInformation = new IFrameSDK.CommonOps.CSysInfoOps();
            SystemInformation.DetectCPUType(ref cpuType);

            // The 32-bit runtime is checked on every machine, whatever cpuType holds.
            toInstall = new MSExeRuntimeInstaller(sd, control, PROCESSOR_ARCHITECTURE_INTEL);
            if (toInstall.ProductNeedsToInstall())
            {
                toBeInstalled.Add(toInstall);
            }

            if (cpuType == 64)
            {
                toInstall = new MSExeRuntimeInstaller(sd, control, PROCESSOR_ARCHITECTURE_AMD64);
                if (toInstall.ProductNeedsToInstall())
                {
                    toBeInstalled.Add(toInstall);
                }
            }

            // SSR is checked last, so when every check passes it follows the .NET and runtime
            // entries in the list.
            toInstall = new SSRInstaller(sd, control);
            if (toInstall.ProductNeedsToInstall())
            {
                toBeInstalled.Add(toInstall);
            }

            return toBeInstalled;
        }

        protected override List<ProductInstaller> GetUninstallProductList(SharedData sd, InstallStatusControl control)
        {
            List<ProductInstaller> toBeInstalled = new List<ProductInstaller>();

            // Only SSR is considered for removal; the .NET and runtime installers are never queued
            // on uninstall, and the list is empty if SSR reports nothing to remove.
            ProductInstaller toInstall = new SSRInstaller(sd, control);
            if (toInstall.ProductNeedsToUninstall())
            {
                toBeInstalled.Add(toInstall);
            }

            return toBeInstalled;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }    // class SSRMultiProductInstaller
}
