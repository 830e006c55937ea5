using System.Collections.Generic;
using System.Windows.Controls;
using Gardetec.Diag.Framework;

namespace Gardetec.Diag.Products
{
    /// <summary>
    /// The Domino desktop policies that ScDominoDesktopPolicy collected into the server database.
    /// </summary>
    public class DominoDesktopPolicyView : UserControl
    {
        public DominoDesktopPolicyView(Db db)
        {
            Content = new DataGrid { ItemsSource = Sql.ExecuteRows(db, "SELECT Section, KeyName, Value, Status FROM SdKeyValueTbl WHERE Section LIKE 'DominoDesk%' OR Section LIKE 'DomDesk%' OR Section LIKE 'EVGeneral%' ORDER BY RowId")?.DefaultView };
        }
    }

    /// <summary>
    /// The Domino mailbox policies that ScDominoMbxPolicy collected into the server database.
    /// </summary>
    public class DominoMbxPolicyView : UserControl
    {
        public DominoMbxPolicyView(Db db)
        {
            Content = new DataGrid { ItemsSource = Sql.ExecuteRows(db, "SELECT Section, KeyName, Value, Status FROM SdKeyValueTbl WHERE Section LIKE 'DomMbx%' ORDER BY RowId")?.DefaultView };
        }
    }

    /// <summary>
    /// The status of each EV task, stored by the host as a variable object (SdVarClass).
    /// </summary>
    public class EVTaskStatusVar
    {
        public List<EVTaskStatus> EVTaskStatusList { get; set; } = new List<EVTaskStatus>();
    }

    public class EVTaskStatus
    {
        public string TaskEntryId { get; set; }
        public string ComputerEntryId { get; set; }
        public string TaskStatus { get; set; }
    }
}
