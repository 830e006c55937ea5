/*
 * Shows the properties of one RestorePointItem in read-only form. The constructor builds the
 * controls, clears the value labels and fills the captions from the string table. The Load handler
 * then fills each value from the item. Both steps swallow any exception, so a failure part way
 * leaves the later fields with whatever text they had before. m_CloseButton is both the accept and
 * the cancel button, so Enter and Escape both close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VProAuto;

using UI;
using UI.Forms;


namespace VPro.GaldaLia
{
    public class DlgRecoveryPointProperties : UI.Forms.BaseDialog
    {
        private IProtectorAuto m_Protector;
        private RestorePointItem m_rpItem;

        private System.Windows.Forms.TabControl m_TabControl;
        private System.Windows.Forms.TabPage m_tpGeneral;
        private System.Windows.Forms.Label m_lNameValue;
        private System.Windows.Forms.Label m_lName;
        private System.Windows.Forms.Label m_lCreatedValue;
        private System.Windows.Forms.Label m_lCreated;
        private System.Windows.Forms.Label m_lDateValue;
        private System.Windows.Forms.Label m_lDate;
        private System.Windows.Forms.Label m_lSizeValue;
        private System.Windows.Forms.Label m_lLocationValue;
        private System.Windows.Forms.Label m_lTypeValue;
        private System.Windows.Forms.TextBox m_tbImages;
        private System.Windows.Forms.Label m_lSize;
        private System.Windows.Forms.Label m_lLocation;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label m_lType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private UI.Controls.SymButton m_CloseButton;
        private System.Windows.Forms.Label m_lStatusValue;
        private System.Windows.Forms.Label m_lStatus;


        private System.ComponentModel.IContainer components = null;

        public DlgRecoveryPointProperties(IProtectorAuto protector, RestorePointItem rpItem)
        {
            InitializeComponent();

            m_Protector = protector;
            m_rpItem = rpItem;

            // This clears the designer placeholders, so a Load that stops early shows blanks
            // instead of "*{0}". m_lStatusValue is not in this list and keeps its designer text
            // until Load sets it.
            m_tbImages.Text = "";
            m_lTypeValue.Text = "";
            m_lLocationValue.Text = "";
            m_lSizeValue.Text = "";
            m_lDateValue.Text = "";
            m_lCreatedValue.Text = "";
            m_lNameValue.Text = "";

            // Captions are set once here, because LocalizeText below is empty.
            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // If one lookup throws, the captions after it keep their asterisk-prefixed designer
            // text.
            try
            {
                Text = Resources.StringTable.GetString("UIM_TITLE_POINT_PROPERTIES");
                m_CloseButton.Text = Resources.StringTable.GetString("BUTTON_CLOSE");

                m_tpGeneral.Text = Resources.StringTable.GetString("TAB_GENERAL");
                m_lType.Text = Resources.StringTable.GetString("UIM_LABEL_TYPE");
                m_lLocation.Text = Resources.StringTable.GetString("UIM_LABEL_DESTINATION");
                m_lSize.Text = Resources.StringTable.GetString("UIM_LABEL_SIZE");
                m_lDate.Text = Resources.StringTable.GetString("UIM_LABEL_DATE");
                m_lCreated.Text = Resources.StringTable.GetString("UIM_LABEL_CREATED");
                m_lName.Text = Resources.StringTable.GetString("LABEL_IMAGEJOBPROPERTY_NAME");
                m_lStatus.Text = Resources.StringTable.GetString("MSG_LABEL_STATUS");
            }
            catch
            {}
        }

        private void DlgRecoveryPointProperties_Load(object sender, System.EventArgs e)
        {
            try
            {
                //
                // Image filenames
                //

                string strAllImageFiles = "";

                // For types other than FILE_FOLDER, each image file goes on its own line, and a
                // CRLF follows every entry. For example, files "a" and "b" give "a\r\nb\r\n".
                // FILE_FOLDER items show ImageDescription instead and replace the title that
                // LoadStrings set.
                if (m_rpItem.Type != RestorePointItem.RestorePointType.FILE_FOLDER)
                {
                    foreach (string image in m_rpItem.alImageFiles)
                    {
                        strAllImageFiles += image + "\r\n";
                    }
                }
                else
                {
                    Text = Resources.StringTable.GetString("UIM_TITLE_FF_PROPERTIES");
                    strAllImageFiles = m_rpItem.ImageDescription;
                }

                m_tbImages.Text = strAllImageFiles;

                //
                // Type
                //

                m_lTypeValue.Text = m_rpItem.CreationType;

                //
                // Location
                //

                ToolTip tipLocation = new ToolTip();
                tipLocation.ShowAlways = true;
                // The tooltip lets the full path be read when the label cuts it off. Show also
                // pops the tooltip up at once, at the label's position in the dialog.
                tipLocation.SetToolTip (m_lLocationValue, m_rpItem.Location);
                tipLocation.Show (m_rpItem.Location, this, m_lLocationValue.Location);

                m_lLocationValue.Text = m_rpItem.Location;

                //
                // Size
                //

                ulong uSize = m_rpItem.uSize;

                // A size of zero is shown as the localized "unknown" string instead of being
                // formatted.
                if (uSize > 0)
                {
                    m_lSizeValue.Text = UIMainUtils.GetSizeString(uSize);
                }
                else
                {
                    m_lSizeValue.Text = Resources.StringTable.GetString("MSG_UNKNOWN");
                }

                //
                // Date
                //

                DateTimeString ds = new DateTimeString(m_rpItem.Timestamp);

                // The "f" pattern (long date plus short time) is applied with the fixed format
                // info from VProUtils. The Created label below formats the same timestamp through
                // DateTimeString.
                m_lDateValue.Text = m_rpItem.Timestamp.ToString ("f", VProUtils.GetFixedDateTimeFormatInfo());
                m_lCreatedValue.Text = ds.RecoveryDateString;

                //
                // Name
                //

                ToolTip tipName = new ToolTip();
                tipName.ShowAlways = true;
                tipName.SetToolTip (m_lNameValue, m_rpItem.Name);
                // As with the location, this tooltip is also shown straight away, so two tooltips
                // can pop up when the dialog loads.
                tipName.Show (m_rpItem.Name, this, m_lNameValue.Location);
                m_lNameValue.Text = m_rpItem.Name;

                //
                // Status
                //

                m_lStatusValue.Text = m_rpItem.Status;
            }
            catch (Exception)
            {}
        }


        #region Component Designer generated code

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if ( components != null )
                    components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// The value labels set UseMnemonic to false, so an ampersand in a name, path or status is
        /// shown as itself and not as an access-key marker.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lNameValue = new System.Windows.Forms.Label();
            this.m_lName = new System.Windows.Forms.Label();
            this.m_lCreatedValue = new System.Windows.Forms.Label();
            this.m_lCreated = new System.Windows.Forms.Label();
            this.m_lDateValue = new System.Windows.Forms.Label();
            this.m_lDate = new System.Windows.Forms.Label();
            this.m_lSizeValue = new System.Windows.Forms.Label();
            this.m_lLocationValue = new System.Windows.Forms.Label();
            this.m_lTypeValue = new System.Windows.Forms.Label();
            this.m_tbImages = new System.Windows.Forms.TextBox();
            this.m_lSize = new System.Windows.Forms.Label();
            this.m_lLocation = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_lType = new System.Windows.Forms.Label();
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.m_tpGeneral = new System.Windows.Forms.TabPage();
            this.m_lStatusValue = new System.Windows.Forms.Label();
            this.m_lStatus = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_CloseButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_TabControl.SuspendLayout();
            this.m_tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_CloseButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 372);
            this.BaseButtonBar.Size = new System.Drawing.Size(422, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_TabControl);
            this.ContentArea.Size = new System.Drawing.Size(422, 372);
            // 
            // m_lNameValue
            // 
            this.m_lNameValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lNameValue.Location = new System.Drawing.Point(96, 276);
            this.m_lNameValue.Name = "m_lNameValue";
            this.m_lNameValue.Size = new System.Drawing.Size(296, 23);
            this.m_lNameValue.TabIndex = 15;
            this.m_lNameValue.Text = "*{0}";
            this.m_lNameValue.UseMnemonic = false;
            // 
            // m_lName
            // 
            this.m_lName.Location = new System.Drawing.Point(16, 276);
            this.m_lName.Name = "m_lName";
            this.m_lName.Size = new System.Drawing.Size(80, 24);
            this.m_lName.TabIndex = 14;
            this.m_lName.Text = "*Name:";
            // 
            // m_lCreatedValue
            // 
            this.m_lCreatedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lCreatedValue.Location = new System.Drawing.Point(96, 252);
            this.m_lCreatedValue.Name = "m_lCreatedValue";
            this.m_lCreatedValue.Size = new System.Drawing.Size(296, 23);
            this.m_lCreatedValue.TabIndex = 13;
            this.m_lCreatedValue.Text = "*{0}";
            this.m_lCreatedValue.UseMnemonic = false;
            // 
            // m_lCreated
            // 
            this.m_lCreated.Location = new System.Drawing.Point(16, 252);
            this.m_lCreated.Name = "m_lCreated";
            this.m_lCreated.Size = new System.Drawing.Size(80, 24);
            this.m_lCreated.TabIndex = 12;
            this.m_lCreated.Text = "*Created:";
            // 
            // m_lDateValue
            // 
            this.m_lDateValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDateValue.Location = new System.Drawing.Point(96, 228);
            this.m_lDateValue.Name = "m_lDateValue";
            this.m_lDateValue.Size = new System.Drawing.Size(296, 23);
            this.m_lDateValue.TabIndex = 11;
            this.m_lDateValue.Text = "*{0}";
            this.m_lDateValue.UseMnemonic = false;
            // 
            // m_lDate
            // 
            this.m_lDate.Location = new System.Drawing.Point(16, 228);
            this.m_lDate.Name = "m_lDate";
            this.m_lDate.Size = new System.Drawing.Size(80, 24);
            this.m_lDate.TabIndex = 10;
            this.m_lDate.Text = "*Date:";
            // 
            // m_lSizeValue
            // 
            this.m_lSizeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSizeValue.Location = new System.Drawing.Point(96, 183);
            this.m_lSizeValue.Name = "m_lSizeValue";
            this.m_lSizeValue.Size = new System.Drawing.Size(296, 23);
            this.m_lSizeValue.TabIndex = 8;
            this.m_lSizeValue.Text = "*{0}";
            this.m_lSizeValue.UseMnemonic = false;
            // 
            // m_lLocationValue
            // 
            this.m_lLocationValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lLocationValue.Location = new System.Drawing.Point(96, 112);
            this.m_lLocationValue.Name = "m_lLocationValue";
            this.m_lLocationValue.Size = new System.Drawing.Size(296, 55);
            this.m_lLocationValue.TabIndex = 6;
            this.m_lLocationValue.Text = "*{0}";
            this.m_lLocationValue.UseMnemonic = false;
            // 
            // m_lTypeValue
            // 
            this.m_lTypeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lTypeValue.Location = new System.Drawing.Point(96, 72);
            this.m_lTypeValue.Name = "m_lTypeValue";
            this.m_lTypeValue.Size = new System.Drawing.Size(296, 23);
            this.m_lTypeValue.TabIndex = 3;
            this.m_lTypeValue.Text = "*{0}";
            this.m_lTypeValue.UseMnemonic = false;
            // 
            // m_tbImages
            // 
            this.m_tbImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbImages.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbImages.Location = new System.Drawing.Point(64, 8);
            this.m_tbImages.Multiline = true;
            this.m_tbImages.Name = "m_tbImages";
            this.m_tbImages.ReadOnly = true;
            this.m_tbImages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_tbImages.Size = new System.Drawing.Size(328, 48);
            this.m_tbImages.TabIndex = 0;
            this.m_tbImages.Text = "*Image Files";
            // 
            // m_lSize
            // 
            this.m_lSize.Location = new System.Drawing.Point(16, 183);
            this.m_lSize.Name = "m_lSize";
            this.m_lSize.Size = new System.Drawing.Size(80, 24);
            this.m_lSize.TabIndex = 7;
            this.m_lSize.Text = "*Size:";
            // 
            // m_lLocation
            // 
            this.m_lLocation.Location = new System.Drawing.Point(16, 112);
            this.m_lLocation.Name = "m_lLocation";
            this.m_lLocation.Size = new System.Drawing.Size(80, 24);
            this.m_lLocation.TabIndex = 5;
            this.m_lLocation.Text = "*Location:";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(16, 212);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(376, 8);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(16, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(376, 8);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // m_lType
            // 
            this.m_lType.Location = new System.Drawing.Point(16, 72);
            this.m_lType.Name = "m_lType";
            this.m_lType.Size = new System.Drawing.Size(80, 24);
            this.m_lType.TabIndex = 2;
            this.m_lType.Text = "*Type:";
            // 
            // m_TabControl
            // 
            this.m_TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TabControl.Controls.Add(this.m_tpGeneral);
            this.m_TabControl.Location = new System.Drawing.Point(7, 8);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(408, 355);
            this.m_TabControl.TabIndex = 1;
            // 
            // m_tpGeneral
            // 
            this.m_tpGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.m_tpGeneral.Controls.Add(this.m_lStatusValue);
            this.m_tpGeneral.Controls.Add(this.m_lStatus);
            this.m_tpGeneral.Controls.Add(this.m_lNameValue);
            this.m_tpGeneral.Controls.Add(this.m_lName);
            this.m_tpGeneral.Controls.Add(this.m_lCreatedValue);
            this.m_tpGeneral.Controls.Add(this.m_lCreated);
            this.m_tpGeneral.Controls.Add(this.m_lDateValue);
            this.m_tpGeneral.Controls.Add(this.m_lDate);
            this.m_tpGeneral.Controls.Add(this.m_lSizeValue);
            this.m_tpGeneral.Controls.Add(this.m_lLocationValue);
            this.m_tpGeneral.Controls.Add(this.m_lTypeValue);
            this.m_tpGeneral.Controls.Add(this.m_tbImages);
            this.m_tpGeneral.Controls.Add(this.m_lSize);
            this.m_tpGeneral.Controls.Add(this.m_lLocation);
            this.m_tpGeneral.Controls.Add(this.groupBox3);
            this.m_tpGeneral.Controls.Add(this.groupBox2);
            this.m_tpGeneral.Controls.Add(this.m_lType);
            this.m_tpGeneral.Controls.Add(this.groupBox1);
            this.m_tpGeneral.Controls.Add(this.pictureBox1);
            this.m_tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.m_tpGeneral.Name = "m_tpGeneral";
            this.m_tpGeneral.Size = new System.Drawing.Size(400, 329);
            this.m_tpGeneral.TabIndex = 0;
            this.m_tpGeneral.Text = "*General";
            // 
            // m_lStatusValue
            // 
            this.m_lStatusValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lStatusValue.Location = new System.Drawing.Point(96, 300);
            this.m_lStatusValue.Name = "m_lStatusValue";
            this.m_lStatusValue.Size = new System.Drawing.Size(296, 23);
            this.m_lStatusValue.TabIndex = 17;
            this.m_lStatusValue.Text = "*{0}";
            this.m_lStatusValue.UseMnemonic = false;
            // 
            // m_lStatus
            // 
            this.m_lStatus.Location = new System.Drawing.Point(16, 300);
            this.m_lStatus.Name = "m_lStatus";
            this.m_lStatus.Size = new System.Drawing.Size(80, 24);
            this.m_lStatus.TabIndex = 16;
            this.m_lStatus.Text = "*Status:";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(16, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 8);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = VPro.GaldaLia.Properties.Resources.V2iImage;
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
								BaseButtonBar.SetAutoResize508Button(this.m_CloseButton, true);
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(341, 10);
            this.m_CloseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
            this.m_CloseButton.TabIndex = 3;
            this.m_CloseButton.Text = "*Close";
            this.m_CloseButton.UseVisualStyleBackColor = false;
            // 
            // DlgRecoveryPointProperties
            // 
            this.AcceptButton = this.m_CloseButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(422, 412);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRecoveryPointProperties";
            this.Text = "*Recovery Point Properties";
            this.Load += new System.EventHandler(this.DlgRecoveryPointProperties_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.m_TabControl.ResumeLayout(false);
            this.m_tpGeneral.ResumeLayout(false);
            this.m_tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
