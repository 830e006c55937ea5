/*
 * Checks the update library through its factory. The feed and script parsers are each handed an
 * empty object and read a file written to a fresh temp folder. LoadFile comes before ParseFile,
 * and both report a VxUpdateErrors value, which fills that object. The patch registry is exercised
 * under a randomly named key in the machine hive, which is removed afterwards. A telemetry counter
 * is read back through XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using VxUpdate;
using Xunit;

public class VxUpdateTests
{
    [Fact]
    public void ParsesUpdateFeedWithXmlDeclaration()
    {
        string path = Path.Combine(TempDir.Create(), "feed.xml");
        // The declaration and a comment sit before the rss root, so the parser has to reach past
        // them; fp holds a non-number, which the asserts below expect to come out as feature pack
        // 0.
        File.WriteAllText(path, "<?xml version=\"1.0\"?>\n<!-- feed -->\n<rss><xmlversion>2</xmlversion><items>" +
            "<item><title>Hot fix 1</title><pubdate>2020-01-02</pubdate>" +
            "<releasenotesfile lang=\"en\">notes.htm</releasenotesfile>" +
            "<enclosure sequence=\"7\" hf=\"1\" fp=\"x\" os=\"win\"/></item></items></rss>");
        UpdateFeedFile feed = new UpdateFeedFile();
        // The parser is bound to the feed object: results land in that object, not in a return
        // value.
        XMLParserInterface parser = VxUpdateFactory.Instance.CreateUpdateFeedParser(feed);

        Assert.Equal(VxUpdateErrors.Success, parser.LoadFile(path));
        Assert.Equal(VxUpdateErrors.Success, parser.ParseFile());
        Assert.Equal("2", feed.xmlVersion);
        UpdateInfo item = Assert.Single(feed.items);
        Assert.Equal("Hot fix 1", item.title);
        // sequence, hf and fp are attributes of the enclosure that end up as the item's number
        // fields.
        Assert.Equal(7, item.SequenceNumber);
        Assert.Equal(1, item.hotfixNumber);
        Assert.Equal(0, item.featurePackNumber);
        // ReleaseNotes is keyed by the lang attribute of releasenotesfile.
        Assert.Equal("notes.htm", item.ReleaseNotes["en"]);
    }

    [Fact]
    public void ParsesScriptFile()
    {
        string path = Path.Combine(TempDir.Create(), "script.xml");
        // featurepack is present but empty, and updatetype is the number 1.
        File.WriteAllText(path, "<?xml version=\"1.0\"?><script><executable>setup.exe</executable><parameters>/q</parameters>" +
            "<patchguid>{A}</patchguid><hotfix>3</hotfix><featurepack></featurepack><updatetype>1</updatetype><sequence>9</sequence></script>");
        ScriptFile script = new ScriptFile();
        XMLParserInterface parser = VxUpdateFactory.Instance.CreateScriptFileParser(script);

        Assert.Equal(VxUpdateErrors.Success, parser.LoadFile(path));
        Assert.Equal(VxUpdateErrors.Success, parser.ParseFile());
        Assert.Equal("setup.exe", script.Executable);
        Assert.Equal("/q", script.Parameters);
        Assert.Equal("{A}", script.PatchGuid);
        Assert.Equal(3, script.HotFix);
        // The empty featurepack element reads as 0.
        Assert.Equal(0, script.FeaturePack);
        // The updatetype value 1 maps to UpdateType.HotFix.
        Assert.Equal(UpdateType.HotFix, script.updateType);
        Assert.Equal(9, script.Sequence);
    }

    [Fact]
    public void RollbackKeepsTheHotFixesInstalledBeforeAnAlert()
    {
        // A random leaf keeps runs apart; the key lives under Registry.LocalMachine, as the
        // cleanup shows, so writing there needs the rights for that hive.
        string key = @"Software\VxUpdateTests\" + Path.GetRandomFileName();
        IVxUpdatePatchRegistry patches = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(key);
        try
        {
            // Installed in sequence order 1 to 4: a feature pack, hot fixes 1 and 2, then an
            // alert.
            patches.InstallPatchComplete("{FP}", 1, 0, UpdateType.FeaturePack, 1, "2020-01-01", 0);
            patches.InstallPatchComplete("{HF1}", 1, 1, UpdateType.HotFix, 2, "2020-02-01", 0);
            patches.InstallPatchComplete("{HF2}", 1, 2, UpdateType.HotFix, 3, "2020-03-01", 0);
            patches.InstallPatchComplete("{ALERT}", 1, 0, UpdateType.Alert, 4, "2020-04-01", 0);
            // Rolling back the last hot fix must leave the earlier one installed even though the
            // alert came after both.
            Assert.Equal(VxUpdateErrors.Success, patches.RollbackPatchComplete("{HF2}", 1, 2, 0));
            string fp = "", hotFixes = "";
            int sp = 0, sequence = 0;
            // The installed level comes back through the ref parameters; hotFixes is a string,
            // here expected to hold only the remaining hot fix's GUID.
            patches.GetInstalledPatchLevel(ref fp, ref sp, ref hotFixes, ref sequence);
            Assert.Equal("{HF1}", hotFixes);
        }
        finally
        {
            // Passing false keeps the delete from throwing when the key was never created, so a
            // failure before the first install is not hidden behind a cleanup error.
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
        }
    }

    [Fact]
    public void TelemetryCounterReadsBackFromXml()
    {
        VxUTelemetryCounter counter = (VxUTelemetryCounter)new XmlSerializer(typeof(VxUTelemetryCounter)).Deserialize(new StringReader(
            "<VxUTelemetryCounter SourceName=\"Setup\" CounterKeyString=\"VxCheck-True\"><CounterName>NumSucceeded</CounterName><Count>2</Count></VxUTelemetryCounter>"));
        // The key string is read back lower-cased: VxCheck-True becomes vxcheck-true, while Count
        // keeps the element's 2.
        Assert.Equal("vxcheck-true", counter.CounterKeyString);
        Assert.Equal(2, counter.Count);
    }

    [Fact]
    public void LoadFileFailsOnMissingFile()
    {
        XMLParserInterface parser = VxUpdateFactory.Instance.CreateScriptFileParser(new ScriptFile());
        // A file that does not exist gives Failure from LoadFile instead of an exception.
        Assert.Equal(VxUpdateErrors.Failure, parser.LoadFile(Path.Combine(TempDir.Create(), "none.xml")));
    }
}
