using System;
using System.Windows.Forms;
using VPro.GaldaLia;
using VPro.GaldaLia.Resources;
using VProObj;
using Xunit;

public partial class ConsoleTests
{
    [Fact]
    public void EventLogListsTheEngineEventsUnderTheirHeadersWithTheMessageInItsDetails()
    {
        // The job gives the engine an event whose message names "Logged".
        protector.AddImageJob(new ImageJobClass { DisplayName = "Logged", Volumes = new object[0] });
        string type = null, date = null, description = null;
        texts.Clear();
        // The page loads its events a second after it shows; the dialog is read then, and closed.
        Run(() => Menu("MENU_TASKS_VIEW_EVENT_LOG").PerformClick(), f =>
        {
            if (!(f is DlgViewEvents))
                return false;
            AdvPageEvents page = Field<AdvPageEvents>(f, "m_PageEvents");
            ListView list = Field<ListView>(page, "m_listItems");
            // Returning true keeps the dialog open until a later tick finds the list filled.
            if (list.Items.Count == 0)
                return true;
            // Cells are found by their header's index, so the assertion does not depend on column
            // order.
            type = list.Items[0].SubItems[Field<ColumnHeader>(page, "m_colType").Index].Text;
            date = list.Items[0].SubItems[Field<ColumnHeader>(page, "m_colDate").Index].Text;
            description = Field<TextBox>(Field<UCtrlEvtPropPage>(page, "m_PropertyPage"), "m_tbDescription").Text;
            return false;
        }, 2500);
        Assert.Equal(StringTable.GetString("TITLE_INFORMATION"), type);
        DateTime when;
        Assert.True(DateTime.TryParse(date, out when), date);
        Assert.Contains("Logged", description);
        // No window may show a null-reference message.
        Assert.DoesNotContain(texts, t => t.Contains("Object reference"));
    }
}
