// Stand-in for the Gardetec.Diag host's WPF pieces: the common-data check box of the scan
// options pages and the flow-document report base with its table helpers.
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Gardetec.Diag.Ui.Net3
{
    public class CommonDataCheckBox : CheckBox
    {
        public CommonDataCheckBox() { Content = "Collect common data"; }
    }
}

namespace Gardetec.Diag.Framework
{
    /// <summary>A report page: CreateDoc fills FlowDocument from FlowDocDB.</summary>
    public class FlowDoc3
    {
        public Db FlowDocDB { get; set; }
        public Db Db { get { return FlowDocDB; } }
        public FlowDocument FlowDocument { get; } = new FlowDocument();

        public FlowDoc3()
        {
            FlowDocument.Resources["SdFontStyle"] = new Style(typeof(Block)) { Setters = { new Setter(TextElement.FontSizeProperty, 12.0) } };
            FlowDocument.Resources["SdBigBoldFontStyle"] = new Style(typeof(TableRow)) { Setters = { new Setter(TextElement.FontSizeProperty, 16.0), new Setter(TextElement.FontWeightProperty, FontWeights.Bold) } };
        }

        public virtual void CreateDoc() { }
    }

    public static class EVFlowDocUtils
    {
        public static Table CreateTable(int columns)
        {
            var table = new Table();
            for (int i = 0; i < columns; i++) table.Columns.Add(new TableColumn());
            table.RowGroups.Add(new TableRowGroup());
            return table;
        }

        public static TableRow EVHeaderRow(string text) { return Row(new TableCell(new Paragraph(new Bold(new Run(text))))); }
        public static TableRow EVSubHeaderRow(string text) { return Row(new TableCell(new Paragraph(new Run(text)))); }

        /// <summary>A row holding the query's result (run on the SDB) as a table, in the given font size.</summary>
        public static TableRow EVSqlTableRow(string sql, int fontSize)
        {
            DataTable dt;
            using (var db = App.Current.Sdb.OpenDb()) dt = Sql.ExecuteRows(db, sql) ?? new DataTable();
            var table = CreateTable(dt.Columns.Count);
            table.FontSize = fontSize;
            var header = new TableRow();
            foreach (DataColumn c in dt.Columns) header.Cells.Add(new TableCell(new Paragraph(new Bold(new Run(c.ColumnName)))));
            table.RowGroups[0].Rows.Add(header);
            foreach (DataRow r in dt.Rows)
            {
                var row = new TableRow();
                foreach (var v in r.ItemArray) row.Cells.Add(new TableCell(new Paragraph(new Run(v.ToString()))));
                table.RowGroups[0].Rows.Add(row);
            }
            return Row(new TableCell(table));
        }

        private static TableRow Row(TableCell cell)
        {
            var row = new TableRow();
            row.Cells.Add(cell);
            return row;
        }
    }
}
