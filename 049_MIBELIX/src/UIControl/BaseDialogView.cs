/*
 * Base dialog with OK and Cancel buttons whose frame is fixed: the hiding properties ignore any
 * value assigned and always set no icon, no maximize or minimize box, and a fixed single border.
 * The load, OK and Cancel events go through private handlers that call virtual hooks inside try
 * blocks, so an exception thrown by a subclass is shown by ErrBox instead of escaping.
 * High-contrast mode is checked at load, before the OnLoad hook runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using UI.Forms;
using UI.Controls;

namespace MIBELIX.UIControl
{
    [Designer(typeof(ContentAreaDesigner))]
    public partial class BaseDialogView : BaseDialog
    {
        #region Construction

        public BaseDialogView()
        {
            InitializeComponent();
            SetDefaultBehavior();
        }

        #endregion Construction

        #region Public Properties
        /// <summary>
        /// Hidden from the property grid. The setter ignores the value, so the icon stays off
        /// whatever a designer or subclass assigns; the properties below follow the same rule with
        /// their own fixed values.
        /// </summary>
        [Browsable(false)]
        public new bool ShowIcon
        {
            get { return base.ShowIcon; }

            set { base.ShowIcon = false; }
        }

        [Browsable(false)]
        public new bool MaximizeBox
        { 
            get { return base.MaximizeBox; }

            set { base.MaximizeBox = false; }
        }

        [Browsable(false)]
        public new bool MinimizeBox
        {
            get { return base.MinimizeBox; }

            set { base.MinimizeBox = false; }
        }

        [Browsable(false)]
        public new FormBorderStyle FormBorderStyle
        {
            get { return base.FormBorderStyle; }

            set { base.FormBorderStyle = FormBorderStyle.FixedSingle; }
        }

        [Browsable(false)]
        public new Icon Icon
        {
            get { return base.Icon; }

            set { base.Icon = null; }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Runs after InitializeComponent. Each assignment goes through the hiding setters, which
        /// apply their fixed values whatever is passed.
        /// </summary>
        private void SetDefaultBehavior()
        {
            ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = null;
        }
        
        /// <summary>
        /// Removes everything up to and including the first backslash, so "C:\dir\file" becomes
        /// "dir\file". A path with no backslash is returned whole, because IndexOf gives -1 and the
        /// call becomes Substring(0).
        /// </summary>
        protected string AdjustPath(string path)
        {
            return path.Substring(path.IndexOf('\\') + 1);
        }

        /// <summary>
        /// Routes the base class's localization call to the Localize hook, which does nothing
        /// unless a subclass overrides it.
        /// </summary>
        public override void LocalizeText()
        {
            Localize();
        }

        protected virtual void Localize()
        {
        }
     
        private void SetHighContrastMode()
        {
            if (SystemInformation.HighContrast)
            {
                HighContrast();
            }
        }
        
        protected virtual void HighContrast()
        {
        }

        protected virtual void OnLoad(object sender, EventArgs e) 
        {
        }

        protected virtual void OnOkClick(object sender, EventArgs e)
        {
        }

        protected virtual void OnCancelClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes the window Handle, which makes the dialog create its handle if it does not yet
        /// have one.
        /// </summary>
        protected bool IsValidUNCPath(string folderPath)
        {
            return UIControlUtil.IsValidUNCPath(folderPath, Handle);
        }

        // This is for File pattern
        public bool IsValidDirectory(string path)
        {
            return UIControlUtil.IsValidDirectory(path);
        }

        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// High contrast is applied before the subclass hook, so OnLoad sees the adjusted state.
        /// </summary>
        private void OnBaseDialogLoad(object sender, EventArgs e)
        {
            try
            {
                SetHighContrastMode();
                OnLoad(this, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            try
            {
                OnOkClick(sender, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
        
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                OnCancelClick(sender, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion Private Methods
    }
}
