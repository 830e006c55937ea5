// Stand-in for the vendor's update site and its feed-signing certificate (none can be had here).
// It makes a throw-away test root and a "Gardetec Technologies LLC" certificate issued by it, puts
// the root in the machine's trusted roots (as an administrator would install the vendor's root),
// signs the feed with XML-DSig and serves a folder over HTTP on 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using X509CertificateBuilder = Mono.Security.X509.X509CertificateBuilder;
using Mono.Security.X509.Extensions;

namespace VxUpdateFeed
{
    /// <summary>
    /// The constructor makes a self-signed CA root and a signer certificate chained to it, adds the
    /// root to both the machine and user Root stores, takes a free loopback port from a briefly
    /// started TcpListener on port 0, and serves from a background thread. PublishFeed needs that
    /// Url, since it puts it in place of "{site}" before signing with the signer's certificate in
    /// KeyInfo. Serve keeps only the request's last path segment, so files outside the folder are
    /// not reached; unknown names give 404. Dispose stops the listener, which ends Serve, and
    /// removes the root from both stores.
    /// </summary>
    public sealed class FeedSite : IDisposable
    {
        public const string SignerName = "Gardetec Technologies LLC";
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly RSA signerKey = new RSACryptoServiceProvider(2048);
        private readonly X509Certificate2 root, signer;

        /// <summary>Base address, e.g. http://127.0.0.1:40123/</summary>
        public string Url { get; }

        public FeedSite(string folder)
        {
            this.folder = folder;
            RSA rootKey = new RSACryptoServiceProvider(2048);
            root = Issue("CN=VxUpdate Test Root", "CN=VxUpdate Test Root", rootKey, rootKey, true);
            signer = Issue("CN=" + SignerName, root.Subject, signerKey, rootKey, false);
            Trust(true);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static X509Certificate2 Issue(string subject, string issuer, RSA key, RSA issuerKey, bool ca)
        {
            X509CertificateBuilder builder = new X509CertificateBuilder(3);
            builder.SerialNumber = Guid.NewGuid().ToByteArray();
            builder.SubjectName = subject;
            builder.IssuerName = issuer;
            builder.NotBefore = DateTime.UtcNow.AddDays(-1);
            builder.NotAfter = DateTime.UtcNow.AddYears(1);
            builder.SubjectPublicKey = key;
            builder.Hash = "SHA256";
            if (ca)
                builder.Extensions.Add(new BasicConstraintsExtension { CertificateAuthority = true });
            return new X509Certificate2(builder.Sign(issuerKey));
        }

        /// <summary>Adds (or removes) the test root in the machine and user trusted roots.</summary>
        private void Trust(bool add)
        {
            foreach (StoreLocation location in new[] { StoreLocation.LocalMachine, StoreLocation.CurrentUser })
            {
                X509Store store = new X509Store(StoreName.Root, location);
                store.Open(OpenFlags.ReadWrite);
                if (add) store.Add(root); else store.Remove(root);
                store.Close();
            }
        }

        /// <summary>Signs a feed (enveloped XML-DSig with the signer's certificate) into the served folder.</summary>
        public void PublishFeed(string feedXml, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(feedXml.Replace("{site}", Url));
            SignedXml signedXml = new SignedXml(doc) { SigningKey = signerKey };
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(signer));
            signedXml.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
            doc.Save(Path.Combine(folder, name));
        }

        /// <summary>
        /// Writes the installed product's VxUpdate settings (as its installer does): data folder,
        /// feed address on this site and the installed baseline, and the product's language.
        /// </summary>
        public static string RegisterProduct(string dataDir, string feedUrl, string originalProductGuid)
        {
            using (RegistryKey product = Registry.LocalMachine.CreateSubKey(@"Software\Gardetec\Gardetec System Recovery\24.0"))
            {
                product.SetValue("LANGUAGE", "EN");
            }
            string baseKey = @"Software\Gardetec\Gardetec System Recovery\Vxupdate_" + (Environment.Is64BitOperatingSystem ? "x64" : "x32");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(baseKey + @"\Settings"))
            {
                key.SetValue("VxUpdate Base Path", dataDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
                key.SetValue("Available Updates File", Path.Combine(dataDir, "VxAvailableUpdates.xml"));
                key.SetValue("Downloads Path", Path.Combine(dataDir, "Downloads"));
                key.SetValue("Feed File URL", feedUrl);
                key.SetValue("Original Product Guid", originalProductGuid);
                key.SetValue("Patch Optimization", 0);
            }
            return baseKey;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string path = Path.Combine(folder, Path.GetFileName(context.Request.Url.AbsolutePath));
                if (File.Exists(path))
                {
                    byte[] body = File.ReadAllBytes(path);
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
            Trust(false);
        }
    }
}
