using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using UI.Themes;
using UI.Forms;

namespace UI.Wizards
{
    /// <summary>
    /// Very flexible sequential wizard form. You can specify any number of pages.
    /// </summary>
    public partial class ClassicWizard : UI.Forms.PersistedSettingsForm
    {
        /// <summary>
        /// Holds the pages in flow order. The WizardPages getter swaps a null array for an empty
        /// one, so the public property never returns null.
        /// </summary>
        private UI.Forms.RandomAccessOrWizardBasePage[] wizPages;
        // set to true if you want it to stay at the current page
        private bool stayAtCurrentPage;
        // set to true while running as unit from nunit
        private bool isRunningUnitTest;
        // contains the index of the currently visible page

        private int currentPageIndex = -1;
        // contains the progress text

        private string progressText = "";
        private bool bShowProgress = true;
        private string m_sLogoUrl = "http://www.product.example";

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassicWizard"/> class.
        /// </summary>
        public ClassicWizard()
            : base()
        {
            // Designer controls must exist before the theme fonts, colors and images below are
            // applied to them.
            InitializeComponent();

            wizPages = new UI.Forms.RandomAccessOrWizardBasePage[0];

            btnBack.Font =
                btnNext.Font =
                btnFinish.Font =
                btnCancel.Font = Themes.Enterprise.Wizards.ButtonFont;
            this.Font = Enterprise.GetMagnifiedFont(Enterprise.FontFamily,
                                 Enterprise.DEFAULT_DATA_FONT_POINT_SIZE,
                                 FontStyle.Regular);
            panelHeader.BackColor = Enterprise.Wizards.HeaderPanelBackColor;
            panelPage.BackColor = Enterprise.Wizards.BackColor;

            if (Enterprise.TitleBarIcon != null)
            {
                Icon = Enterprise.TitleBarIcon;
            }

            pictureBoxLogo.Image = Enterprise.GetProductLogo(Themes.Enterprise.LogoSize.Large);

            // Add the product icon and logos on top of the wizard graphic.

            pictureBoxWizGraphic.Controls.Add(this.pictureBoxProdIcon);
            pictureBoxWizGraphic.Controls.Add(this.pictureBoxLogo);
        }

        #region Public Properties and Methods

