using System.Reflection;
using System.Windows.Forms;
using LandeRix;
using Xunit;

public partial class LandeRixTests
{
    [Fact]
    public void SelectingAnUpdateFetchesItsReleaseNotes()
    {
        site.PublishFeed(Feed, "feed.xml");
        using (SelectServicePack page = OpenSelectPage())
        {
            DataGridView grid = Control<DataGridView>(page, "dataGridView1");
            grid.CurrentCell = grid.Rows[1].Cells[0];
            // Selecting the row is enough, without a click. The private field is read by
            // reflection, so a rename fails only at run time.
            Assert.Equal(site.Url + "notes.htm", typeof(SelectServicePack).GetField("releaseNotePath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page));
        }
    }
}
