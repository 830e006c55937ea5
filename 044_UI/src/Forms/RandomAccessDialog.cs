using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;

using UI.Controls;
using System.Collections.Generic;

namespace UI.Forms
{
    /// <summary>
    /// Summary description for RandomAccessDialog.
    /// </summary>
    public class RandomAccessDialog : PersistedSettingsForm
    {
        private const int TEXT_LENGTH_OF_INDENT = 20;

        #region Variables
        private string finishBtnText = Resources.StringTable.GetString("BTN_WIZARD_FINISH");
        private ArrayList aPages;
        
        private ImageList imageList = new System.Windows.Forms.ImageList();
        
        private RandomAccessOrWizardBasePage[] dlgPages;
        private int currentPageIndex;
        private int selectedItemIndex;
        
        private Hashtable pageGroups;
        private ArrayList pageGroupsAL;
        
        private int pageValidationAttempts;
        private bool currentPageValid;
        private KeyEventArgs listBoxKeyEventArgs;
        int yMousePoint;
        bool isRunningUnitTest; //flag for running unit tests


        // for drawing text boxes
        private string toolTipText = string.Empty;
        private int textHeight = -1;
        private float longestTextWidth = 0;
        private Brush selectedBrush;
        private Brush selectedTextBrush;
        private Brush textBrush;
        private Brush disabledTextBrush;
        private Brush selectedNotFocusedBrush;
        private Brush backgroundBrush;


        private bool applyClicked;
        private bool okClicked;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel panelPageList;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelPage;
        private System.Windows.Forms.ListBox listBoxPages;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.ToolTip toolTipPages;
        protected UI.Controls.PelvetroButton btnApply;
        protected UI.Controls.PelvetroButton btnCancel;
        protected UI.Controls.PelvetroButton btnFinish;

        #region Constants

        private const string IMG_DIRTY_FLAG = "IMG_DIRTY_FLAG";

        #endregion Constants
#endregion Variables

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RandomAccessDialog()
        {
            InitializeComponent();

            this.splitContainer.BackColor = UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshLineColor;

            InitializeDialogSettings();

            //  Set the buttons as not localizable
            ExcludeControlFromLocalization (this.btnFinish);
            ExcludeControlFromLocalization (this.btnCancel);
            ExcludeControlFromLocalization (btnApply);
        }


        /// <summary>
        /// Constructor that accepts a collection of wizard pages in a List object.
        /// </summary>
        /// <param name="pageList">A list of wizard page objects.</param>
        public RandomAccessDialog(List<RandomAccessOrWizardBasePage> pageList)
        {
            InitializeComponent();

            this.splitContainer.BackColor = UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshLineColor;

            InitializeDialogSettings();

            //  Set the buttons as not localizable
            ExcludeControlFromLocalization (this.btnFinish);
            ExcludeControlFromLocalization (this.btnCancel);
            ExcludeControlFromLocalization (btnApply);

            InitializeDialogPages (pageList);
        }

        public RandomAccessDialog(List<RandomAccessDialogPage> pageList)
        {
            InitializeComponent();

            this.splitContainer.BackColor = UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshLineColor;

            InitializeDialogSettings();

            //  Set the buttons as not localizable
            ExcludeControlFromLocalization(this.btnFinish);
            ExcludeControlFromLocalization(this.btnCancel);
            ExcludeControlFromLocalization(btnApply);

            // List<RandomAccessDialogPage> cannot be passed as List<RandomAccessOrWizardBasePage>,
            // so the pages are copied into a list of the base type.
            List <RandomAccessOrWizardBasePage> newList = new List<RandomAccessOrWizardBasePage>();

            foreach (RandomAccessOrWizardBasePage page in pageList)
                {
                    newList.Add(page);
                }

            InitializeDialogPages(newList);
        }

        #endregion Constructors
        

        #region Public Properties

        [Description("The text to show on the Finish button.")]
        [Category("Dialog")]
        public string FinishButtonText
        {
            get { return finishBtnText; }
            // The buttons are realigned after the text changes so all three keep a common size
            // that fits the new label.
            set
            {
                finishBtnText = value;
                this.btnFinish.Text = finishBtnText;

                ButtonAligner aligner = new ButtonAligner();
                aligner.AddControl(this.btnFinish);
                aligner.AddControl(this.btnCancel);
                aligner.AddControl(this.btnApply);
                aligner.Resize();

                // refresh it if on design view
                if (DesignMode) 
                { 
                    btnFinish.Refresh();
                }
            }            
        }

        
        /// <summary>
        /// Sets the wizard pages using a list of wizard pages.
        /// </summary>
        public List<RandomAccessOrWizardBasePage> PageList
        {
            set { InitializeDialogPages (value); }
        }

        public int PageListPanelMinWidth
        {
            get { return splitContainer.Panel1MinSize; }
            set { splitContainer.Panel1MinSize = value; }
        }

        public int ContentPanelMinWidth
        {
            get { return splitContainer.Panel2MinSize; }
            set { splitContainer.Panel2MinSize = value; }
        }

        public PelvetroButton FinishButton {
            get { return this.btnFinish; }
        }

