using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// The product title bar and its menu. ManageButton tells whether the manage view was chosen; it is
    /// shared by all instances.
    /// </summary>
    public class ProductTitleUC : UserControl
    {
        private static bool manageButton;

        /// <summary>
        /// The commands of the title bar's menu and of the toolbar, with their menu text and tooltip; the
        /// main window handles them.
        /// </summary>
        internal static readonly (ICommand Command, string Menu, string ToolTip)[] Commands =
        {
            (CommandLibrary.AddComputerCommand, "MENU_ADD_COMPUTER", "TOOLTIP_ADD_COMPUTER"),
            (CommandLibrary.AppSettingsCommand, "MENU_APP_SETTINGS", "TOOLTIP_SETTINGS"),
            (CommandLibrary.ManageTargetCommand, "MENU_CREATE_TARGET", "TOOLTIP_MANAGE_TARGET"),
            (CommandLibrary.ViewJobsCommand, null, "TOOLTIP_VIEW_JOBS"),
            (CommandLibrary.ToggleViewCommand, "MENU_TOGGLE_VIEW", "TOOLTIP_TOGGLE"),
            (ApplicationCommands.Help, "MENU_HELP", "TOOLTIP_HELP"),
            (CommandLibrary.AboutCommand, "MENU_ABOUT", "TOOLTIP_ABOUT"),
            (ApplicationCommands.Close, "MENU_EXIT", "TOOLTIP_EXIT"),
        };

        public ProductTitleUC()
        {
            Menu menu = new Menu { VerticalAlignment = VerticalAlignment.Center };
            foreach (var command in Commands)
            {
                if (command.Menu != null)
                {
                    menu.Items.Add(new MenuItem { Header = global::Resources.StringTable.GetString(command.Menu), ToolTip = global::Resources.StringTable.GetString(command.ToolTip), Command = command.Command });
                }
            }
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(new TextBlock { Text = global::Resources.StringTable.GetString("PRODUCT_NAME"), FontSize = 16, Margin = new Thickness(8, 4, 8, 4) });
            panel.Children.Add(menu);
            Content = panel;
        }

        public bool ManageButton
        {
            get { return manageButton; }
            set { manageButton = value; }
        }
    }

    /// <summary>
    /// The bottom toolbar: the title bar's commands, and the refresh of every computer's status through
    /// the main window's model with its progress.
    /// </summary>
    public class MainWindowToolbarUC : UserControl
    {
        public MainWindowToolbarUC()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var command in ProductTitleUC.Commands)
            {
                panel.Children.Add(new Button { Content = global::Resources.StringTable.GetString(command.Menu ?? command.ToolTip), ToolTip = global::Resources.StringTable.GetString(command.ToolTip), Command = command.Command, Margin = new Thickness(4) });
            }
            Button refresh = new Button { Content = global::Resources.StringTable.GetString("TOOLTIP_REFRESH"), ToolTip = global::Resources.StringTable.GetString("TOOLTIP_REFRESH"), Margin = new Thickness(4) };
            refresh.SetBinding(Button.CommandProperty, "RefreshCommand");
            TextBlock progress = new TextBlock { Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
            progress.SetBinding(TextBlock.TextProperty, "RefreshProgress");
            panel.Children.Add(refresh);
            panel.Children.Add(progress);
            Content = panel;
        }
    }
}
