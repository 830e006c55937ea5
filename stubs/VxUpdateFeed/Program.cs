// Stand-in for the vendor's update site: runs FeedSite over a folder until Ctrl+C or the time runs out.
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace VxUpdateFeed
{
    static class Program
    {
        /// <summary>
        /// VxUpdateFeed.exe SITE_FOLDER DATA_FOLDER [SECONDS]: signs SITE_FOLDER/feed.xml, serves the
        /// folder on 127.0.0.1 and points the installed product's settings at it, with the feed's
        /// first Baseline item as the installed build.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: VxUpdateFeed.exe SITE_FOLDER DATA_FOLDER [SECONDS]");
                return 2;
            }
            string site = Path.GetFullPath(args[0]), data = Path.GetFullPath(args[1]);
            string feed = File.ReadAllText(Path.Combine(site, "feed.xml"));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(feed);
            string baseline = ((XmlElement)doc.SelectSingleNode("//enclosure[@type='Baseline']")).GetAttribute("guid");
            string served = Path.Combine(data, "site");
            Directory.CreateDirectory(served);
            foreach (string file in Directory.GetFiles(site))
                File.Copy(file, Path.Combine(served, Path.GetFileName(file)), true);

            using (FeedSite feedSite = new FeedSite(served))
            {
                feedSite.PublishFeed(feed, "feed.xml");
                FeedSite.RegisterProduct(data, feedSite.Url + "feed.xml", baseline);
                Console.WriteLine("Serving " + feedSite.Url + "feed.xml");
                int seconds = args.Length > 2 ? int.Parse(args[2]) : 600;
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne(seconds * 1000);
            }
            return 0;
        }
    }
}
