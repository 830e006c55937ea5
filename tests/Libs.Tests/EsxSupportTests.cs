using System;
using System.IO;
using System.Linq;
using EsxSupport;
using Xunit;

public class EsxSupportTests
{
    /// <summary>
    /// The tree is ds1 with a/b and c, plus an empty ds2. The file in c must not appear as a child
    /// folder. ESX_HOST_DATASTORES points the library at this root.
    /// </summary>
    private static EsxSupport.EsxSupport Host(out string root)
    {
        root = Path.Combine(Path.GetTempPath(), "LibsEsx" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "ds1", "a", "b"));
        Directory.CreateDirectory(Path.Combine(root, "ds1", "c"));
        Directory.CreateDirectory(Path.Combine(root, "ds2"));
        File.WriteAllText(Path.Combine(root, "ds1", "c", "disk.vmdk"), "");
        Environment.SetEnvironmentVariable("ESX_HOST_DATASTORES", root);
        return new EsxSupport.EsxSupport("127.0.0.1", "root", "pw", "https://127.0.0.1/sdk");
    }

    [Fact]
    public void GetDataStoresListsEachDatastoreWithItsFolderTree()
    {
        EsxSupport.EsxSupport esx = Host(out string root);
        var stores = esx.GetDataStores();

        Assert.Equal(new[] { "ds1", "ds2" }, stores.Select(s => s.Name));
        // Folder paths take the form "[datastore] folder", and nested levels are joined with '/'.
        Assert.Equal(new[] { "[ds1] a", "[ds1] c" }, stores[0].ChildItems.Select(f => f.Path));
        Assert.Equal("[ds1] a/b", stores[0].ChildItems[0].ChildItems.Single().Path);
        Assert.Empty(stores[0].ChildItems[1].ChildItems);
    }

    [Fact]
    public void FolderCreateRenameAndDeleteChangeTheDatastore()
    {
        EsxSupport.EsxSupport esx = Host(out string root);
        var ds1 = esx.GetDataStores()[0];
        ds1.Create("new", esx);
        // Index 1 is c, renamed to d; index 0 is a, then deleted. That leaves d and new.
        ds1.ChildItems[1].Rename("d", esx);
        ds1.ChildItems[0].Delete(esx);

        // Sorted because GetDirectories gives no order.
        Assert.Equal(new[] { "d", "new" }, Directory.GetDirectories(Path.Combine(root, "ds1")).Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void FolderRenameOrDeleteThatFailsOnTheHostRaises()
    {
        EsxSupport.EsxSupport esx = Host(out string root);
        var ds1 = esx.GetDataStores()[0];
        // Renaming c to a fails because a already exists.
        Assert.ThrowsAny<Exception>(() => ds1.ChildItems[1].Rename("a", esx));
        // Deleting a on disk first makes the library's Delete of that entry fail on the host.
        Directory.Delete(Path.Combine(root, "ds1", "a"), true);
        Assert.ThrowsAny<Exception>(() => ds1.ChildItems[0].Delete(esx));
    }

    [Fact]
    public void ValidateAcceptsAKnownDatastoreAndHasExpiredRefusesTheHost()
    {
        EsxSupport.EsxSupport esx = Host(out string root);

        Assert.True(esx.Validate("/vmfs/volumes/ds1/a"));
        // An unknown datastore throws rather than returning false.
        Assert.ThrowsAny<Exception>(() => esx.Validate("/vmfs/volumes/nostore/a"));
        Assert.True(esx.HasExpired());
    }
}