        public bool ShowCancelButton {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        public bool ShowApplyButton {
            get { return btnApply.Visible; }
            set { btnApply.Visible = value; }
        }

        public ArrayList Pages
        {
            get { return aPages; }
        }

        public bool ApplyClicked
        {
            get { return applyClicked; }
        }

        public bool OKClicked
        {
            get { return okClicked; }
        }
        #endregion Public Properties


        #region User Event Handling

        /// <summary>
        /// Default RandomAccessDialog action for finishing.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            // Set before validating, so this stays true even when applying or Finish() fails and
            // the dialog stays open.
            okClicked = true;
            //Validate...
            if (DoApply() && Finish())
            {
                // Set the result to OK, then close.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Default wizard action for cancelling.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            // btnCancel has DialogResult.Cancel, which would close the form after the click.
            // Resetting it to None first lets the current page's Cancel() keep the dialog open.
            this.DialogResult = DialogResult.None;

            if ((dlgPages != null) && (dlgPages.Length > 0))
            {
                // Only the page on screen is asked to confirm cancelling; other dirty pages are
                // not consulted.
                if (dlgPages[currentPageIndex].Cancel())
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Dirty, enabled pages are validated and applied in dlgPages order, and the first failure
        /// stops the loop. Pages applied before the failure stay applied and clean. The failing
        /// page is brought to the front and the dialog-level Apply() is not called.
        /// </summary>
        protected virtual bool DoApply()
        {
            // Validate all the pages to make sure they're properly set and
            // Call each pages Apply() method so that each page can apply its changes.
            // Apply changes one at a time.

            if ((dlgPages != null) && (dlgPages.Length > 0))
            {
                foreach (RandomAccessOrWizardBasePage page in dlgPages)
                {
                    //  Only apply dirty and enabled pages
                    if (page.PageEnabled && page.Dirty)
                    {
                        if (!page.ValidatePage())
                        {
                            if (page.PageIndex != currentPageIndex)
                            {
                                HidePage(currentPageIndex);
                                currentPageIndex = page.PageIndex;
                                listBoxPages.SelectedIndex = page.ListViewIndex;
                                selectedItemIndex = page.ListViewIndex;
                                ShowPage(currentPageIndex);
                            }

                            return false;
                        }

                        if (!page.Apply())
                        {
                            if (page.PageIndex != currentPageIndex)
                            {
                                HidePage(currentPageIndex);
                                currentPageIndex = page.PageIndex;
                                listBoxPages.SelectedIndex = page.ListViewIndex;
                                selectedItemIndex = page.ListViewIndex;
                                ShowPage(currentPageIndex);
                            }

                            return false;
                        }

                        page.Dirty = false;

                        SetDirtyPageBitmap(page, page.Dirty);
                    }
                }


                // Apply() runs only after every dirty page was validated and applied. With no
                // pages at all, this is skipped and true is returned without calling Apply().
                if (Apply())
                {
                    //  After successful apply, disable the apply button.
                    this.btnApply.Enabled = false;
                }
                else
                    return false;
            }

            return true;
        }

        private void OnApply(object sender, EventArgs e)
        {
            // Set before applying; NotifyDataChanged clears it again on the next edit.
            applyClicked = true;
            if (DoApply())
            {
                if (DesignMode)
                {
                    btnApply.Refresh();
                }
            }
        }

        #endregion User Event Handling


        #region Paint Events and Handling

        private void OnButtonBarPaint(object sender, PaintEventArgs e)
        {
            if (!e.ClipRectangle.IsEmpty)
            {
                Graphics grfx = e.Graphics;

                // create all the brushes
                Brush backgroundBrush = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarBackgroundColor);
                Brush topBrush = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarSeparatorTopLineColor);
                Brush middleBrush = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarSeparatorMiddleLineColor);
                Brush bottomBrush = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarSeparatorBottomLineColor);


                // create all the pens
                Pen topPen = new Pen(topBrush, 1);
                Pen middlePen = new Pen(middleBrush, 1);
                Pen bottomPen = new Pen(bottomBrush, 1);

                // fill background
                grfx.FillRectangle(backgroundBrush, e.ClipRectangle);

                // Three one-pixel separator lines are drawn on rows 0, 1 and 2 across the full
                // form width.
                e.Graphics.DrawLine(topPen, 0, 0, Width, 0);
                e.Graphics.DrawLine(middlePen, 0, 1, Width, 1);
                e.Graphics.DrawLine(bottomPen, 0, 2, Width, 2);

                // dispose of all the pens
                topPen.Dispose();
                middlePen.Dispose();
                bottomPen.Dispose();

                // dispose of all the brushes
                backgroundBrush.Dispose();
                topBrush.Dispose();
                middleBrush.Dispose();
                bottomBrush.Dispose();

            }
        }


        private void OnPanelHeaderPaint(object sender, PaintEventArgs e)
        {
            //  Render the swoosh line
            SolidBrush swooshBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshLineColor);
            Graphics g = e.Graphics;
            Rectangle rcClip = new Rectangle(0, 0, this.panelHeader.Width, this.panelHeader.Height);

            using (Pen swooshPen = new Pen(swooshBrush, 2.0f))
            {
                g.DrawLine(swooshPen, 0, rcClip.Height, rcClip.Width, rcClip.Height);
            }

            //  Render the page title and description
            if (dlgPages.Length != 0 && currentPageIndex >= 0 && currentPageIndex < dlgPages.Length)
            {
                SolidBrush textBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.HeaderPanelTextColor);
                string title = dlgPages[currentPageIndex].HeaderTitle;

                string desc;
                if (dlgPages[currentPageIndex].HeaderDescription != null)
                    desc = dlgPages[currentPageIndex].HeaderDescription;
                else
                    desc = "";

                Font titleFont = Themes.Enterprise.RandomAccessDialog.HeaderPanelTitleFont;
                Font descFont = Themes.Enterprise.RandomAccessDialog.HeaderPanelDescFont;
                float textGap = Themes.Enterprise.RandomAccessDialog.HeaderTextGap;
                // With a 60-pixel header, integer division puts the title at y 7. The description
                // box starts at 60/11*5, about 27.3, and is 30 high.
                float titlePointY = panelHeader.Height / 8;

                RectangleF titleRect = new RectangleF(UI.Themes.Enterprise.RandomAccessDialog.HeaderTextGap, panelHeader.Height / 11f * 5, panelHeader.Width - (UI.Themes.Enterprise.AccessibleScale*100), panelHeader.Height / 2f);
                g.DrawString(title, titleFont, textBrush, textGap, titlePointY);
                g.DrawString(desc, descFont, textBrush,titleRect);
                
