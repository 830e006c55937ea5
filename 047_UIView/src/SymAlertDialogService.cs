/*
 * Shows a modal alert window built from a severity, description, optional help and resolution
 * text, and exception details. Every overload funnels into the ten-argument Show, which builds a
 * fresh view model carrying the navigator given at construction and binds it to a new window. It
 * parents that window to Owner when one is set, then blocks until the user closes it.
 */
using System;
using System.Windows;
using UI.Common;
using UI.Framework;
using ISymAlertDialogService = UI.Framework.IPelvetroAlertDialogService;
using SymAlertDialogVM = UI.View.PelvetroAlertDialogVM;

namespace UI.View
{
    public class SymAlertDialogService : ISymAlertDialogService
    {
        /// <summary>
        /// Replaced on every Show call, so these hold only the most recent dialog and its view
        /// model.
        /// </summary>
        private SymAlertWindow _alertWindow;
        private SymAlertDialogVM _alertVM;
        private IContentNavigator contentNavigator;

        public SymAlertDialogService(IContentNavigator contentNavigator)
        {
            this.contentNavigator = contentNavigator;
        }

        /// <summary>
        /// Chains to the navigator-only constructor first, then sets Owner so that later dialogs
        /// are parented to this window.
        /// </summary>
        public SymAlertDialogService(IContentNavigator contentNavigator, Window owner)
            : this(contentNavigator)
        {
            this.Owner = owner;
        }

        /// <summary>
        /// Gets or sets navigator.
        /// </summary>
        public IContentNavigator Navigator { get; set; }

        /// <summary>
        /// Gets or sets owner.
        /// </summary>
        public Window Owner { get; set; }

        public void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string moreHelpID, string resolutionHeader, string resolution, string resolutionUrl, Exception details, string title)
        {
            this._alertVM = new SymAlertDialogVM(severity, descriptionHeader, description, moreHelpUrl, moreHelpID, resolution, resolutionHeader, resolutionUrl, details, title) { Navigator = this.contentNavigator };
            this._alertWindow = new SymAlertWindow() { DataContext = this._alertVM, ShowInTaskbar = false };

            // With no owner the window is shown unparented; when Owner is set, the dialog stays
            // above that window.
            if (this.Owner != null)
            {
                this._alertWindow.Owner = this.Owner;
            }

            // ShowDialog blocks the caller until the window closes, so Show returns only after the
            // user dismisses the alert.
            this._alertWindow.ShowDialog();
        }

        public void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string resolutionHeader, string resolution, string resolutionUrl, Exception details, string title)
        {
            // Passes string.Empty as the help ID and forwards every other argument unchanged.
            this.Show(severity, descriptionHeader, description, moreHelpUrl, string.Empty, resolutionHeader, resolution, resolutionUrl, details, title);
        }

        public void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string title)
        {
            // Leaves the help ID and all resolution fields empty and passes no exception details.
            this.Show(severity, descriptionHeader, description, moreHelpUrl, string.Empty, string.Empty, string.Empty, string.Empty, null, title);
        }

        public void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, Exception details, string title)
        {
            // Same as the title-only overload, except that the exception details are kept.
            this.Show(severity, descriptionHeader, description, moreHelpUrl, string.Empty, string.Empty, string.Empty, string.Empty, details, title);
        }
    }
}
