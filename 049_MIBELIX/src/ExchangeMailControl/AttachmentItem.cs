/*
 * Shows one mail attachment as a list view row. Assigning Attachment sets the row text to a
 * formatted name with size and picks a system icon looked up by file name. For an attached email
 * message, both the name and the file name come from the message's subject, which is read through
 * the shim and cached. RestoreAttachment reads the attached message through the same shim call and
 * writes it to the given file.
 */
using System.Windows.Forms;

using ShimLibrary;
using MIBELIX.UIControl;

namespace MIBELIX.ExchangeMailControl
{
    sealed class AttachmentItem : ListViewItem
    {
        #region Member Variables

        /// <summary>
        /// Null until Attachment is set, and every other property reads it, so Attachment has to be
        /// assigned before any of them is used.
        /// </summary>
        private ManagedAttachment attachment;
        private string subject = string.Empty;

        #endregion

        #region Properties

        public ManagedAttachment Attachment
        {
            get { return attachment; }
            // Text and ImageIndex are computed only here, so they reflect the attachment's data at
            // the moment of assignment and are not refreshed later.
            set
            {
                attachment = value;
                this.Text = FormattedName;
                this.ImageIndex = AttachmentImageIndex;
            }
        }

        public string FileName
        {
            get
            {
                string temp = attachment.Name;
                // An attached message uses its subject plus ".msg", for example subject "Report"
                // gives "Report.msg", so the icon lookup in AttachmentImageIndex resolves by that
                // extension.
                if (IsEmailMessage)
                {
                    temp = this.Subject + ".msg";
                }
                else if (string.IsNullOrEmpty(temp))
                {
                    temp = MIBELIX.UIControl.Properties.Resources.UnknownAttachment;
                }
                return temp;
            }
        }

        public string Size
        {
            get { return StreamUtil.FormatSize(attachment.Size); }
        }

        public string FormattedName
        {
            get 
            {
                string temp = attachment.Name;
                if (IsEmailMessage)
                {
                    temp = this.Subject;
                }
                else if (string.IsNullOrEmpty(temp))
                {
                    temp = MIBELIX.UIControl.Properties.Resources.UnknownAttachment;
                }

                // The Attachment resource is used as a format string, filled with the chosen name
                // and the human-readable size from StreamUtil.FormatSize.
                return string.Format(MIBELIX.UIControl.Properties.Resources.Attachment, temp, this.Size);
            }
        }

        public int AttachmentImageIndex
        {
            get
            {
                // Keyed by FileName, so a nameless attachment that is not a message is looked up
                // by the UnknownAttachment text.
                return MIBELIX.UIControl.SysImageList.Instance.ImgList.IconIndex(this.FileName);
            }
        }

        public bool IsHidden
        {
            get { return attachment.IsHidden; }
        }

        public bool IsSupported
        {
            get
            {
                return attachment.IsSupported;
            }
        }

        public bool IsEmailMessage
        {
            get
            {
                return attachment.IsEmailMessage;
            }
        }

        public string Subject
        {
            get
            {
                // Only a non-empty subject is cached, so when the lookup fails or the message has
                // an empty subject, every read repeats the shim call.
                if (string.IsNullOrEmpty(subject))
                {
                    ShimError errorCode = new ShimError();
                    ManagedMailMessage attachedMessage = attachment.GetAttachedMessage(ref errorCode);
                    // A non-zero m_errorCode means the message could not be read, and the subject
                    // stays empty.
                    if (errorCode.m_errorCode == 0)
                    {
                        subject = attachedMessage.Subject;
                    }
                    attachedMessage.Dispose();
                }

                return subject;
            }
        }       

        #endregion

        #region Public Methods

        /// <summary>
        /// Saves the attached message to the given file; throws when the attached message cannot
        /// be read.
        /// </summary>
        public void RestoreAttachment(string filename)
        {
            ShimError errorCode = new ShimError();
            ManagedMailMessage attachedMessage = attachment.GetAttachedMessage(ref errorCode);
            // On a shim error the message object is released before the exception is raised, and
            // the error code is carried in the exception text.
            if (errorCode.m_errorCode != 0)
            {
                attachedMessage.Dispose();
                throw new System.Exception("The attached message could not be read: error " + errorCode.m_errorCode);
            }
            attachedMessage.RestoreMessage(filename);
            attachedMessage.Dispose();
        }        

        #endregion
    }
}
