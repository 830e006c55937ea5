/*
 * These xUnit tests drive the Windows Forms dialogs, wizards and controls of the UI assemblies.
 * Modal dialogs are answered by a Forms timer, which polls the open forms while the dialog's
 * message loop runs and clicks a button once the form is visible. Other forms are shown
 * non-modally, so the button clicks, reflected event handlers and window messages the tests send
 * run synchronously before each assertion. Protected handlers and WndProc are reached through
 * reflection. Tests in the assembly run one at a time because the modal helper searches the
 * process-wide Application.OpenForms list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using UI.Wizards;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UI.Tests
{
    public class FormsTests
    {
        /// <summary>Runs action on the first open form of type T once the modal loop is running.</summary>
        private static Timer WhenShown<T>(Action<T> action) where T : Form
        {
            // A Forms timer raises Tick on the UI thread's message loop, so the handler runs
            // inside the modal loop that the dialog's Show call starts. The caller's using block
            // disposes the timer after that call returns.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The poll picks the first open form of type T, which is only unambiguous because
                // tests are not run in parallel.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                // A form that is still hidden is retried on the next tick, 50 ms later.
                if (form == null || !form.Visible)
                    return;
                // The timer stops before the action, so a click that closes the dialog cannot be
                // followed by a second run of the action.
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Finds a non-public instance method by name, with a parameter type taken from the
            // runtime type of e, and invokes it. The search includes protected On* handlers
            // inherited from base classes, and the chained calls throw if no match exists.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        [Fact]
        public void QuestionGetsOneButtonPerChoiceAndAnswersThePressedOne()
        {
            string[] texts = null;
            using (WhenShown<QuestionDialog>(dialog =>
            {
                // Find with searchAllChildren false looks only at the dialog's direct children,
                // and [0] throws if no bar of that name exists. The texts are read before the
                // click closes the dialog.
                texts = dialog.Controls.Find("BaseButtonBar", false)[0].Controls.Cast<Control>().Select(c => c.Text).ToArray();
                ((Button)dialog.AcceptButton).PerformClick();
            }))
            {
                // With Button2 as the default, the expected result of No means the accept button
                // has to be the second choice.
                DialogResult result = AlertDialog.ShowQuestion("Title", "Delete it?", "Question", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
                Assert.Equal(DialogResult.No, result);
            }
            // Sorting descending removes any dependence on button order, because "Yes" sorts after
            // "No" and so comes first.
            Assert.Equal(new[] { "Yes", "No" }, texts.OrderByDescending(t => t).ToArray());
        }

        [Fact]
        public void ErrorDialogShowsLocalizedButtonsAndCloses()
        {
            string okText = null;
            using (WhenShown<AlertDialog>(dialog =>
            {
                okText = ((Button)dialog.AcceptButton).Text;
                ((Button)dialog.AcceptButton).PerformClick();
            }))
            {
                // The cast fixes the type of the null owner argument for overload resolution.
                AlertDialog.ShowError("Title", "It failed", new InvalidOperationException("boom"), (IWin32Window)null);
            }
            // The text is captured inside the timer action, while the dialog is open, and compared
            // only after the modal call has returned.
            Assert.Equal("OK", okText);
        }

        private class Page : ClassicWizardPage
        {
            /// <summary>
            /// Next() returns this flag, so a test can make the page refuse to advance and later
            /// allow it.
            /// </summary>
            public bool Valid = true;
            public Page(string name) { Name = name; }
            public override bool Next() { return Valid; }
        }

        private class Wizard : ClassicWizard
        {
            /// <summary>
            /// The pages are handed to the wizard in the order it shows them.
            /// </summary>
            public Wizard(params Page[] pages) { WizardPages = pages; SaveSettings = false; }
        }

        [Fact]
        public void WizardMovesForwardAndStaysOnAPageThatRefusesNext()
        {
            Page first = new Page("first"), second = new Page("second") { Valid = false }, third = new Page("third");
            using (Wizard wizard = new Wizard(first, second, third))
            {
                // Show is non-modal, so each PerformClick below finishes the page change before
                // the next assertion.
                wizard.Show();
                Button next = (Button)wizard.Controls.Find("btnNext", true)[0];
                Assert.Equal("Next >", next.Text);
                Assert.True(first.Visible);

                next.PerformClick();
                Assert.False(first.Visible);
                Assert.True(second.Visible);

                // The second page refuses Next, so the click leaves it visible and the third page
                // hidden.
                next.PerformClick();
                Assert.True(second.Visible);
                Assert.False(third.Visible);

                second.Valid = true;
                next.PerformClick();
                Assert.True(third.Visible);
                wizard.Close();
            }
        }

        [Fact]
        public void WizardStaysOnTheLastShownPageWhenTheLastPageIsSkipped()
        {
            Page first = new Page("first"), second = new Page("second"), third = new Page("third");
            using (Wizard wizard = new Wizard(first, second, third))
            {
                wizard.Show();
                // The skip is requested after Show, while the first page is current.
                wizard.SkipPage("third");
                Button next = (Button)wizard.Controls.Find("btnNext", true)[0];
                next.PerformClick();
                Assert.True(second.Visible);

                // With the last page skipped there is no page after the second one, so the click
                // leaves the second page shown.
                next.PerformClick();
                Assert.True(second.Visible);
                Assert.False(third.Visible);
                wizard.Close();
            }
        }

        [Fact]
        public void RandomAccessDialogSwitchesPagesAndRejectsUnknownOnes()
        {
            RandomAccessDialogPage general = new RandomAccessDialogPage { Name = "general" };
            RandomAccessDialogPage advanced = new RandomAccessDialogPage { Name = "advanced" };
            using (RandomAccessDialog dialog = new RandomAccessDialog())
            {
                dialog.SaveSettings = false;
                dialog.AddPage(general);
                dialog.AddPage(advanced);
                dialog.Show();
                Assert.True(general.Visible);

                dialog.ShowPage("advanced");
                Assert.True(advanced.Visible);
                Assert.False(general.Visible);

                // Both the exception type and its exact message are checked.
                ArgumentException error = Assert.Throws<ArgumentException>(() => dialog.ShowPage("missing"));
                Assert.Equal("The page was not found", error.Message);
                dialog.Close();
            }
        }

        [Fact]
        public void RandomAccessDialogShowsTheListedPageAfterAPageWithoutGroup()
        {
            // The page with no group is added first, and the test expects the grouped page to be
            // the one shown.
            RandomAccessDialogPage hidden = new RandomAccessDialogPage { Name = "hidden", PageGroup = null };
            RandomAccessDialogPage general = new RandomAccessDialogPage { Name = "general" };
            using (RandomAccessDialog dialog = new RandomAccessDialog())
            {
                dialog.SaveSettings = false;
                dialog.AddPage(hidden);
                dialog.AddPage(general);
                dialog.Show();
                Assert.True(general.Visible);
                dialog.Close();
            }
        }

        [Fact]
        public void ItemDetailsDialogHidesItsTabBarWhenAskedAtRunTime()
        {
            using (ItemDetailsDialog dialog = new ItemDetailsDialog { TabBarVisible = false })
            {
                dialog.SaveSettings = false;
                dialog.Show();
                // The tab bar is found by name anywhere in the dialog's control tree, after Show
                // has applied the flag set in the initializer.
                Assert.False(dialog.Controls.Find("panelTabBar", true)[0].Visible);
                dialog.Close();
            }
        }

        [Fact]
        public void SidebarItemClickRaisesItsCommand()
        {
            int clicks = 0;
            using (Form host = new Form())
            {
                PelvetroSidebar sidebar = new PelvetroSidebar { SaveSettings = false, Width = 200 };
                host.Controls.Add(sidebar);
                PelvetroSidebarGroup group = sidebar.AddGroup("tasks", "Tasks");
                PelvetroSidebarItem item = group.AddItem("Back up now", delegate { clicks++; });
                host.Show();

                PelvetroSidebarTreeControl tree = (PelvetroSidebarTreeControl)item.TreeControl;
                tree.GetNodeAt(Point.Empty);
                // Aims 5 pixels inside the item's left edge at its vertical middle, then converts
                // the point to client coordinates. For bounds at X 0, Y 40, height 20, the node
                // point is (5, 50).
                Point center = tree.NodePointToClient(new Point(item.Bounds.X + 5, item.Bounds.Y + item.Bounds.Height / 2));
                // Calls the protected OnMouseClick directly with a single left click, instead of
                // sending real input.
                Raise(tree, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));

                Assert.Equal(1, clicks);
                // Besides running the command once, the click has to make the item the tree's
                // active node.
                Assert.True(tree.IsActiveNode(item));
                host.Close();
            }
        }

        [Fact]
        public void BreadCrumbClickOnTheLinkTextIsReportedOnce()
        {
            int clicks = 0;
            using (Form host = new Form())
            {
                BreadCrumbsBar bar = new BreadCrumbsBar { Width = 400 };
                host.Controls.Add(bar);
                LinkLabel home = new LinkLabel { Text = "Home" };
                bar.Items.Add(home);
                bar.BreadCrumbClicked += delegate { clicks++; };
                host.Show();

                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                // Packs the lParam of a mouse message with y in the high word and x in the low
                // word. For a label 23 pixels high this gives y 11 and x 5, or (11 << 16) | 5 =
                // 720901, a point on the link text.
                IntPtr onText = (IntPtr)((home.Height / 2 << 16) | 5);
                // 0x201 is WM_LBUTTONDOWN, with wParam 1 (MK_LBUTTON) marking the left button as
                // down. It is passed to the label's own WndProc.
                wndProc.Invoke(home, new object[] { Message.Create(home.Handle, 0x201, (IntPtr)1, onText) });
                // 0x202 is WM_LBUTTONUP at the same point, which completes the click. The test
                // expects the bar to report one click for the down and up pair.
                wndProc.Invoke(home, new object[] { Message.Create(home.Handle, 0x202, IntPtr.Zero, onText) });

                Assert.Equal(1, clicks);
                host.Close();
            }
        }

        [Fact]
        public void ProgressCellRunsTheWorkHandlerItStartsWith()
        {
            DataGridViewProgressCell cell = new DataGridViewProgressCell();
            object argument = null;
            using (System.Threading.ManualResetEvent ran = new System.Threading.ManualResetEvent(false))
            {
                // The handler records e.Argument before it sets the event, so the value read after
                // WaitOne is the one the handler stored.
                cell.ResetAsynchronusProgress(true, (sender, e) => { argument = e.Argument; ran.Set(); });
                // The handler has 5000 ms to run, and if it doesn't the assertion fails instead of
                // hanging.
                Assert.True(ran.WaitOne(5000));
            }
            Assert.Same(cell, argument);
        }

        [Fact]
        public void LocalizationHelperKeepsANewTextIdAfterTheOldOneWasCleared()
        {
            using (LocalizationHelper helper = new LocalizationHelper())
            using (Button button = new Button())
            {
                helper.SetTextStringId(button, "IDS_OLD");
                helper.SetTextStringId(button, "");
                helper.SetTextStringId(button, "IDS_NEW");
                // The id read back has to be the last non-empty one set.
                Assert.Equal("IDS_NEW", helper.GetTextStringId(button));
            }
        }

        [Fact]
        public void LocalizationHelperGarblesTextsOnlyOnceAndOnlyInMartianMode()
        {
            using (LocalizationHelper helper = new LocalizationHelper())
            using (Button button = new Button { Text = "Save" })
            {
                helper.SetTextStringId(button, "IDS_SAVE");
                helper.CurrentMode = LocalizationHelper.Mode.Normal;
                Assert.Equal("Save", button.Text);

                // Setting Martian a second time must leave the text as it was after the first
                // change.
                helper.CurrentMode = LocalizationHelper.Mode.Martian;
                helper.CurrentMode = LocalizationHelper.Mode.Martian;
                // The expected text is the garbled form of "Save", produced only once.
                Assert.Equal("[S\u00e4v\u00e9]", button.Text);
            }
        }

        [Fact]
        public void ListViewSortsNumericColumnBothWays()
        {
            using (Form host = new Form())
            {
                SymListView list = new SymListView { View = View.Details };
                list.Columns.Add("Size");
                host.Controls.Add(list);
                foreach (string size in new[] { "10", "9", "100" })
                    list.Items.Add(size);
                // Sorting column 0 as int compares numerically. A string sort would order the
                // texts descending as "9", "100", "10".
                list.SetColumnSortType(0, typeof(int));
                host.Show();

                // The first header click is expected to sort descending, which gives 100, 10, 9.
                Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(SortOrder.Descending, list.ColumnSortOrder);
                Assert.Equal(new[] { "100", "10", "9" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

                // A second click on the same column reverses the order to ascending.
                Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "9", "10", "100" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                host.Close();
            }
        }

        [Fact]
        public void ListViewKeepsSortingItsSortColumnWhenAnotherColumnGetsASortType()
        {
            using (Form host = new Form())
            {
                SymListView list = new SymListView { View = View.Details };
                list.Columns.Add("Name");
                list.Columns.Add("Progress");
                host.Controls.Add(list);
                // Column 1 gets a sort type while the items are sorted by name, and the test
                // expects sorting to stay on that column.
                list.SetColumnSortType(1, typeof(ProgressBar));
                foreach (string name in new[] { "b", "c", "a" })
                    list.Items.Add(name);
                host.Show();

                list.Sort();
                Assert.Equal(new[] { "a", "b", "c" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                host.Close();
            }
        }

        [Fact]
        public void ListViewSortsANewSortColumnByItsOwnType()
        {
            using (Form host = new Form())
            {
                SymListView list = new SymListView { View = View.Details };
                list.Columns.Add("Progress");
                list.Columns.Add("Name");
                host.Controls.Add(list);
                list.SetColumnSortType(0, typeof(ProgressBar));
                // The sort column is moved to 1 after column 0 got the ProgressBar sort type, so
                // the names in sub-item 1 have to be compared as text.
                list.SortColumn = 1;
                foreach (string name in new[] { "b", "c", "a" })
                    list.Items.Add(new ListViewItem(new[] { "", name }));
                host.Show();

                list.Sort();
                Assert.Equal(new[] { "a", "b", "c" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
                host.Close();
            }
        }

        [Fact]
        public void SecureTextBoxReplacesAPresetValueAndIgnoresEnter()
        {
            using (SecureTextBox box = new SecureTextBox())
            {
                System.Security.SecureString preset = new System.Security.SecureString();
                foreach (char c in "old")
                    preset.AppendChar(c);
                // A preset value is given before any key is typed.
                box.SecureText = preset;
                // Typing "n" is expected to replace the preset "old" rather than append to it, and
                // the Enter character is expected to add nothing.
                foreach (char c in "n\r")
                    Raise(box, "OnKeyPress", new KeyPressEventArgs(c));

                IntPtr bstr = Marshal.SecureStringToBSTR(box.SecureText);
                try
                {
                    Assert.Equal("n", Marshal.PtrToStringBSTR(bstr));
                }
                finally
                {
                    // ZeroFreeBSTR clears the unmanaged copy before freeing it, and the finally
                    // block makes this happen even when the assertion fails.
                    Marshal.ZeroFreeBSTR(bstr);
                }
            }
        }

        [Fact]
        public void SecureTextBoxKeepsTypedCharactersOutOfText()
        {
            using (SecureTextBox box = new SecureTextBox())
            {
                foreach (char c in "pw1")
                    Raise(box, "OnKeyPress", new KeyPressEventArgs(c));
                // (char)Keys.Back is character 8, a backspace, which is expected to remove the "1"
                // and leave "pw".
                Raise(box, "OnKeyPress", new KeyPressEventArgs((char)Keys.Back));

                IntPtr bstr = Marshal.SecureStringToBSTR(box.SecureText);
                try
                {
                    Assert.Equal("pw", Marshal.PtrToStringBSTR(bstr));
                }
                finally
                {
                    Marshal.ZeroFreeBSTR(bstr);
                }
                // The visible Text holds one password character per secret character, so two
                // remain after the backspace.
                Assert.Equal(new string(box.PasswordChar, 2), box.Text);
            }
        }
    }
}