                textBrush.Dispose();
            }
            swooshBrush.Dispose();
        }

        private void OnPanelPageListPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush backBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.HeaderPanelBackColor);
            g.FillRectangle(backBrush, g.ClipBounds);
            backBrush.Dispose();

            // Draw right-side separator line
            Rectangle rcClip = new Rectangle(0, 0, panelPageList.Width, panelPageList.Height);
            Brush rightBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListPanelRightLineColor);

            using (Pen rightPen = new Pen(rightBrush, 4))
            {
                // The 4-pixel line is centred on the right edge, so only about half of it falls
                // inside the panel.
                g.DrawLine(rightPen, rcClip.Width, 0, rcClip.Width, rcClip.Height);
            }
            rightBrush.Dispose();
        }

        private void OnResize(object sender, EventArgs e)
        {
            this.panelHeader.Refresh();
            this.panelButtons.Refresh();
        }
        #endregion Paint Events and Handling

        #region ListBox Event Handling

        /// <summary>
        /// The target for the ListBoxPagesSelectedIndexChanged event.
        /// This method handles most of the checks for switching pages as well
        /// as disabling non-selectable elements
        /// </summary>
        private void ListBoxPagesSelectedIndexChangedHandler()
        {
            // disable header labels and non-selectable items
            if (this.isHeader(listBoxPages.SelectedIndex) ||
                this.isDisabled(listBoxPages.SelectedIndex) ||
                this.yMousePoint > this.listBoxPages.PreferredHeight)
            {
                listBoxPages.SelectedIndex = -1;
            }

            bool disablePage = false;
            bool putBackOldIndex = false;

            if (listBoxPages.SelectedIndex == -1)
                return;

            ListViewItem newItem = (ListViewItem)listBoxPages.SelectedItem;
            RandomAccessOrWizardBasePage oldPage;
            if (dlgPages != null)
            {
                oldPage = dlgPages[currentPageIndex];
            }
            else
            {
                oldPage = null;
            }

            RandomAccessOrWizardBasePage newPage =
                (RandomAccessOrWizardBasePage)newItem.Tag;

            if (newPage == oldPage)
                return;

            if (newPage != null)
            {
                // If page is enabled change to that page
                if (newPage.PageEnabled)
                {
                    if (oldPage != null)
                    {
                        // By default if the mouse was just released after clicking
                        // another list item validate and switch pages if possible
                        if (pageValidationAttempts > 0)
                        {
                            pageValidationAttempts = 0;
                            if (oldPage.ValidateOnPageExit)
                            {
                                currentPageValid = oldPage.ValidatePage();
                            }
                            else
                            {
                                currentPageValid = true;
                            }
                        }


                        // If the old page fails validation, the list is put back on the old page's
                        // item and the old page stays shown.
                        if (currentPageValid)
                        {
                            HidePage(currentPageIndex);
                            currentPageIndex = newPage.PageIndex;
                            selectedItemIndex = listBoxPages.SelectedIndex;
                            ShowPage(currentPageIndex);
                        }
                        else
                        {
                            putBackOldIndex = true;
                        }
                    }
                }
                else
                {
                    disablePage = true;
                }
            }
            else
            {
                disablePage = true;
            }


            // Controls the behavior of using the arrow keys to move through the list box
            if (disablePage)
            {
                if (this.listBoxKeyEventArgs != null)
                {
                    if (this.listBoxKeyEventArgs.KeyCode == Keys.Down)
                    {
                        int selIndex = listBoxPages.SelectedIndex;
                        if (listBoxPages.Items.Count > selIndex + 1)
                        {
                            listBoxPages.SelectedIndex = selIndex + 1;
                        }
                        else
                        {
                            putBackOldIndex = true;
                        }
                    }
                    else if (this.listBoxKeyEventArgs.KeyCode == Keys.Up)
                    {
                        int selIndex = listBoxPages.SelectedIndex;

                        if (selIndex > 0)
                        {
                            listBoxPages.SelectedIndex = selIndex - 1;
                        }
                        else
                        {
                            putBackOldIndex = true;
                        }
                    }
                }
                else
                {
                    putBackOldIndex = true;
                }

            }

            if (putBackOldIndex)
            {
                // selectedItemIndex always holds the list index of the shown page, so restoring it
                // lands on the current page and the re-entry returns early.
                listBoxPages.SelectedIndex = selectedItemIndex;
            }
        }

        
        private void OnListBoxPagesSelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListBoxPagesSelectedIndexChangedHandler();
        }

        private void OnListBoxPagesMouseDown(object sender, MouseEventArgs e)
        {
            // If the user clicked on a header label or disabled element select no item
            int item = listBoxPages.IndexFromPoint(new Point(e.X,e.Y));
            this.yMousePoint = e.Y;
            if(this.isHeader(item)||
               this.isDisabled(item) ||
               this.yMousePoint > this.listBoxPages.PreferredHeight)
            {
                listBoxPages.SelectedIndex = -1;
            }
            pageValidationAttempts = 1;
            currentPageValid = false;
        }

        private void OnListBoxPagesMouseUp(object sender, MouseEventArgs e)
        {
            // Do nothing
        }

        private void OnListBoxPagesKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                int currentIndex = listBoxPages.SelectedIndex;

                // Skip over headers and disabled pages when navigating through list box
                if (e.KeyCode == Keys.Down)
                {
                    for (int index = currentIndex + 1; index < listBoxPages.Items.Count; index++)
                    {
                        if (!this.isHeader(index) && !this.isDisabled(index))
                        {
                            listBoxPages.SelectedIndex = index;
                            break;
                        }
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    for (int index = currentIndex - 1; index >= 0; index--)
                    {
                        if (!this.isHeader(index) && !this.isDisabled(index))
                        {
                            listBoxPages.SelectedIndex = index;
                            break;
                        }
                    }
                }

                // Supress key stroke, already took care of it
                e.Handled = true;
            }

            // These flags arm one validation of the current page for the next selection change.
            // The key is stored so that change can tell which way to skip.
            pageValidationAttempts = 1;
            currentPageValid = false;
            listBoxKeyEventArgs = e;
        }
        #endregion ListBox Event Handling

        #region Initialization Management
        /// <summary>
        /// Sets up initial state of dialog based on preferences
        /// </summary>
        private void InitializeDialogSettings()
        {
            this.AcceptButton = btnFinish;

            if (Themes.Enterprise.TitleBarIcon != null) 
            {
                this.Icon = Themes.Enterprise.TitleBarIcon;
            }
            
            // An empty array, not null, so the header painter and the lookups work before pages
            // are loaded.
            this.dlgPages = new RandomAccessOrWizardBasePage[0];

            //  Set the sizes of the buttons
            this.btnFinish.Size = Themes.Enterprise.RandomAccessDialog.ButtonSize;
            this.btnCancel.Size = Themes.Enterprise.RandomAccessDialog.ButtonSize;
            this.btnApply.Size = Themes.Enterprise.RandomAccessDialog.ButtonSize;

            //  Set the font for the buttons and page list
            btnFinish.Font = Themes.Enterprise.RandomAccessDialog.ButtonFont;
            btnCancel.Font = Themes.Enterprise.RandomAccessDialog.ButtonFont;
            btnApply.Font = Themes.Enterprise.RandomAccessDialog.ButtonFont;
            listBoxPages.Font = Themes.Enterprise.RandomAccessDialog.PageListFont;

            btnFinish.Text = finishBtnText;

            //  Set the background and text colors
            this.panelHeader.BackColor = Themes.Enterprise.RandomAccessDialog.HeaderPanelBackColor;
            this.panelPage.BackColor = Themes.Enterprise.RandomAccessDialog.BackColor;
            this.panelPageList.BackColor = Themes.Enterprise.RandomAccessDialog.PageListPanelBackColor;

            this.listBoxPages.BackColor = Themes.Enterprise.RandomAccessDialog.PageListViewBackColor;

            this.selectedBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxHighlightColor);
            this.selectedTextBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxHighlightTextColor);
            this.textBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxTextColor);
            this.disabledTextBrush = new SolidBrush(SystemColors.GrayText);
            this.selectedNotFocusedBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxHighlightNotFocusedColor);
            this.backgroundBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxBackgroundColor);


            // Apply starts disabled and only becomes enabled through NotifyDataChanged.
            btnApply.Enabled = false;

            this.MinimumSize = Themes.Enterprise.RandomAccessDialog.MinimumSize;

            //  The tooltip class does not handle multi-column list boxes well.  We have to set it as showAlways = true and
            //  only display a non-empty string when we are over an element that has some text trucated.
            this.toolTipPages.ShowAlways = true;
            this.toolTipPages.ReshowDelay = 0;
        }

        /// <summary>
        /// Initializes the RandomAccessDialog pages members when a new page list
        /// is added.
        /// </summary>
        /// <param name="newPageList">Pages for the dialog.</param>
        private void InitializeDialogPages(List<RandomAccessOrWizardBasePage> newPageList)
        {
            // Add each page to the wizard using AddPage
            if (newPageList != null)
            {
                IEnumerator enumerator = newPageList.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    this.AddPage((RandomAccessOrWizardBasePage)enumerator.Current);
                }
            }
        }

        #endregion Initialization Management


        #region Dirty State Management

        /// <summary>
        /// Notifies the wizard it must prompt the user about saving the changes
        /// made to the current page, if any.  Use this for stateful programs
        /// (like the EMS) that must surround major changes with internal state transitions.
        /// For example, a new configuration can only be applied if an internal
        /// state transition occurs to prevent any other update to the configuration
        /// once the new configuration has been created.
        /// </summary>
        public void NotifyDataChanged(RandomAccessOrWizardBasePage page)
        {
            // Marks the page dirty once, but Apply is re-enabled on every change. This is because
            // a successful DoApply disables it even if later edits follow.
            if (!page.Dirty)
            {
                page.Dirty = true;
                SetDirtyPageBitmap (page, page.Dirty);
            }
    
            btnApply.Enabled = true;
            applyClicked = false;
        }

        /// <summary>
        /// The item's Checked flag is the dirty marker that DrawItem turns into a leading '*'. It
        /// is not a checkbox.
        /// </summary>
        private void SetDirtyPageBitmap(RandomAccessOrWizardBasePage page, bool isDirty)
        {
            // Mark the page as dirty
            if (page != null)
            {
                // Find the page's entry in the page list and set the image
                foreach( ListViewItem item in listBoxPages.Items)
                {
                    // Heading items have a null Tag and are skipped.
                    if (item.Tag!=null && (RandomAccessOrWizardBasePage)((ListViewItem)item).Tag == page)
                    {
                        item.Checked = isDirty;
                        listBoxPages.Refresh();
                        break;
                    }
                }
            }
        }
        #endregion Dirty State Management

        #region Virtual Methods


        /// <summary>
        /// Subclasses can optionally override this method.  It is called
        /// when the "Apply" button is pushed.  All wizard pages will have
        /// been validated before this method is invoked.
        /// </summary>
        /// <returns>
        /// TRUE if the changes were applied, FALSE otherwise.  If FALSE,
        /// applying changes stays enabled.
        /// </returns>
        public virtual bool Apply()
        {
            return true;
        }


        /// <summary>
        /// Subclasses can optionally override this method.  It is called
        /// when the "Finish" button is pushed.  All wizard pages will have
        /// been validated, and Apply() will have been invoked prior
        /// to this method.
        /// </summary>
        /// <returns>TRUE if it is ok to close the wizard, FALSE if the
        /// wizard should remain visible (for example, if persistance operations
        /// fail).</returns>
        public virtual bool Finish()
        {
            return true;
        }
        #endregion Virtual Methods

        #region Page Management

        /// <summary>
        /// Pages must be added before LoadPages runs. DlgParent lets the page report changes back
        /// through NotifyDataChanged.
        /// </summary>
        public void AddPage (RandomAccessOrWizardBasePage newPage)
        {
            if (this.aPages == null)
            {
                this.aPages = new ArrayList();
            }

            AddGroup (newPage.PageGroup);
            aPages.Add(newPage);
            newPage.DlgParent = this;
        }

        //Adds a group to the list of page groups
        private void AddGroup (string newGroup)
        {
            if (this.pageGroups == null)
            {
                this.pageGroupsAL = new ArrayList();
                this.pageGroups = new Hashtable();
            }

            if (newGroup != null && !pageGroups.Contains(newGroup))
            {
                this.pageGroupsAL.Add(newGroup);
                this.pageGroups.Add (newGroup, newGroup);
            }
        }

        /// <summary>
        /// Adds the group headings and the pages under them to the page list,
        /// then shows the first page.
        /// </summary>
        private void LoadPages()
        {
            // PageIndex is the page's slot in dlgPages, while listViewIndex counts the heading rows
            // as well as the pages and becomes ListViewIndex. With groups A (two pages) and B (one
            // page) the list is 0=A, 1=p0, 2=p1, 3=B, 4=p2, so p2 has PageIndex 2 and ListViewIndex 4.
            int listViewIndex = 0;
            
            if (aPages == null)
            {
                return;                
            }

            Graphics graphics = listBoxPages.CreateGraphics();

            try
            {
                // dlgPages is only filled here, so FindPage, ShowPage(string), EnablePage and
                // DisablePage see an empty array until the pages have been loaded. They throw or
                // return null for any name before that.
                dlgPages = (RandomAccessOrWizardBasePage[])aPages.ToArray(typeof(RandomAccessOrWizardBasePage));            

                // Pages are listed only under a group in pageGroupsAL. A page whose PageGroup is
                // null never gets a list item, a PageIndex or a slot in panelPage.
                foreach (string pageTitle in pageGroupsAL)
                {
                    // Add the heading
                    ListViewItem lvi = new ListViewItem((string)pageGroups[pageTitle] );
                    listBoxPages.Items.Add(lvi);
                    listViewIndex++;

                    foreach (RandomAccessOrWizardBasePage page in dlgPages)
                    {
                        // Add the pages under the headings
                        if (page.PageGroup == pageTitle)
                        {
                            // Every page is added hidden and docked to fill. Only ShowPage makes
                            // one visible, so at most one page shows at a time.
                            page.Visible = false;
                            page.Dock = DockStyle.Fill;
                            panelPage.Controls.Add(page);
                            page.PageIndex = Array.IndexOf(dlgPages, page);
                            page.ListViewIndex = listViewIndex;
                            ListViewItem item = new ListViewItem(page.PageTitle);
                            item.Tag = page;

                            Font font = Themes.Enterprise.RandomAccessDialog.PageListFont;

                            // Find the longest text width of any item, so that a tooltip can be shown
                            // when the list box is too narrow for the text.
                            SizeF sf = graphics.MeasureString(item.Text, font);
                            longestTextWidth = Math.Max(sf.Width, longestTextWidth);

                            if (!page.PageEnabled)
                            {
                                //  Change the color of the text
                                item.ForeColor = System.Drawing.SystemColors.GrayText;
                            }

                            listBoxPages.Items.Add(item);

                            listViewIndex++;
                        }
                    }

                    //  The font needs to be a little larger so add some pixels to it.
                    if ((int)(longestTextWidth) + TEXT_LENGTH_OF_INDENT >listBoxPages.HorizontalExtent) 
                    {
                        listBoxPages.HorizontalExtent = (int)(longestTextWidth) + TEXT_LENGTH_OF_INDENT;
                    }
                }

                // Select the first page
                if(listBoxPages.Items.Count > 0)
                {
                    // The first item index is a group title
                    currentPageIndex = ((RandomAccessOrWizardBasePage)((ListViewItem)listBoxPages.Items[1]).Tag).PageIndex;
                    listBoxPages.SelectedIndex = 1;
                    selectedItemIndex = 1;
                    ShowPage(currentPageIndex);
                }
            }
            finally
            {
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Disables a wizard page.
        /// </summary>
        /// <param name="pageName">Name of the page to disable.</param>
        public void DisablePage(string pageName)
        {
            bool found = false;
            
            // Throws ArgumentException when the name matches no loaded page. Only the first page
            // with a matching Name is changed.
            foreach (RandomAccessOrWizardBasePage page in dlgPages)
            {
                if (page.Name == pageName)
                {
                    page.PageEnabled = false;
                    found = true;
                    break;
                }
            }

            // If we did not find a page tell the user
            if(!found)
            {
                throw new ArgumentException(Resources.StringTable.GetString("ERR_PAGE_NOT_FOUND"));
            }

            this.UpdatePageList();
        }

        public void EnablePage(string pageName)
        {
            bool found = false;

            foreach (RandomAccessOrWizardBasePage page in dlgPages)
            {
                if (page.Name == pageName)
                {
                    page.PageEnabled = true;
                    found = true;
                    break;
                }
            }

            // If we did not find a page tell the user
            if(!found)
            {
                throw new ArgumentException(Resources.StringTable.GetString("ERR_PAGE_NOT_FOUND"));
            }

            this.UpdatePageList();
        }

        public void ShowPage(string pageName)
        {
            bool found = false;

            foreach (RandomAccessOrWizardBasePage page in dlgPages)
            {
                if (page.Name == pageName)
                {
                    // Asking for the current page or a disabled page does nothing, but the name
                    // still counts as found.
                    if (page.PageEnabled && currentPageIndex != page.PageIndex)
                    {
                        HidePage(currentPageIndex);
                        currentPageIndex = page.PageIndex;
                        listBoxPages.SelectedIndex = page.ListViewIndex;
                        selectedItemIndex = page.ListViewIndex;
                        ShowPage(currentPageIndex);
                    }

                    found = true;
                    break;
                }
            }

            // If we did not find a page tell the user
            if(!found)
            {
                throw new ArgumentException(Resources.StringTable.GetString("ERR_PAGE_NOT_FOUND"));
            }
        }

        /// <summary>
        /// Returns null when no page has that name, including before pages are loaded.
        /// </summary>
        public RandomAccessOrWizardBasePage FindPage(string pageName)
        {
            RandomAccessOrWizardBasePage foundPage = null;

            foreach (RandomAccessOrWizardBasePage page in dlgPages)
            {
                if (page.Name == pageName)
                {
                    foundPage = page;
                    break;
                }
            }

            return foundPage;
        }

        //  Change the color of the disabled listbox item to
        //  show the grayed out text
        private void UpdatePageList()
        {
            foreach (ListViewItem item in this.listBoxPages.Items)
            {
                // ForeColor doubles as the disabled marker that isDisabled reads, so it must be
                // kept in step with PageEnabled here.
                if (item.Tag != null)
                {
                    if ((item.Tag as RandomAccessOrWizardBasePage).PageEnabled)
                    {
                        item.ForeColor = System.Drawing.SystemColors.ControlText;
                    }
                    else
                    {
                        item.ForeColor = System.Drawing.SystemColors.GrayText;
                    }
                }
            }

            this.listBoxPages.Refresh();
        }


        /// <summary>
        /// Displays the page with index of nPageIndex and shows or hides
        /// the header accordingly.
        /// </summary>
        /// <param name="nPageIndex">Page index to switch to.</param>
        private void ShowPage(int nPageIndex)
        {
            // Indexes past the end throw. A negative index is not checked here and fails on the
            // array access instead.
            if (nPageIndex +1 > this.dlgPages.Length)
            {
                throw new ArgumentException(Resources.StringTable.GetString("ERR_PAGE_NOT_FOUND"));
            }

            RandomAccessOrWizardBasePage pageToShow = dlgPages[nPageIndex];

            bool showHeader = pageToShow.ShowHeader;

            this.panelHeader.Visible = showHeader;
            this.panelHeader.Refresh();

            // Enabled is set back to true because HidePage disables the page as well as hiding it.
            pageToShow.Visible = pageToShow.Enabled = true;

            if (!isRunningUnitTest)
            {
                // Activate is posted to run after the current message finishes, so it runs once
                // the page is visible. It is skipped under unit tests, where no message loop pumps
                // the posted call.
                this.BeginInvoke(new MethodInvoker(pageToShow.Activate));
            }
        }

        /// <summary>
        /// Hides the page with index of nPageIndex.
        /// </summary>
        private void HidePage(int nPageIndex)
        {
            if ((nPageIndex + 1) > this.dlgPages.Length)
            {
                throw new ArgumentException(Resources.StringTable.GetString("ERR_PAGE_NOT_FOUND"));
            }

            // A negative index (no current page) hides nothing.
            if (nPageIndex >= 0)
            {
                Control pageToHide = dlgPages[nPageIndex];
                pageToHide.Visible = pageToHide.Enabled = false;
            }
        }
        #endregion Page Management

        #region Exposed features

        /// <summary>Font for the dialog. Default is Microsoft Sans Serif 8.25pt.</summary>
        [Browsable(false)]
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        #endregion

        #region Localization

        /// <summary>
        /// Loading happens before localization so that LocalizeStaticText can reach every page
        /// through dlgPages. Pages added after this never appear in the list.
        /// </summary>
        protected override void PreLocalizeText()
        {
            this.LoadPages();
        }

        /// <summary>
        /// We override localizable text and localize all of our own stuff first, then call base class 
        /// to localize/enumerate any children.
        /// </summary>
        protected override void LocalizeStaticText()
        {
            base.LocalizeStaticText();

            // Pages are localized before the button texts, and the buttons are realigned
            // afterwards to fit the localized labels.
            foreach(RandomAccessOrWizardBasePage page in this.dlgPages)
            {
                page.LocalizeText();
            }

            this.btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            this.btnApply.Text = Resources.StringTable.GetString("BUTTON_APPLY");


            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(this.btnFinish);
            aligner.AddControl(this.btnCancel);
            aligner.AddControl(this.btnApply);
            aligner.Resize();
        }
        #endregion Localization

        #region Persisted Settings
        internal override void SaveFormSettings(UserSettings userSettings)
        {
            // Set new Size field in UserSettings (in storage)
            userSettings.RandomAccessDialogSize = this.Size;            
            userSettings.RandomAccessDialogLocation = this.Location;
        }

        protected override void PreRestoreFormSettings()
        {
            // Layout is suspended here and resumed in PostRestoreFormSettings, so the size,
            // location and panel sizes are applied in one layout pass. The two must stay paired.
            this.SuspendLayout();  //  Start with the page suspended
        }

        /// <summary>
        /// Override abstract restore settings to do an unconditional restore
        /// that will prevent empty space between the childred.
        /// </summary>
        internal override void RestoreFormSettings(UserSettings userSettings)
        {
            // Set the size of the dialog by reading in the new Size field from the UserSettings
            // (which is persisted in storage)
            if (userSettings.RandomAccessDialogSize != new Size(0, 0))
            {
                this.Size = userSettings.RandomAccessDialogSize;
            }
            else
            {
                float accessibleScale = UI.Themes.Enterprise.AccessibleScale;
                this.Size = new System.Drawing.Size((int)(this.Width * accessibleScale), (int)(this.Height * accessibleScale));
            }

            userSettings.SettingsKey = this.Name;

            // A saved location of (0,0) is treated as unsaved, so a window really placed at the
            // screen origin is not restored there.
            if (userSettings.RandomAccessDialogLocation != new Point(0, 0))
            {
                this.Location = userSettings.RandomAccessDialogLocation;
            }
        }

        protected override void PostRestoreFormSettings()
        {
            // Make adjustments based on preferences
            this.panelHeader.Height = Themes.Enterprise.RandomAccessDialog.HeaderHeight;
            this.panelButtons.Height = Themes.Enterprise.RandomAccessDialog.ButtonBarHeight;
            this.panelPageList.Width = Themes.Enterprise.RandomAccessDialog.PageListPanelWidth;
            this.panelPageList.Padding = new Padding(Themes.Enterprise.RandomAccessDialog.PageListPanelPadding);

            //  Resume layout for the panels and child controls.
            this.ResumeLayout(false);
        }
        #endregion Persisted Settings

        #region ListBox Drawing Methods

        /// <summary>
        /// This is the one responsible for the painting in most situations.
        /// </summary>
        private void listBoxPages_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (listBoxPages.Items == null ||
                listBoxPages.Items.Count == 0)
            {
                return;
            }

            Font f = Themes.Enterprise.RandomAccessDialog.PageListFont;

            string text = ((ListViewItem)this.listBoxPages.Items[e.Index]).Text;

            // add asterisk to this list item if it is dirty
            if ((listBoxPages.Items[e.Index] as ListViewItem).Checked == true)
            {
                text = '*' + text;
            }

            SizeF labelSize = e.Graphics.MeasureString(text, f);

            // if its a header, draw and bail out.
            if (isHeader(e.Index))
            {
                // paint the background white.
                e.Graphics.FillRectangle(this.backgroundBrush, e.Bounds.Left,
                    e.Bounds.Top - 2,
                    e.Bounds.Width,
                    e.Bounds.Height);
                Font boldFont = new Font(f, f.Style | FontStyle.Bold);
                e.Graphics.DrawString(text, boldFont, this.textBrush, e.Bounds.X + 12,
                    e.Bounds.Y + 13);
                boldFont.Dispose();

                // Draw horizontal line, I'm using hard-coded values since we're painting in a list box
                // The bounds are not too reliable.
                using (Pen grayPen = new Pen(this.selectedBrush, 1))
                {
                    e.Graphics.DrawLine(grayPen,
                        new Point(this.listBoxPages.ClientRectangle.Left,
                        e.Bounds.Y + this.textHeight + 15),
                        new Point(this.listBoxPages.ClientRectangle.Right,
                        e.Bounds.Y + this.textHeight + 15));
                }
            }
            else
            {
                // pain the background beige.
                e.Graphics.FillRectangle(this.backgroundBrush, e.Bounds.Left,
                    e.Bounds.Top - 2,
                    e.Bounds.Width,
                    e.Bounds.Height);

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    //draw rectangle
                    RectangleF selectRect = new RectangleF(
                        new PointF(e.Bounds.X + TEXT_LENGTH_OF_INDENT, e.Bounds.Y - 2),
                        new SizeF(labelSize.Width, labelSize.Height + 2));

                    if (listBoxPages.Focused)
                    {
                        e.Graphics.FillRectangle(this.selectedBrush, selectRect);
                        e.Graphics.DrawString(text, f, this.selectedTextBrush,
                            e.Bounds.X +TEXT_LENGTH_OF_INDENT, e.Bounds.Y - 1);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(this.selectedNotFocusedBrush, selectRect);

                        if (Themes.Enterprise.UseSystemColors)
                        {
                            e.Graphics.DrawString(text, f, this.selectedTextBrush,
                                e.Bounds.X + TEXT_LENGTH_OF_INDENT, e.Bounds.Y - 1);
                        }
                        else
                        {
                            e.Graphics.DrawString(text, f, this.textBrush,
                                e.Bounds.X + TEXT_LENGTH_OF_INDENT, e.Bounds.Y - 1);
                        }
                    }
                }
                else
                {
                    RandomAccessOrWizardBasePage page = (listBoxPages.Items[e.Index] as ListViewItem).Tag as RandomAccessOrWizardBasePage;
                    bool enabled = true;
                    if (page != null)
                        enabled = page.PageEnabled;

                    if (enabled)
                    {
                        // the page is enabled draw text in black
                        e.Graphics.DrawString(text, f, this.textBrush,
                            e.Bounds.X + TEXT_LENGTH_OF_INDENT, e.Bounds.Y - 1);
                    }
                    else
                    {
                        // the page is disabled, draw text in gray
                        e.Graphics.DrawString(text, f, this.disabledTextBrush,
                            e.Bounds.X + TEXT_LENGTH_OF_INDENT, e.Bounds.Y - 1);
                    }
                }
            }

        }

        private void listBoxPages_MeasureItem(object sender,
            System.Windows.Forms.MeasureItemEventArgs e)
        {
            // The row height is measured once from a sample string and cached. It assumes
            // PageListFont does not change afterwards.
            if (this.textHeight == -1)
            {
                Font f = Themes.Enterprise.RandomAccessDialog.PageListFont;
                SizeF m = e.Graphics.MeasureString("TESTString", f);
                this.textHeight = (int)Math.Round(m.Height);
            }

            if (isHeader(e.Index))
            {
                // Heading rows get 30 extra pixels, so with a text height of 15 a heading row is
                // 45 high. This leaves room for the text drawn 13 below the top and the rule drawn
                // at text height plus 15.
                e.ItemHeight = this.textHeight + 30;
            }
            else
            {
                e.ItemHeight = this.textHeight + 3;
            }
        }

        /// <summary>
        /// Private helper function to determine whether or not the item
        /// is a header.
        /// </summary>
        /// <param name="index">Index of the item to check.</param>
        /// <returns>True if its header, false otherwise</returns>
        private bool isHeader(int index)
        {
            // -1 (no item) counts as a heading so that callers refuse to select it.
            if (index == -1)
            {
                return true;
            }
            if (listBoxPages.Items == null || listBoxPages.Items.Count == 0)
            {
                return true;
            }

            // Headings are the items without a Tag; page items carry their page in Tag.
            if ((object)((ListViewItem)this.listBoxPages.Items[index]).Tag == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether or not this item
        /// is disabled.
        /// </summary>
        /// <param name="index">The index to check for disabling.</param>
        /// <returns>True if the item is disabled, false otherwise</returns>
        private bool isDisabled(int index)
        {
            // A disabled item is recognised only by its GrayText ForeColor, not by PageEnabled, so
            // the two must be set together.
            if(index == -1)
            {
                return true;
            }
            if ((((ListViewItem)this.listBoxPages.Items[index]).ForeColor ==
                System.Drawing.SystemColors.GrayText))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// We need to show tooltips as the mouse moves, only for list items and when
        /// they are currently truncated.
        /// </summary>
        private void listBoxPages_MouseMove(object sender, MouseEventArgs e)
        {
            string tooltipText = string.Empty;

            // A tooltip is offered only when the list is narrower than the widest label plus its
            // indent, and only over real items. Headings and the empty area below the last item
            // get an empty tip.
            if(listBoxPages.Width < longestTextWidth + TEXT_LENGTH_OF_INDENT && e.Y < listBoxPages.PreferredHeight)
            {
                int index = listBoxPages.IndexFromPoint(e.Location);

                if (index != -1)
                {
                    ListViewItem item = (ListViewItem)listBoxPages.Items[index];
                    if (item.Tag != null)
                    {
                        tooltipText = item.Text;
                    }
                                          
                }
            }

            // The tooltip is reset only when its text changes. Calling SetToolTip on every mouse
            // move would keep restarting it.
            if (toolTipText != tooltipText)
            {
                toolTipText = tooltipText;
                toolTipPages.SetToolTip(listBoxPages, toolTipText);
            }
        }
        #endregion ListBox Drawing Methods


        #region Windows Forms Designer Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFinish = new UI.Controls.PelvetroButton();
            this.btnCancel = new UI.Controls.PelvetroButton();
            this.btnApply = new UI.Controls.PelvetroButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.panelPageList = new System.Windows.Forms.Panel();
            this.listBoxPages = new System.Windows.Forms.ListBox();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panelPage = new System.Windows.Forms.Panel();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.toolTipPages = new System.Windows.Forms.ToolTip(this.components);
            this.panelButtons.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelPageList.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.flowLayoutPanelButtons);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 386);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(632, 40);
            this.panelButtons.TabIndex = 1;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Controls.Add(this.btnApply);
            this.flowLayoutPanelButtons.Controls.Add(this.btnCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.btnFinish);
            this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(632, 40);
            this.flowLayoutPanelButtons.TabIndex = 1;
            this.flowLayoutPanelButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnButtonBarPaint);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnFinish.AutoSize = true;
            this.btnFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnFinish.Location = new System.Drawing.Point(397, 8);
            this.btnFinish.Margin = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 24);
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Text = "*Finish";
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.OnFinish);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(476, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "*Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.AutoSize = true;
            this.btnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnApply.Location = new System.Drawing.Point(555, 8);
            this.btnApply.Margin = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "*Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.OnApply);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.panelPageList);
            this.splitContainer.Panel1MinSize = 150;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.panelPage);
            this.splitContainer.Panel2.Controls.Add(this.panelHeader);
            this.splitContainer.Panel2MinSize = 100;
            this.splitContainer.Size = new System.Drawing.Size(632, 386);
            this.splitContainer.SplitterDistance = 211;
            this.splitContainer.SplitterWidth = 2;
            this.splitContainer.TabIndex = 6;
            this.splitContainer.Text = "splitContainer1";
            // 
            // panelPageList
            // 
            this.panelPageList.BackColor = System.Drawing.Color.White;
            this.panelPageList.Controls.Add(this.listBoxPages);
            this.panelPageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageList.Location = new System.Drawing.Point(0, 0);
            this.panelPageList.Name = "panelPageList";
            this.panelPageList.Padding = new System.Windows.Forms.Padding(20);
            this.panelPageList.Size = new System.Drawing.Size(211, 386);
            this.panelPageList.TabIndex = 2;
            // 
            // listBoxPages
            // 
            this.listBoxPages.BackColor = System.Drawing.SystemColors.Window;
            this.listBoxPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxPages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxPages.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxPages.HorizontalExtent = 150;
            this.listBoxPages.HorizontalScrollbar = true;
            this.listBoxPages.Location = new System.Drawing.Point(20, 20);
            this.listBoxPages.Name = "listBoxPages";
            this.listBoxPages.Size = new System.Drawing.Size(171, 346);
            this.listBoxPages.TabIndex = 1;
            this.listBoxPages.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxPages_DrawItem);
            this.listBoxPages.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxPages_MeasureItem);
            this.listBoxPages.SelectedIndexChanged += new System.EventHandler(this.OnListBoxPagesSelectedIndexChanged);
            this.listBoxPages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxPages_MouseMove);
            this.listBoxPages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListBoxPagesMouseDown);
            this.listBoxPages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListBoxPagesKeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 164;
            // 
            // panelPage
            // 
            this.panelPage.BackColor = System.Drawing.Color.White;
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPage.Location = new System.Drawing.Point(0, 60);
            this.panelPage.Margin = new System.Windows.Forms.Padding(0);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(419, 326);
            this.panelPage.TabIndex = 5;
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.SystemColors.Window;
            this.panelHeader.BackgroundImage = global::UI.Properties.Resources.wizard_top_graphic;
            this.panelHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(419, 60);
            this.panelHeader.TabIndex = 4;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelHeaderPaint);
            // 
            // RandomAccessDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(632, 426);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 460);
            this.Name = "RandomAccessDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "RandomAccessDialog";
            this.Resize += new System.EventHandler(this.OnResize);
            this.panelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelPageList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This class is just a place holder, this class is suppose to have all the groupings
        /// of the ListItems. It will also override certain methods specific to groups.
        /// </summary>
        internal class ListViewGroup
        {
            private System.String Header;
            private System.Windows.Forms.HorizontalAlignment HeaderAlignment;

            public ListViewGroup(System.String header, System.Windows.Forms.HorizontalAlignment headerAlignment)
            {
                this.Header = header;
                this.HeaderAlignment = headerAlignment;
            }
        }
    }
}
