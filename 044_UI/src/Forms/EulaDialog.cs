using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Controls;
using System.IO;
using System.Drawing.Printing;

namespace UI.Forms
{
	/// <summary>
	/// Summary description for Eula.
	/// </summary>
	public class EulaDialog : BaseDialog 
	{
		private System.Windows.Forms.RichTextBox rtbEula;
		private UI.Controls.SymButton btnClose;
		private UI.Controls.SymButton btnPrint;
		/// <summary>
		/// Holds the wrapped text between PrintPage calls, so each page resumes where the last one
		/// stopped; null means the next page starts a new print job.
		/// </summary>
		private TextReader textToPrint;
		private Font printFont;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the EulaDialog class.
        /// </summary>
        /// <param name="licAgreement">The license agreement text.</param>
		public EulaDialog(string licAgreement) 
		{
			InitializeComponent();

			// Load in the language specific license file.
			rtbEula.Text = licAgreement;
			rtbEula.Font = UI.Themes.Enterprise.AboutBox.EULATextFont;
			this.Size = UI.Themes.Enterprise.AboutBox.EULAFormSize(this.Size);

			//Excluding these controls because we have alt text on the button 
			//labels and the localized strings do not match the alt text.
			ExcludeControlFromLocalization(btnClose);
			ExcludeControlFromLocalization(btnPrint);
		}

		/// <summary>
		/// Localizes the static text for this dialog.
		/// </summary>
		protected override void  LocalizeStaticText()
		{
			base.LocalizeStaticText();

			btnClose.Text = Resources.StringTable.GetString("BUTTON_CLOSE");
			btnPrint.Text = Resources.StringTable.GetString("BUTTON_EULA_PRINT");

			// Buttons are realigned after their text changes, since localized labels can differ in
			// width.
			ButtonAligner ba = new ButtonAligner();
			ba.AddControl(btnPrint);
			ba.AddControl(btnClose);
			ba.Layout();
		}

        /// <summary>
        /// Handles the PrintPage event that is raised for each page
        /// during the printing process.
        /// PrintPage is raised when the output to print for the current page is needed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="ev">The event data for the page to be printed.</param>
		private void OnPagePrintEvent(object sender, PrintPageEventArgs ev)
		{
			float linesPerPage = 0;
			float yPos = 0;
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line = null;
            
			// Calculate the number of lines per page.
			linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
 
			// Iterate over the file, printing each line.
			if (textToPrint == null)
			{
				// Built on the first page only, because wrapping needs the printer's Graphics and
				// margin bounds, which exist only inside the event.
				textToPrint = new StringReader(GetWordWrappedTextToPrint(rtbEula.Text, printFont, ev.Graphics, ev.MarginBounds));
			}
            // Testing count first stops a line being read and then dropped when the page is
            // already full.
            while (count < linesPerPage && ((line = textToPrint.ReadLine()) != null))
			{
				yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
				count++;
			}
            // If there are more data to print, then indicate so.
            // If there is no more data to print, then indicate so.
			if (line != null)
			{
				ev.HasMorePages = true;
			}
			else
			{
				ev.HasMorePages = false;
				// Clearing this lets a later Print click wrap the text again from the start
				// instead of reusing a spent reader.
				textToPrint = null;
			}
		}

		private string GetWordWrappedTextToPrint(string textToPrint, Font printFont, Graphics graphics, Rectangle marginBounds)
		{
			//the wordwrapping logic goes here, create a return string
			string wordWrappedFinalString = "";
			ArrayList wordWrappedLineStringArray = new ArrayList();
			TextReader readTxt = new StringReader(textToPrint);
			while (true)
			{
				string unWrappedLineString = readTxt.ReadLine();
				if (unWrappedLineString == null) break;

				// Blank lines are kept as-is so paragraph spacing survives, since wrapping an
				// empty string yields no lines.
				if (unWrappedLineString == "")
				{
					//save the blank line.
					wordWrappedLineStringArray.Add(unWrappedLineString);
					continue;
				}   //end if

                //otherwise add the unWrapped line, we don't need to trim
                foreach (string wrappedLineString in CreateWordWrapArray(unWrappedLineString, printFont, graphics, marginBounds))
                {
                    wordWrappedLineStringArray.Add(wrappedLineString.TrimStart(new char[] { }));
                } //end for loop
            }
            foreach (string wline in wordWrappedLineStringArray)
            {
                wordWrappedFinalString += wline;
                wordWrappedFinalString += "\r\n";
			}//end for loop
			return wordWrappedFinalString;
		}


