using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Base of the monitor's dialogs; DialogBase hands the dialog's outcome to CloseAction.
    /// </summary>
    public class WindowBase : Window
    {
        public Action<bool> CloseAction { get; set; }
    }

    /// <summary>
    /// The sort arrow drawn on a list column header.
    /// </summary>
    public class SortAdorner : Adorner
    {
        private static readonly Geometry Ascending = Geometry.Parse("M 0 4 L 3.5 0 L 7 4 Z");
        private static readonly Geometry Descending = Geometry.Parse("M 0 0 L 3.5 4 L 7 0 Z");

        public SortAdorner(UIElement element, ListSortDirection direction) : base(element)
        {
            Direction = direction;
        }

        public ListSortDirection Direction { get; private set; }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (AdornedElement.RenderSize.Width < 20)
            {
                return;
            }
            drawingContext.PushTransform(new TranslateTransform(AdornedElement.RenderSize.Width - 15, (AdornedElement.RenderSize.Height - 5) / 2));
            drawingContext.DrawGeometry(Brushes.Black, null, Direction == ListSortDirection.Ascending ? Ascending : Descending);
            drawingContext.Pop();
        }
    }

    /// <summary>
    /// The computers picked from a dashboard chart.
    /// </summary>
    public class FilteredComputerView : UserControl
    {
        public FilteredComputerView(ComputerViewModelCollection computers)
        {
            GridView columns = new GridView();
            columns.Columns.Add(new GridViewColumn { Header = "Name", DisplayMemberBinding = new Binding("Name") });
            columns.Columns.Add(new GridViewColumn { Header = "Status", DisplayMemberBinding = new Binding("OverallComputerStatus") });
            columns.Columns.Add(new GridViewColumn { Header = "Version", DisplayMemberBinding = new Binding("AgentVersion") });
            Content = new ListView { ItemsSource = computers, View = columns };
        }
    }
}
