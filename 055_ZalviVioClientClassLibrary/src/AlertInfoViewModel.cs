/*
 * Abstract base for view models that show one alert at a time. It keeps the alert's type, caption,
 * message and exception in an AlertInfo, plus a separate ShowInfo flag. ShowAlert fills the fields
 * and then raises ShowInfo. OkCommand calls the overridable OkAction, which clears ShowInfo. Most
 * setters raise a change notification only when the value actually changes.
 */
using System;

namespace ZalviVio.Client.ClassLibrary {
    public abstract class AlertInfoViewModel : ViewModelBase {

        #region Private Members
        private bool showInfo;
        private AlertInfo alertInfo;
        #endregion

        #region Constructor
        protected AlertInfoViewModel() {
            alertInfo = new AlertInfo();
            // The command parameter is ignored, so any bound parameter has no effect.
            OkCommand = new RelayCommand((param) => OkAction());
        }
        #endregion

        #region Commands
        public RelayCommand OkCommand { get; set; }
        #endregion

        #region Public Properties

        public virtual AlertInfoType AlertType {
            get { return alertInfo.AlertType; }
            set {
                // Returning early on an equal value keeps bindings from getting a notification
                // when nothing changed.
                if (value == alertInfo.AlertType)
                    return;
                else {
                    alertInfo.AlertType = value;
                    RaisePropertyChanged(() => AlertType);
                }
            }
        }

        public virtual string Message {
            get { return alertInfo.Message; }
            set {
                if (value == alertInfo.Message)
                    return;
                else {
                    alertInfo.Message = value;
                    RaisePropertyChanged(() => Message);
                }
            }
        }

        public virtual string Caption {
            get {
                return alertInfo.Caption;
            }
            set {
                if (value == alertInfo.Caption)
                    return;
                else {
                    alertInfo.Caption = value;
                    RaisePropertyChanged(() => Caption);
                }
            }
        }

        public virtual Exception AlertException {
            get {
                return alertInfo.AlertException;
            }
            // Writes Message straight into alertInfo, bypassing the Message setter, so no change
            // notification is raised for either Message or AlertException. A null exception sets
            // Message to an empty string.
            set {
                alertInfo.AlertException = value;
                if (value == null)
                    alertInfo.Message = string.Empty;
                else
                    alertInfo.Message = value.Message;
            }
        }

        public virtual bool ShowInfo {
            get {
                return showInfo;
            }
            set {
                if (value == showInfo)
                    return;
                else {
                    showInfo = value;
                    RaisePropertyChanged(() => ShowInfo);
                }
            }
        }

        #endregion

        #region Public Methods
        public void ShowAlert(AlertInfoType alertInfoType, string caption, string message) {
           
            // ShowInfo is set last, so anything reacting to it already sees the new type, message
            // and caption. If ShowInfo is already true, no ShowInfo notification is raised.
            AlertType = alertInfoType;
            Message = message;
            Caption = caption;
            ShowInfo = true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Virtual so subclasses can add work on OK. The base version only hides the alert.
        /// </summary>
        protected virtual void OkAction() {
            ShowInfo = false;
        }


        #endregion
    }
}
