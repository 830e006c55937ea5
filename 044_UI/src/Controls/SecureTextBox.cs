using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;

namespace UI.Controls
{
    /// <summary>
    /// The characters live only in a SecureString. Text holds just one PasswordChar per character,
    /// so the text box never contains the real characters.
    /// </summary>
    public sealed class SecureTextBox : TextBox
    {
        #region Declarations

        private const int WM_PASTE = 0x302;
        private System.ComponentModel.IContainer components;
        private SecureString secureText;
        private bool isTextModified;

        #endregion

        #region Constructors
        /// <summary>
        /// Create an instance of the secure text box.
        /// </summary>
        public SecureTextBox()
        {
            this.InitializeComponent();
            this.secureText = new SecureString();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Secure string to keep all the characters.
        /// </summary>
        public SecureString SecureText
        {
            get
            {
                return this.secureText;
            }
            // Replacing the SecureString does not dispose the old one, and the display is redrawn
            // to match the new length.
            set
            {
                this.secureText = value;
                ResetDisplayCharacters(0);
            }
        }
        #endregion

        #region Event Overridings
        /// <summary>
        /// Intercept control characters and alphanumberic characters so that we can hide the values
        /// </summary>
        /// <param name="e">Event arguments to extract the character</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            SecureString cachedSecureString = null;
            try
            {
                // A copy is taken before editing so a failed edit, such as a bad index, can be
                // undone by putting the copy back. On success the copy is never disposed.
                cachedSecureString = SecureText.Copy();
                if (e.KeyChar == (char)Keys.Back)
                {
                    // Until the user first edits, the whole content is treated as replaced:
                    // Backspace clears everything, and a typed character resets the box to just
                    // that character.
                    if (this.isTextModified)
                    {
                        HandleBackspace();
                    }
                    else
                    {
                        SecureText.Clear();
                        ResetDisplayCharacters(0);
                    }
                }
                else if (!char.IsControl(e.KeyChar))
                {
                    if(this.isTextModified)
                    {
                        HandleNewCharacter(e.KeyChar);
                    }
                    else
                    {
                        // The first keystroke clears anything already there and inserts at 0,
                        // so the new character replaces an existing value.
                        SecureText.Clear();
                        SecureText.InsertAt(0, e.KeyChar);
                        ResetDisplayCharacters(1);
                    }
                }
            }
            catch (Exception)
            {
                if (cachedSecureString != null)
                {
                    this.SecureText = cachedSecureString;
                }
            }
            base.OnKeyPress (e);
            // Handled is set after the base call so the real character never reaches the native
            // box. Every keypress other than an ignored control character counts as an edit.
            e.Handled = true;
            if (!char.IsControl(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                this.isTextModified = true;
            }
        }


        /// <summary>
        /// Intercept control characters and alphanumberic characters so that we can hide the values
        /// </summary>
        /// <param name="e">Event arguments to extract the key</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            SecureString cachedSecureString = null;
            try
            {
                cachedSecureString = SecureText.Copy();
                // Ctrl+V is handled here, and SuppressKeyPress stops a stray character. A WM_PASTE
                // message is caught in WndProc.
                if (e.Control == true && e.KeyCode == Keys.V)
                {
                    HandlePaste();
                    e.SuppressKeyPress = true;
                }
                else
                {
                    if (this.isTextModified == true)
                    {
                        if(e.KeyCode == Keys.Delete)
                        {
                            HandleDelete();
                        }
                    }
                    else
                    {
                        if (e.KeyCode == Keys.Delete)
                        {
                            ResetDisplayCharacters(0);
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (cachedSecureString != null)
                {
                    this.SecureText = cachedSecureString;
                }
            }
            // Escape and Return are marked handled so they add nothing to the box.
            if (IsIgnorableKey(e.KeyCode) == true)
            {
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // This disposes whatever SecureString the property currently holds, including one
                // a caller assigned.
                if (this.SecureText != null)
                {
                    this.SecureText.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Overriden in order to do nothing when text is changed for design-time.
        /// </summary>
        /// <param name="e">Provides information about the event.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // TextChanged is not raised until the user edits, so setting the display text during
            // setup raises no event.
            if(this.isTextModified == false)
            {
                return;
            }
            base.OnTextChanged (e);
        }

        /// <summary>
        /// Catch the paste event so that we can modify the text and reset the display characters.
        /// </summary>
        /// <param name="m">Windows Message</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // WM_PASTE is consumed and never passed to the base, so the clipboard text never lands
            // in Text directly.
            if (m.Msg == WM_PASTE)
            {
                SecureString cachceSecureString = null;
                try
                {
                    cachceSecureString = SecureText.Copy();
                    HandlePaste();
                }
                catch (Exception)
                {
                    if (cachceSecureString != null)
                    {
                        this.SecureText = cachceSecureString;
                    }
                }
            }
            else
            {
                base.WndProc (ref m);
            }
        } 
        #endregion

        #region Private Characteristics

        #region Helper Methods Used To Edit Characters

        /// <summary>
        /// Handles addition of new characters.
        /// </summary>
        /// <param name="character">The new character to be inserted</param>
        private void HandleNewCharacter(char character)
        {
            // The selection is deleted first, so the new character replaces it at SelectionStart.
            if (this.SelectionLength > 0)
            {
                ClearSelectedCharacters();
            }

            SecureText.InsertAt(this.SelectionStart, character);
            ResetDisplayCharacters(this.SelectionStart + 1);
        }

        /// <summary>
        /// /// Clear the selected contents.
        /// </summary>
        private void ClearSelectedCharacters()
        {
            // RemoveAt is called at the same index repeatedly, because each removal shifts the
            // next selected character down to that index.
            for (int characterCount = 0; 
                characterCount < this.SelectionLength; characterCount++)
            {
                SecureText.RemoveAt(this.SelectionStart);
            }
        }

        /// <summary>
        /// Handles delete of characters.
        /// </summary>
        private void HandleBackspace()
        {
            int cursorPosition = this.SelectionStart;
            if (this.SelectionLength > 0)
            {
                ClearSelectedCharacters();
            }
            else if (this.SelectionStart > 0)
            {
                cursorPosition = this.SelectionStart - 1;
                SecureText.RemoveAt(cursorPosition);
            }
            ResetDisplayCharacters(cursorPosition);
        }

        /// <summary>
        /// Handle deletion of characters
        /// </summary>
        private void HandleDelete()
        {
            if (this.SelectionLength > 0)
            {
                ClearSelectedCharacters();
            }
            else if (this.SelectionStart < this.Text.Length)
            {
                SecureText.RemoveAt(this.SelectionStart);
            }
            ResetDisplayCharacters(this.SelectionStart);
        }

        /// <summary>
        /// Resets the text based on the characters from the SecureString and moves the
        /// cursor to the requested position
        /// </summary>
        /// <param name="cursorPosition">Cursor position after the reset operation</param>
        private void ResetDisplayCharacters(int cursorPosition)
        {
            // Setting Text resets the caret, so it is put back afterwards. The position must not
            // exceed the new length.
            this.Text = new string(PasswordChar, SecureText.Length);
            this.SelectionStart = cursorPosition;
        }

        /// <summary>
        /// Check if the key is to be processed
        /// </summary>
        /// <param name="key">Key information</param>
        /// <returns>Whether or not the key is to be ignored</returns>
        private bool IsIgnorableKey(Keys key)
        {
            return (key == Keys.Escape || key == Keys.Return);
        }

        /// <summary>
        /// Paste the text
        /// </summary>
        private void HandlePaste()
        {
            if (Clipboard.ContainsText())
            {
                int insertAtPosition = 0;
                // Before the first edit, a paste goes in at 0 and the selection is left as is.
                if (this.isTextModified == true)
                {
                    if (this.SelectionLength > 0)
                    {
                        ClearSelectedCharacters();
                    }
                    insertAtPosition = this.SelectionStart;
                }

                string text = Clipboard.GetText();
                for (int stringIndex = 0; stringIndex < text.Length; stringIndex++)
                {
                    char character = text[stringIndex];
                    // Characters equal to PasswordChar are skipped, so a pasted mask string adds
                    // nothing.
                    if (character != PasswordChar)
                    {
                        SecureText.InsertAt(insertAtPosition++, character);
                    }
                }
                ResetDisplayCharacters(insertAtPosition);
                this.isTextModified = true;
            }
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            PasswordChar = '*';
            this.ResumeLayout(false);
        }
        #endregion
    } // SecureTextBox class

} // end of UI.Controls namespace