		/// <summary>
		/// Splits one line into pieces no wider than the margin, breaking at the last whitespace
		/// that fits, or mid-word when none does. Returns null if measuring throws.
		/// </summary>
		private ArrayList CreateWordWrapArray(string text, Font printFont, Graphics graphics, Rectangle marginBounds)
		{
			ArrayList wrappedLines = null;
			string workingText = text;

			try
			{
				wrappedLines = new ArrayList();

				while (workingText.Length > 0)
				{
					//check if the workingText passed in, wraps within the field
					SizeF sizeMeasured = graphics.MeasureString(workingText, printFont);
					//if it does wrap, remove the last word and try again else we are done wrapping return the wrappedlines string array
					if (sizeMeasured.Width > marginBounds.Width)
					{
						int charFitCount;
						// Shrinks the candidate one character at a time until the prefix fits the
						// margin width.
						for (charFitCount = workingText.Length - 1; charFitCount >= 0; charFitCount--)
						{
							sizeMeasured = graphics.MeasureString(workingText.Substring(0, charFitCount), printFont);
							if (sizeMeasured.Width <= marginBounds.Width)
							{
								int lastWhiteSpaceCharIndex = workingText.LastIndexOfAny(new char[] { ' ', '\t', '\r', '\n' }, charFitCount);

								//if there are white space chars, recalculate charFitCount to the lastWhiteSpace otherwise use it as is
								if (lastWhiteSpaceCharIndex > 0)
								{
									wrappedLines.Add(workingText.Substring(0, lastWhiteSpaceCharIndex));
									// The whitespace stays at the start of the remainder and is
									// measured with the next piece.
									workingText = workingText.Substring(lastWhiteSpaceCharIndex);
									break;
								}
								else
								{
									wrappedLines.Add(workingText.Substring(0, charFitCount));
									workingText = workingText.Substring(charFitCount);
									break;
								}
							}
						} //end for-loop
					}
					//found our first wrapped string
					else
					{
						wrappedLines.Add(workingText);
						workingText = "";
					}
				} //end while ( workingText.Length > 0 )

				return wrappedLines;
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				wrappedLines = null;
			}
		}//end CreateWordWrapArray

        /// <summary>
        /// Event handler for Close button click.
        /// </summary>
		private void OnClickCloseButton(object sender, System.EventArgs e) 
		{
			this.Close();
		}

        /// <summary>
        /// Event handler for Print button click.
        /// </summary>
		private void OnClickPrintButton(object sender, System.EventArgs e)
		{
			try
			{
				// Pages print in the same font shown on screen, so the wrapped output matches the
				// dialog.
				printFont = rtbEula.Font;

				// Gives 100 on each side in hundredths of an inch, that is one-inch margins.
				Rectangle margins = new Rectangle(100,100,100,100);

				// The PrintDocument is used to specify the PrintPage event handler.
				PrintDocument pd = new PrintDocument();
				pd.PrintPage += new PrintPageEventHandler(OnPagePrintEvent);
				pd.DefaultPageSettings.Margins = new Margins(margins.X, margins.Y, margins.Width, margins.Height);
				pd.Print();
			}
			catch(Exception ex)
			{
                AlertDialog.Show(ex.Message);
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.  Do not
        /// modify its contents with the code editor as it maintains the designer
        /// state.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbEula = new System.Windows.Forms.RichTextBox();
            this.btnPrint = new UI.Controls.SymButton();
            this.btnClose = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnClose);
            this.BaseButtonBar.Controls.Add(this.btnPrint);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 283);
            this.BaseButtonBar.Size = new System.Drawing.Size(492, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.rtbEula);
            this.ContentArea.Size = new System.Drawing.Size(492, 283);
            // 
            // rtbEula
            // 
            this.rtbEula.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.rtbEula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbEula.Location = new System.Drawing.Point(0, 0);
            this.rtbEula.Name = "rtbEula";
            this.rtbEula.ReadOnly = true;
            this.rtbEula.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbEula.Size = new System.Drawing.Size(492, 283);
            this.rtbEula.TabIndex = 0;
            this.rtbEula.Text = "";
            // 
            // btnPrint
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnPrint, true);
            this.btnPrint.AutoSize = true;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrint.Location = new System.Drawing.Point(333, 8);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 24);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "*Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.OnClickPrintButton);
            // 
            // btnClose
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnClose, true);
            this.btnClose.AutoSize = true;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnClose.Location = new System.Drawing.Point(414, 8);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "*Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.OnClickCloseButton);
            // 
            // EulaDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(492, 323);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EulaDialog";
            this.Text = "CAPTION_LICAGREE";
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