        /// <summary>
        /// Gets or sets the wizard pages.
        /// </summary>
        /// <value>The wizard pages.</value>
        [Description("The wizard pages to show.")]
        [Category("Wizard")]
        public virtual UI.Forms.RandomAccessOrWizardBasePage[] WizardPages
        {
            get
            {
                if (wizPages == null)
                {
                    return wizPages = new UI.Forms.RandomAccessOrWizardBasePage[0];
                }
                return wizPages;
            }
            set
            {
                // A null value is accepted here; the getter turns it into an empty array on the
                // next read. An empty array leaves currentPageIndex unchanged.
                wizPages = value;
                if (wizPages != null)
                {
                    if (this.wizPages.Length > 0)
                    {
                        currentPageIndex = 0;
                    }

                    // give all the pages a pointer back to this wizard
                    foreach (UI.Forms.RandomAccessOrWizardBasePage page in this.wizPages)
                    {
                        // Pages reach back to this wizard through WizParent, for example to call
                        // GoToPage, SkipPage or Exit.
                        page.WizParent = this;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the wizard graphic.
        /// </summary>
        /// <value>The wizard graphic.</value>
        [Description("The graphic to show when the wizard page header is not visible.")]
        [Category("Wizard")]
        public Image WizardGraphic
        {
            get
            {
                return this.pictureBoxWizGraphic.Image;
            }
            set
            {
                this.pictureBoxWizGraphic.Image = value;
            }
        }

        /// <summary>
        /// Gets the size of the wizard graphic.
        /// </summary>
        /// <value>The size of the wizard graphic.</value>
        [Description("The size of the graphic to show when the wizard page header is not visible.")]
        [Category("Wizard")]
        public Size WizardGraphicSize
        {
            get
            {
                return this.pictureBoxWizGraphic.Size;
            }
        }

        /// <summary>
        /// Gets or sets the wizard graphic background.
        /// </summary>
        /// <value>The wizard graphic background.</value>
        [Description("The background graphic to show when the wizard page header is not visible.")]
        [Category("Wizard")]
        public Image WizardGraphicBackground
        {
            get
            {
                return this.pictureBoxWizGraphic.BackgroundImage;
            }
            set
            {
                this.pictureBoxWizGraphic.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Gets or sets the wizard logo graphic.
        /// </summary>
        /// <value>The wizard logo graphic.</value>
        [Description("The picturebox containing the company logo to show on top of the sidebar graphic when the wizard page header is not visible.")]
        [Category("Wizard")]
        public PictureBox WizardLogoGraphic
        {
            get
            {
                return this.pictureBoxLogo;
            }
            set
            {
                // Replacing the box does not move the new one into the sidebar or hook its Click
                // handler. Only the reference used by ShowPage changes.
                this.pictureBoxLogo = value;
            }
        }

        /// <summary>
        /// Gets or sets the wizard product icon graphic.
        /// </summary>
        /// <value>The wizard product icon graphic.</value>
        [Description("The picturebox containing the product icon to show on top of the sidebar graphic when the wizard page header is not visible.")]
        [Category("Wizard")]
        public System.Windows.Forms.PictureBox WizardProductIconGraphic
        {
            get
            {
                return this.pictureBoxProdIcon;
            }
            set
            {
                this.pictureBoxProdIcon = value;
            }
        }

        /// <summary>
        /// Get/set the visibility of progress information in the wizard.
        /// </summary>
        public Boolean ShowProgress
        {
            set
            {
                bShowProgress = value;
            }
            get
            {
                return bShowProgress;
            }
        }

        /// <summary>
        /// Gets or sets the URL to go to when the product graphic is clicked.
        /// </summary>
        /// <value>The product URL.</value>
        [Description("The URL to launch when the product logo is clicked.")]
        public string ProductUrl
        {
            get
            {
                return m_sLogoUrl;
            }
            set
            {
                this.m_sLogoUrl = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        ///  callback method for the back button
        /// </summary>
        private void OnBack(object sender, System.EventArgs e)
        {
            if ((wizPages != null) &&
                (currentPageIndex > -1) &&
                (currentPageIndex != 0))
            {
                // remove the old page and activate the next page
                bool res = false;
                // A page that is skipped is left without calling its Back handler, so it cannot
                // veto leaving.
                if (!wizPages[currentPageIndex].ShowPage)
                {
                    res = true;
                }
                else
                {
                    res = wizPages[currentPageIndex].Back();
                }
                if (res)
                {
                    //allow pages to do stuff without moving
                    if (stayAtCurrentPage)
                    {
                        // A page handler asked to stay where it is, for instance by calling
                        // GoToPage. The flag is consumed here so the move after that behaves
                        // normally.
                        stayAtCurrentPage = false;
                        return;
                    }
                    HidePage(currentPageIndex);
                    currentPageIndex--;
                    // A skipped page is stepped over by recursing. Each call starts on that page,
                    // whose ShowPage is false, so it passes straight to the one before it. Index 0
                    // stops the chain because of the guard above.
                    if (wizPages[currentPageIndex].ShowPage)
                    {
                        ShowPage(currentPageIndex);
                    }
                    else
                    {
                        OnBack(sender, e);
                    }
                }
            }
        }

        /// <summary>
        ///  callback method for the next button
        /// </summary>
        private void OnNext(object sender, System.EventArgs e)
        {
            if ((wizPages != null) &&
                (currentPageIndex > -1) &&
                (currentPageIndex < (wizPages.Length - 1)))
            {
                // remove the old page and activate the next page
                bool res = false;
                // Same rule as Back: a skipped page is left without calling its Next handler.
                if (!wizPages[currentPageIndex].ShowPage)
                {
                    res = true;
                }
                else
                {
                    res = wizPages[currentPageIndex].Next();
                }
                if (res)
                {
                    //allow pages to do stuff without moving
                    if (stayAtCurrentPage)
                    {
                        stayAtCurrentPage = false;
                        return;
                    }
                    HidePage(currentPageIndex);
                    currentPageIndex++;
                    // Consecutive skipped pages are passed by recursion until a shown page is
                    // reached. A skipped last page ends the chain at the nearest shown page before it.
                    if (wizPages[currentPageIndex].ShowPage)
                    {
                        ShowPage(currentPageIndex);
                    }
                    else if (currentPageIndex == wizPages.Length - 1)
                    {
                        while ((currentPageIndex > 0) && !wizPages[currentPageIndex].ShowPage)
                        {
                            currentPageIndex--;
                        }
                        ShowPage(currentPageIndex);
                    }
                    else
                    {
                        OnNext(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Method to be used as a callback for the finish button's Click event.
        /// </summary>
        private void OnFinish(object sender, System.EventArgs e)
        {
            if ((wizPages != null) &&
                (currentPageIndex > -1))
            {
                // call the finish method of the current wizard page
                if (wizPages[currentPageIndex].Finish())
                {
                    // set the dialog result and close the form
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Called when the cancel button is clicked.
        /// </summary>
        private void OnCancel(object sender, System.EventArgs e)
        {
            // set the dialog result and close the form
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Called when the form is being closed.
        /// </summary>
        private void ClassicWizard_FormClosing(
            object sender,
            System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancel, Exit (Abort), the Cancel button and the title bar close all come through
            // here, because only OK skips the check. The current page can veto any of them.
            if ((DialogResult != DialogResult.OK) &&
                (this.wizPages != null) &&
                (currentPageIndex > -1))
            {
                // The form is canceling, not finishing.
                if (!wizPages[currentPageIndex].Cancel())
                {
                    // The current page does not want to cancel, so keep the form open.
                    DialogResult = DialogResult.None;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Called when the button bar is painted.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Paint event args (includes the clipping region and drawing surface).</param>
        private void OnButtonBarPaint(object sender, PaintEventArgs e)
        {
            #region Argument Validation
            if (e == null)
            {
                throw new ArgumentNullException();
            }
            #endregion

            // An empty clip means nothing needs repainting, so the brushes are not created.
            if (!e.ClipRectangle.IsEmpty)
            {
                Graphics graphics = e.Graphics;

                Brush brushButtonBarBackground =
                    new SolidBrush(Enterprise.ButtonBar.ButtonBarBackgroundColor);

                Brush brushButtonBarBottomGrayLine =
                    new SolidBrush(Enterprise.ButtonBar.ButtonBarSeparatorTopLineColor);
                Brush brushButtonBarMiddleWhiteern =
                    new SolidBrush(Enterprise.ButtonBar.ButtonBarSeparatorMiddleLineColor);
                   
                Brush brushButtonBarTopShadowLine =
                    new SolidBrush(Enterprise.ButtonBar.ButtonBarSeparatorBottomLineColor);
                
                Pen penButtonBarBottomGrayLine = new Pen(
                    brushButtonBarBottomGrayLine,
                    1.0f);
                Pen penButtonBarMiddleWhiteLine = new Pen(
                    brushButtonBarMiddleWhiteern,
                    1.0f);
                Pen penButtonBarTopShadowLine = new Pen(
                    brushButtonBarTopShadowLine,
                    1.0f);
                
                try
                {
                    graphics.FillRectangle(brushButtonBarBackground, e.ClipRectangle);
                    // The three one-pixel lines at rows 0, 1 and 2 form the separator along the
                    // top edge of the button bar.
                    e.Graphics.DrawLine(penButtonBarBottomGrayLine, 0, 0, this.Width, 0);
                    e.Graphics.DrawLine(penButtonBarMiddleWhiteLine, 0, 1, this.Width, 1);
                    e.Graphics.DrawLine(penButtonBarTopShadowLine, 0, 2, this.Width, 2);
                }
                finally
                {
                    penButtonBarBottomGrayLine.Dispose();
                    penButtonBarMiddleWhiteLine.Dispose();
                    penButtonBarTopShadowLine.Dispose();
                    brushButtonBarBackground.Dispose();
                    brushButtonBarBottomGrayLine.Dispose();
                    brushButtonBarMiddleWhiteern.Dispose();
                    brushButtonBarTopShadowLine.Dispose();
                }

                Font fontProgressIndicator = Enterprise.Wizards.ProgressIndicatorFont;
                SolidBrush progressSolidBrush = new SolidBrush(Enterprise.Wizards.ProgressTextColor);

                try
                {
                    // Calculate the location for the left edge of the text and the top of the line.
                    float textHeight =
                        (Enterprise.Wizards.ButtonBarHeight - Enterprise.Wizards.ProgressIndicatorFont.Height) / 2;
                    float widthOfText = graphics.MeasureString(
                        progressText,                                   // What string, fetch the size for to.
                        Enterprise.Wizards.ProgressIndicatorFont).Width;   // What font, set the size for to.

                    // The text ends left of the three button slots. With a 632-pixel bar, 60-pixel
                    // text, 80-pixel buttons and 8-pixel spacing, it starts at 632 - 60 - 240 - 24
                    // = 308.
                    float progressStringOffsetX = (float)(this.panelButtons.Width - widthOfText -
                        (3.0f * Enterprise.Wizards.ButtonSize.Width) -
                        (3.0f * Enterprise.Wizards.ButtonSpacing));

                    // Draw the progress text.
                    graphics.DrawString(progressText, fontProgressIndicator, progressSolidBrush,
                        progressStringOffsetX, textHeight);
                }
                finally
                {
                    progressSolidBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Called when the header panel is painted.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Paint event args (includes the clipping region and drawing surface).</param>
        private void OnPanelHeaderPaint(object sender, PaintEventArgs e)
        {
            #region Argument Validation
            if (e == null)
            {
                throw new ArgumentNullException();
            }
            #endregion

            Graphics graphics = e.Graphics;

            SolidBrush brushHeaderPanelRightSpacingTop =
                new SolidBrush(Enterprise.Wizards.HeaderPanelSwooshLineColor);
            Pen penHeaderPanelRightSpacingTop = new Pen(brushHeaderPanelRightSpacingTop, 2.0f);

            try
            {
                Rectangle panelHeaderRect = new Rectangle(
                    0, 0, this.panelHeader.Width, this.panelHeader.Height);

                graphics.DrawLine(penHeaderPanelRightSpacingTop,
                                 0, panelHeaderRect.Height, panelHeaderRect.Width, panelHeaderRect.Height);

                // This needs currentPageIndex to already point at a page, which the WizardPages
                // setter does when the array is not empty.
                if (wizPages.Length > 0)
                {
                    string title = wizPages[currentPageIndex].HeaderTitle;
                    string description = wizPages[currentPageIndex].HeaderDescription;

                    Font fontTitle = Enterprise.Wizards.HeaderPanelTitleFont;
                    Font fontMessage = Enterprise.Wizards.HeaderPanelDescFont;
                    using (SolidBrush brushHeaderText = new SolidBrush(Enterprise.Wizards.HeaderPanelTextColor))
                    {
                        float headerTextIndentX = Enterprise.Wizards.HeaderTextGap;
                        // The title sits one eighth of the way down the header. The description
                        // box starts at 5.5/12 of the height and is 1/2.5 of it tall; for a
                        // 60-pixel header that is y 27.5 and 24 pixels high.
                        float titleTextY = panelHeader.Height / 8;

                        // left, top, width, height.
                        RectangleF headerDescRect = new RectangleF(
                            (float)Enterprise.Wizards.HeaderTextGap, (float)(panelHeader.Height / 12.0f * 5.5f),
                            (float)(panelHeader.Width - (100.0f * Enterprise.AccessibleScale)), (float)(panelHeader.Height / 2.5f));

                        graphics.DrawString(title, fontTitle, brushHeaderText, headerTextIndentX, titleTextY);
                        graphics.DrawString(description, fontMessage, brushHeaderText, headerDescRect);
                    }
                }
            }
            finally
            {
                penHeaderPanelRightSpacingTop.Dispose();
                brushHeaderPanelRightSpacingTop.Dispose();
            }
        }

        /// <summary>
        /// Called when the form is resized.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Parameters for this event.</param>
        private void OnResize(object sender, System.EventArgs e)
        {
            // Both panels paint positions computed from their widths, so they are repainted
            // whenever the form size changes.
            this.panelHeader.Refresh();
            this.panelButtons.Refresh();

        }

        /// <summary>
        /// Handles the Click event of the pictureBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_sLogoUrl))
            {
                return;
            }
            try
            {
                // Any failure to open the URL is swallowed, so a logo click never raises an error
                // to the user.
                Process.Start(m_sLogoUrl);
            }
            catch
            {
            }

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the current page to the named page.
        /// allows the code to jump ahead
        /// </summary>
        /// <param name="sPageName">Name of the page.</param>
        public void GoToPage(string sPageName)
        {
            for (int i = 0; i < wizPages.Length; i++)
            {
                RandomAccessOrWizardBasePage page = wizPages[i];

                // do not jump to the page if it is not shown
                if (page.Name == sPageName)
                {
                    // Only the first page with a matching name is considered. If that page is
                    // skipped, nothing changes.
                    if (!page.ShowPage)
                    {
                        return;
                    }
                    // makes the current page invisible.
                    HidePage(currentPageIndex);

                    // set the target page to the current page and show it.
                    currentPageIndex = i;
                    ShowPage(i);
                    // Makes the Next or Back click that led here stay on the target page instead
                    // of moving again.
                    stayAtCurrentPage = true;

                    return;
                }
            }
        }

        /// <summary>
        /// Hide a page in the flow of the various pages our wizard controls.
        /// </summary>
        /// <param name="sPageName">Name of the page to hide.</param>
        public void SkipPage(string sPageName)
        {
            for (int i = 0; i < wizPages.Length; i++)
            {
                RandomAccessOrWizardBasePage page = wizPages[i];
                if (page.Name == sPageName)
                {
                    // set the state to invisible
                    page.ShowPage = false;

                    // Only the first page with this name is marked. Navigation steps over it, but
                    // GoToPage still finds it and returns without moving.
                    return;
                }
            }
        }

        /// <summary>
        /// This allows the pages to be swapped with other pages
        /// </summary>
        /// <param name="index">page index</param>
        /// <param name="page">new page to put in the spot</param>
        public void ReplacePage(int index, UI.Forms.RandomAccessOrWizardBasePage page)
        {
            if ((index >= 0) && (index < wizPages.Length))
            {
                RandomAccessOrWizardBasePage oldPage = wizPages[index];
                // The new page starts hidden and docked like the pages added at setup. It appears
                // only when navigation or GoToPage next shows that index.
                wizPages[index] = page;
                page.Visible = false;
                page.Dock = System.Windows.Forms.DockStyle.Fill;

                // this will add them in z order to the top so you need
                // to change the page order.
                this.panelPage.Controls.Remove(oldPage);
                this.panelPage.Controls.Add(page);

            }
        }

        /// <summary>
        /// Make a page in our wizard visible once again.
        /// </summary>
        /// <param name="sPageName">Name of the page to make visible again.</param>
        public void UndoSkipPage(string sPageName)
        {
            for (int i = 0; i < wizPages.Length; i++)
            {
                RandomAccessOrWizardBasePage page = wizPages[i];
                if (page.Name == sPageName)
                {
                    // set the state to visible
                    page.ShowPage = true;
                    return;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Makes the given page visisble.
        /// </summary>
        /// <param name="nPageIndex">contains the index of the page</param>
        private void ShowPage(int nPageIndex)
        {
            RandomAccessOrWizardBasePage page = wizPages[nPageIndex];

            // show/hide header
            bool bShowHeader = page.ShowHeader;
            // A page shows either the top header or the left graphic sidebar, never both.
            this.panelWizardGraphic.Visible = !bShowHeader;
            this.pictureBoxWizGraphic.Visible = !bShowHeader;
            this.pictureBoxLogo.Visible = !bShowHeader;

            this.panelHeader.Visible = bShowHeader;

            // set the new header information if shown
            if (nPageIndex == 0)
            {
                // fist page, so cannot go back.
                page.EnableButtonBack = false;
            }
            else if (nPageIndex == wizPages.Length - 1)
            {
                // last page
                page.ShowButtonNext = false;
            }
            ShowPageButtons(page);
            // Focus goes to the default button chosen in ShowPageButtons so Enter triggers it.
            UI.Controls.SymButton acceptButton = this.AcceptButton as UI.Controls.SymButton;
            if (acceptButton != null)
            {
                acceptButton.Focus();
            }
            this.panelHeader.Refresh();
            // show/update the progress indicator
            UpdateProgress();

            // set the control visible after setting the text otherwise
            // you can see the old text for a second
            page.Visible = page.Enabled = true;

            // raise the activated event in our context thread
            if (!isRunningUnitTest)
            {
                // Activate is queued so it runs after this click has finished and the page has
                // been drawn. It is not called under unit tests.
                BeginInvoke(new MethodInvoker(page.Activate));
            }
        }

        /// <summary>
        /// Updates the buttons display on the current page.
        /// Useful for switching wizard buttons between a 'Next'
        /// and a 'Finish' button.
        /// </summary>
        public void UpdatePageButtons()
        {
            // Call this after a page changes its button flags. It relies on a current page
            // existing.
            ShowPageButtons(wizPages[currentPageIndex]);
        }

        /// <summary>
        /// Next and Finish share one location, so a page normally shows only one of them.
        /// </summary>
        private void ShowPageButtons(RandomAccessOrWizardBasePage page)
        {
            // show/enable/disable buttons
            btnBack.Enabled = page.EnableButtonBack;
            btnCancel.Visible = btnCancel.Enabled = page.ShowButtonCancel;
            btnNext.Visible = btnNext.Enabled = page.ShowButtonNext;
            btnFinish.Visible = btnFinish.Enabled = page.ShowButtonFinish;
            // Whether Next is shown comes from ShowButtonNext, but whether it is enabled comes
            // from EnableButtonNext, which overrides the line above.
            btnNext.Enabled = page.EnableButtonNext;

            // set the default accept button
            if (page.ShowButtonNext)
            {
                AcceptButton = btnNext;
            }
            else if (page.ShowButtonFinish)
            {
                AcceptButton = btnFinish;
            }
        }

        /// <summary>
        /// Makes the given page invisisble.
        /// </summary>
        /// <param name="nPageIndex">index of the page</param>
        private void HidePage(int nPageIndex)
        {
            // -1 means no page is shown yet, so there is nothing to hide.
            if (nPageIndex >= 0)
            {
                Control pageToHide = wizPages[nPageIndex];
                pageToHide.Visible = pageToHide.Enabled = false;
            }
        }

        /// <summary>
        /// Updates the progress of the wizard.
        /// </summary>
        private void UpdateProgress()
        {
            if (ShowProgress)
            {
                if (currentPageIndex > -1)
                {
                    // The counter shows a 1-based position against the total, skipped pages
                    // included; index 2 of 5 pages is shown as page 3 of 5.
                    this.progressText = UI.Resources.StringTable.Format(
                        "LABEL_WIZ_PAGE_PROGRESS",
                        currentPageIndex + 1,
                        wizPages.Length);
                }
                this.panelButtons.Refresh();
            }
        }
        #endregion

        #region Exit function

        /// <summary>
        /// This function can be invoked in the "Cancel" operation of the underlying wizard pages,
        /// to exit from the wizard entirely.
        /// </summary>
        public void Exit()
        {
            // Abort is not OK, so the current page's Cancel handler can still keep the form open.
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }
        #endregion

        #region PersistedSettingsForm overrides

        /// <summary>
        /// Localizes all static text in this and derived classes.
        /// </summary>
        /// <remarks>By default, it is called during form construction, and may
        /// need to be explicitly called at other times, for instance, after a
        /// text resource file is replaced underneath a form during runtime, or
        /// in case of dynamic text being reused in a static context.</remarks>
        protected override void LocalizeStaticText()
        {
            // We need to localize the static text in any subordinate wizard pages.
            base.LocalizeStaticText();
            // Pages are localized together with the form so their text follows the same resource
            // set.
            foreach (UI.Forms.RandomAccessOrWizardBasePage page in this.wizPages)
            {
                page.LocalizeText();
            }
        }
        #endregion

        #region PersistedSettingsForm overrides
        internal override void SaveFormSettings(UserSettings userSettings)
        {
            userSettings.ClassicWizardSize = this.Size;
            userSettings.ClassicWizardLocation = this.Location;
        }

        protected override void PreRestoreFormSettings()
        {
            // Pages are added to the page panel hidden and filling it. ShowPage reveals them one
            // at a time.
            foreach (RandomAccessOrWizardBasePage page in this.wizPages)
            {
                page.Visible = false;
                page.Dock = System.Windows.Forms.DockStyle.Fill;

                // this will add them in z order to the top so you need
                // to change the page order.
                this.panelPage.Controls.Add(page);
            }

            if (this.wizPages.Length > 0)
            {
                // The first page is always shown first, even if it is marked as skipped.
                ShowPage(0);
            }


            // Paired with ResumeLayout at the end of PostRestoreFormSettings, so the size changes
            // in between are laid out once.
            this.SuspendLayout();
        }

        internal override void RestoreFormSettings(UserSettings userSettings)
        {
            // Check to see if we had previously saved a value.
            if (userSettings.ClassicWizardSize != new Size(0, 0))
            {
                this.Size = userSettings.ClassicWizardSize;
            }
            else
            {
                // scale for magnification change
                float scaleFactorX = Enterprise.AccessibleScale;
                // The default size is scaled by the accessibility factor on both axes; 632 x 499
                // at a scale of 1.25 becomes 790 x 623.
                this.Size = new Size((int)(this.Width * scaleFactorX),
                                 (int)(this.Height * scaleFactorX));
            }

            if (userSettings.ClassicWizardLocation != new Point(0, 0))
            {
                this.Location = userSettings.ClassicWizardLocation;
            }
        }

        protected override void PostRestoreFormSettings()
        {
            this.panelHeader.Height = Enterprise.Wizards.HeaderHeight;
            this.panelButtons.Height = Enterprise.Wizards.ButtonBarHeight;

            // Set button sizes.
            btnBack.Size = Enterprise.Wizards.ButtonSize;
            btnNext.Size = Enterprise.Wizards.ButtonSize;
            btnFinish.Size = Enterprise.Wizards.ButtonSize;
            btnCancel.Size = Enterprise.Wizards.ButtonSize;
            // set picture box size
            this.pictureBoxWizGraphic.Size = Enterprise.Wizards.GraphicSize;

            // Set button locations.
            int buttonY = (Enterprise.Wizards.ButtonBarHeight -
                        Enterprise.Wizards.ButtonSize.Height) / 2 + 2; // +2 so it's down under the graphic line.
            // Buttons are placed from the right edge of the bar. With a 632-pixel bar, 80-pixel
            // buttons and 8-pixel spacing, Cancel is at 544, Next at 456 and Back at 376, so Back
            // touches Next with no gap.
            btnCancel.Location = new Point(
                this.panelButtons.Width - Enterprise.Wizards.ButtonSize.Width - Enterprise.Wizards.ButtonSpacing,
                buttonY);
            btnNext.Location = new Point(
                this.panelButtons.Width -
                (2 * Enterprise.Wizards.ButtonSize.Width) -
                (2 * Enterprise.Wizards.ButtonSpacing),
                buttonY);
            btnBack.Location = new Point(
                this.panelButtons.Width -
                (3 * Enterprise.Wizards.ButtonSize.Width) -
                (2 * Enterprise.Wizards.ButtonSpacing),
                buttonY);
            // Finish takes Next's slot, because a page shows one or the other.
            btnFinish.Location = btnNext.Location;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
