// Stand-in for the install-media checksum component that setup.exe runs before the wizard.
// The manifest is a text file of "<SHA-256 hex> <path relative to the media root>" lines.
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;

namespace CheckSum
{
    public class CheckSumEvents
    {
        public bool m_bVerifed;
        public string m_sFileInUse = "";
        private readonly string m_manifest;
        private readonly string m_mediaRoot;

        public CheckSumEvents(string startupPath, string relManifest, string relMediaRoot)
        {
            m_manifest = Path.Combine(startupPath, relManifest);
            m_mediaRoot = Path.Combine(startupPath, relMediaRoot);
        }

        /// <summary>
        /// Checks every file of the manifest. Progress: 40 information, 30 a file that matched,
        /// 10 a mismatch or a missing file.
        /// </summary>
        public void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            bool ok = true;
            worker.ReportProgress(40, "Validating the install media with " + m_manifest);
            using (SHA256 sha = SHA256.Create())
            {
                foreach (string line in File.ReadAllLines(m_manifest))
                {
                    int space = line.IndexOf(' ');
                    if (space < 0)
                        continue;
                    string relPath = line.Substring(space + 1).Trim().TrimStart('*');
                    string file = Path.Combine(m_mediaRoot, relPath.Replace('\\', Path.DirectorySeparatorChar));
                    try
                    {
                        string hash;
                        using (FileStream fs = File.OpenRead(file))
                            hash = BitConverter.ToString(sha.ComputeHash(fs)).Replace("-", "");
                        bool match = String.Equals(hash, line.Substring(0, space), StringComparison.OrdinalIgnoreCase);
                        worker.ReportProgress(match ? 30 : 10, (match ? "Validated " : "Checksum mismatch: ") + relPath);
                        ok &= match;
                    }
                    catch (FileNotFoundException)
                    {
                        worker.ReportProgress(10, "Missing file: " + relPath);
                        ok = false;
                    }
                    catch (IOException)
                    {
                        worker.ReportProgress(10, "File in use: " + relPath);
                        m_sFileInUse = relPath;
                        ok = false;
                    }
                }
            }
            m_bVerifed = ok;
        }

        public void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        public void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                m_bVerifed = false;
        }

        /// <summary>Counts failed validations of a product in &lt;common app data&gt;/saveDir/product.csm.</summary>
        public static void InitAndIncrementCSMResults(string product, string saveDir)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), saveDir);
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, product + ".csm");
            int count = 0;
            if (File.Exists(file))
                int.TryParse(File.ReadAllText(file).Trim(), out count);
            File.WriteAllText(file, (count + 1).ToString());
        }
    }
}
