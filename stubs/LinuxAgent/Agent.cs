// Stand-in for the Linux backup agent, which cannot be had here: it serves the files of one folder
// (version.json, backupStatus.json) over HTTPS on 127.0.0.1, asking for Basic credentials when a
// user is set. Its self-signed certificate (agent.pfx, agent.pem) is made with openssl when absent;
// a client trusts it by adding agent.pem to its trusted roots.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace LinuxAgent
{
    public class Agent
    {
        readonly string folder, credentials;
        readonly X509Certificate2 certificate;
        readonly TcpListener listener;

        public Agent(int port, string folder, string user, string password)
        {
            this.folder = folder;
            credentials = user == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
            Directory.CreateDirectory(folder);
            WriteDefault("version.json", "Gardetec System Recovery Linux Agent, build 22.0.0\nVersion 22.0.0.1\nLicense       : Expired\n");
            WriteDefault("backupStatus.json", "Status         : Active\nLast Result    : SUCCESS\n");
            string pfx = Path.Combine(folder, "agent.pfx"), pem = Path.Combine(folder, "agent.pem");
            if (!File.Exists(pfx))
            {
                string key = Path.Combine(folder, "agent.key");
                OpenSsl("req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=localhost -addext subjectAltName=DNS:localhost,IP:127.0.0.1 -keyout \"" + key + "\" -out \"" + pem + "\"");
                // Mono reads only the older PKCS#12 ciphers.
                OpenSsl("pkcs12 -export -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -inkey \"" + key + "\" -in \"" + pem + "\" -out \"" + pfx + "\"");
            }
            certificate = new X509Certificate2(pfx, "");
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        void WriteDefault(string name, string text)
        {
            if (!File.Exists(Path.Combine(folder, name))) File.WriteAllText(Path.Combine(folder, name), text);
        }

        static void OpenSsl(string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("openssl " + arguments + " failed");
            }
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { TcpClient client = listener.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Serve(client)); } }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        void Serve(TcpClient client)
        {
            using (client)
            using (SslStream ssl = new SslStream(client.GetStream()))
            {
                try
                {
                    ssl.AuthenticateAsServer(certificate);
                    StreamReader reader = new StreamReader(ssl, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    string line, authorization = null;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        if (line.StartsWith("Authorization: Basic ", StringComparison.OrdinalIgnoreCase)) authorization = line.Substring(21).Trim();
                    string file = request.Length > 1 ? Path.Combine(folder, Path.GetFileName(request[1])) : null;
                    if (credentials != null && authorization != credentials)
                        Answer(ssl, "401 Unauthorized", "WWW-Authenticate: Basic realm=\"agent\"\r\n", "");
                    else if (request[0] == "GET" && file != null && file.EndsWith(".json") && File.Exists(file))
                        Answer(ssl, "200 OK", "Content-Type: application/json\r\n", File.ReadAllText(file));
                    else
                        Answer(ssl, "404 Not Found", "", "");
                }
                catch (IOException) { }
            }
        }

        static void Answer(Stream stream, string status, string headers, string body)
        {
            byte[] content = Encoding.UTF8.GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\n" + headers + "Content-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }

        /// <summary>LinuxAgent.exe port folder [user password]</summary>
        static void Main(string[] args)
        {
            Agent agent = new Agent(int.Parse(args[0]), args[1], args.Length > 3 ? args[2] : null, args.Length > 3 ? args[3] : null);
            agent.Start();
            Console.WriteLine("Linux agent stand-in on https://127.0.0.1:" + agent.Port + "/ serving " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
