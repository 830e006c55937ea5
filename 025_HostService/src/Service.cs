/*
 * Supplies the pieces the Windows service is built from: a plain record of three job strings, a
 * self-host configuration that sets transport security on its binding, and the installer class
 * that the install tool finds through the RunInstaller attribute. The configuration is created
 * with the listening address, and its binding override chooses the security mode from that
 * address's scheme.
 */
using System;
using System.ServiceProcess;
using System.Web.Http;
using System.Web.Http.SelfHost;
using System.Web.Http.SelfHost.Channels;
using System.ServiceModel.Channels;
using System.ComponentModel;
using System.Configuration.Install;
using System.Security.Principal;

namespace HostService
{
    public class JobsConfigured
    {
        public string JobID { get; set; }
        public string JobDisplayName { get; set; }
        public string JobType { get; set; }

        public JobsConfigured(string id, string name, string type)
        {
            JobID = id;
            JobDisplayName = name;
            JobType = type;
        }

    }

    class MyHttpsSelfHostConfiguration : HttpSelfHostConfiguration
    {
        public MyHttpsSelfHostConfiguration(string baseAddress) : base(baseAddress) { }
        public MyHttpsSelfHostConfiguration(Uri baseAddress) : base(baseAddress) { }

        protected override BindingParameterCollection OnConfigureBinding(HttpBinding httpBinding)
        {
            // An https address gets full transport security (TLS); any other scheme gets
            // TransportCredentialOnly, which still asks for credentials but sends them over plain
            // HTTP.
            httpBinding.Security.Mode = BaseAddress.Scheme == Uri.UriSchemeHttps
                ? HttpBindingSecurityMode.Transport
                : HttpBindingSecurityMode.TransportCredentialOnly;
            // Windows credentials let the client negotiate Kerberos or NTLM; anonymous requests
            // are refused.
            httpBinding.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Windows;

            return base.OnConfigureBinding(httpBinding);
        }
    }

    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            // InitializeComponent lives in the designer half of this partial class and registers a
            // LocalSystem process installer and an automatic-start service installer.
            InitializeComponent();
        }
    }
}
