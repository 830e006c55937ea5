/*
 * View model for a custom message box. The chosen button set fills up to three generic button
 * slots with localized labels and visibility flags. When the window's close command fires with a
 * slot identifier, that slot is translated back into a dialog result using the same button set.
 * The constructor assigns everything through the properties, so the Buttons setter configures the
 * slots as soon as the object is built. DlgResult starts as None and ends up holding the result
 * for whichever slot was pressed.
 */
namespace UI.View
{
    using UI.Framework;
    using System.Windows.Input;

    public class PelvetroMessageBoxVM : WindowViewModelBase
    {
        /// <summary>
        /// Backing fields for the bindable properties below; _buttons is written only by the
        /// Buttons setter, without going through SetProperty.
        /// </summary>
        private PelvetroMessageBoxDefaultButton _defaultButton;
        private PelvetroMessageBoxButtons _buttons;
        private string _msgButton1Content;
        private bool _msgButton1Visibility;
        private bool _msgButton2Visibility;
        private bool _msgButton3Visibility;
        private string _msgButton2Content;
        private string _msgButton3Content;

    
        /// <summary>
        /// The command parameter names the pressed slot as MSG_BUTTON1, MSG_BUTTON2 or MSG_BUTTON3,
        /// and the result depends on which label Buttons placed in that slot. A parameter that is
        /// not a string becomes null and matches no slot. A slot and button set pair that is not
        /// listed leaves DlgResult unchanged, so it stays None from construction.
        /// </summary>
        protected override void ExecuteWindowClose(object sender, ExecutedRoutedEventArgs e)
        {
            string str = e.Parameter as string;
            if (str != "MSG_BUTTON1")
            {
                if (str != "MSG_BUTTON2")
                {
                    if (str == "MSG_BUTTON3")
                    {
                        // Slot 3 is shown only for AbortRetryIgnore (Ignore) and YesNoCancel
                        // (Cancel), so only those two sets map it.
                        if (this.Buttons != PelvetroMessageBoxButtons.AbortRetryIgnore)
                        {
                            if (this.Buttons == PelvetroMessageBoxButtons.YesNoCancel)
                            {
                                this.DlgResult = PelvetroMessageBoxDialogResult.Cancel;
                            }
                        }
                        else
                        {
                            this.DlgResult = PelvetroMessageBoxDialogResult.Ignore;
                        }
                    }
                }
                else if (this.Buttons != PelvetroMessageBoxButtons.AbortRetryIgnore)
                {
                    if ((this.Buttons == PelvetroMessageBoxButtons.YesNoCancel) || (this.Buttons == PelvetroMessageBoxButtons.YesNo))
                    {
                        this.DlgResult = PelvetroMessageBoxDialogResult.No;
                    }
                    else if ((this.Buttons == PelvetroMessageBoxButtons.OKCancel) || (this.Buttons == PelvetroMessageBoxButtons.RetryCancel))
                    {
                        this.DlgResult = PelvetroMessageBoxDialogResult.Cancel;
                    }
                }
                else
                {
                    this.DlgResult = PelvetroMessageBoxDialogResult.Retry;
                }
            }
            else if (this.Buttons == PelvetroMessageBoxButtons.AbortRetryIgnore)
            {
                this.DlgResult = PelvetroMessageBoxDialogResult.Abort;
            }
            else if ((this.Buttons == PelvetroMessageBoxButtons.YesNoCancel) || (this.Buttons == PelvetroMessageBoxButtons.YesNo))
            {
                this.DlgResult = PelvetroMessageBoxDialogResult.Yes;
            }
            else if ((this.Buttons == PelvetroMessageBoxButtons.OKCancel) || (this.Buttons == PelvetroMessageBoxButtons.OK))
            {
                this.DlgResult = PelvetroMessageBoxDialogResult.OK;
            }
            else if (this.Buttons == PelvetroMessageBoxButtons.RetryCancel)
            {
                this.DlgResult = PelvetroMessageBoxDialogResult.Retry;
            }
            // The result is stored before the base handler runs, so whatever the base close does
            // next already sees the final DlgResult.
            base.ExecuteWindowClose(sender, e);
        }

        public PelvetroMessageBoxButtons Buttons
        {
            get
            {
                return _buttons;
            }
            // Setting the button set rewrites the slot labels and the visibility of slots 2 and 3.
            // Labels of slots that a case hides are left as they were: switching from YesNoCancel
            // to OK keeps the old labels of slots 2 and 3 but hides them.
            set
            {
                // Unlike the other bindable properties here, the field is stored directly rather
                // than through SetProperty.
                _buttons = value;
                // A value outside the six listed members matches no case, which leaves every
                // slot's label and visibility as before.
                switch (value)
                {
                    case PelvetroMessageBoxButtons.OK:
                        this.MsgButton1Content = WpfResources.Strings.ID_OK;
                        this.MsgButton2Visibility = false;
                        this.MsgButton3Visibility = false;
                        break;
                    case PelvetroMessageBoxButtons.OKCancel:
                        this.MsgButton1Content = WpfResources.Strings.ID_OK;
                        this.MsgButton2Content = WpfResources.Strings.ID_MSGBOX_CANCEL;
                        this.MsgButton2Visibility = true;
                        this.MsgButton3Visibility = false;
                        break;
                    case PelvetroMessageBoxButtons.AbortRetryIgnore:
                        this.MsgButton1Content = WpfResources.Strings.ID_ABORT;
                        this.MsgButton2Content = WpfResources.Strings.ID_RETRY;
                        this.MsgButton3Content = WpfResources.Strings.ID_IGNORE;
                        this.MsgButton2Visibility = true;
                        this.MsgButton3Visibility = true;
                        break;
                    case PelvetroMessageBoxButtons.RetryCancel:
                        this.MsgButton1Content = WpfResources.Strings.ID_RETRY;
                        this.MsgButton2Content = WpfResources.Strings.ID_MSGBOX_CANCEL;
                        this.MsgButton2Visibility = true;
                        this.MsgButton3Visibility = false;
                        break;
                    case PelvetroMessageBoxButtons.YesNo:
                        this.MsgButton1Content = WpfResources.Strings.ID_YES;
                        this.MsgButton2Content = WpfResources.Strings.ID_NO;
                        this.MsgButton2Visibility = true;
                        this.MsgButton3Visibility = false;
                        break;
                    case PelvetroMessageBoxButtons.YesNoCancel:
                        this.MsgButton1Content = WpfResources.Strings.ID_YES;
                        this.MsgButton2Content = WpfResources.Strings.ID_NO;
                        this.MsgButton3Content = WpfResources.Strings.ID_MSGBOX_CANCEL;
                        this.MsgButton2Visibility = true;
                        this.MsgButton3Visibility = true;
                        break;
                }
            }
        }

        public string Title { get; set; }
        /// <summary>
        /// Remains None unless ExecuteWindowClose finds a mapping for the pressed slot and the
        /// current button set.
        /// </summary>
        public PelvetroMessageBoxDialogResult DlgResult { get; set; }

        public string Header { get; set; }

        public string Text { get; set; }

        public PelvetroMessageBoxIcon Icon { get; set; }

        /// <summary>
        /// Shortcut for a plain notice with an empty title and header, a single OK button that is
        /// also the default, and no icon.
        /// </summary>
        public PelvetroMessageBoxVM(string text) : this(string.Empty,
                                                   string.Empty,
                                                    text,
                                                   PelvetroMessageBoxButtons.OK,
                                                   PelvetroMessageBoxDefaultButton.Button1,
                                                   PelvetroMessageBoxIcon.None)
        {
        }

        public PelvetroMessageBoxVM(string title,
                                string header,
                               string text,
                               PelvetroMessageBoxButtons buttons,
                               PelvetroMessageBoxDefaultButton defaultButton,
                                PelvetroMessageBoxIcon icon)
        {
            // DlgResult is reset first so a new box reports None until a slot is pressed. Buttons
            // is then assigned through its property so the setter fills the slot labels and
            // visibility during construction.
            DlgResult = PelvetroMessageBoxDialogResult.None;
            Title = title;
            Header = header;
            Text = text;
            Buttons = buttons;
            DefaultButton = defaultButton;
            Icon = icon;
        }

        public PelvetroMessageBoxDefaultButton DefaultButton
        {
            get
            {
                return _defaultButton;
            }
            set
            {
                SetProperty(ref _defaultButton, value, () => DefaultButton);
            }
        }

        public bool MsgButton2Visibility
        {
            get
            {
                return _msgButton2Visibility;
            }
            set
            {
                SetProperty(ref _msgButton2Visibility, value, () => MsgButton2Visibility);
            }
        }

        public bool MsgButton3Visibility
        {
            get
            {
                return _msgButton3Visibility;
            }
            set
            {
                SetProperty(ref _msgButton3Visibility, value, () => MsgButton3Visibility);
            }
        }

        /// <summary>
        /// The Buttons setter never assigns slot 1's visibility, and its backing field starts at
        /// false.
        /// </summary>
        public bool MsgButton1Visibility
        {
            get
            {
                return _msgButton1Visibility;
            }
            set
            {
                SetProperty(ref _msgButton1Visibility, value, () => MsgButton1Visibility);
            }
        }

        /// <summary>
        /// Every one of the six Buttons cases sets this label, so slot 1 is never left without text
        /// once a known button set is assigned.
        /// </summary>
        public string MsgButton1Content
        {
            get
            {
                return this._msgButton1Content;
            }
            set
            {
                this.SetProperty<string>(ref this._msgButton1Content, value, () => this.MsgButton1Content);
            }
        }
        public string MsgButton2Content
        {
            get
            {
                return this._msgButton2Content;
            }
            set
            {
                this.SetProperty<string>(ref this._msgButton2Content, value, () => this.MsgButton2Content);
            }
        }
        public string MsgButton3Content
        {
            get
            {
                return this._msgButton3Content;
            }
            set
            {
                this.SetProperty<string>(ref this._msgButton3Content, value, () => this.MsgButton3Content);
            }
        }
    }
}
