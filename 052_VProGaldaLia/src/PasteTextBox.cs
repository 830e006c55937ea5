/*
 * Intercepts Windows paste messages in a text box whose direct parent is the license page. When
 * the clipboard holds non-empty text, it splits that text on dashes and writes the pieces into the
 * page's four key fields instead of pasting normally. The Part setters on the page then fire each
 * field's own text-change handling.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// A text box that spreads a pasted dash-separated product key
    /// over the four key fields of the license page.
    /// </summary>
    public class PasteTextBox : TextBox
    {
        /// <summary>
        /// Windows message id for a paste request, compared against each incoming message in
        /// WndProc.
        /// </summary>
        private const int WM_PASTE = 0x0302;

        public PasteTextBox()
        {
        }

        [SecurityPermission(SecurityAction.LinkDemand)]
        protected override void WndProc(ref Message m)
        {
            // The as-cast yields null when the box sits on any other parent, and such a box then
            // pastes like a plain TextBox.
            WizPageConsumerLicense page = Parent as WizPageConsumerLicense;
            if (m.Msg == WM_PASTE && page != null)
            {
                // When the clipboard holds no string, this is null and the paste falls through to
                // default handling.
                string strPaste = Clipboard.GetDataObject().GetData(typeof(string)) as string;
                if (strPaste != null && strPaste.Length > 0)
                {
                    strPaste = strPaste.Trim();
                    string[] parts = strPaste.Split('-');
                    // Only a trimmed text with exactly four pieces is spread out, e.g.
                    // "AB-1234-5678-901234". A text like "AB-1234" gives two pieces, so no field
                    // changes, yet the return below still consumes the paste.
                    if (parts.Length == 4)
                    {
                        // An empty piece, as in "AB--5678-901234", leaves that field's current
                        // text untouched.
                        if (parts[0].Length > 0)
                        {
                            page.Part1 = parts[0];
                        }
                        if (parts[1].Length > 0)
                        {
                            page.Part2 = parts[1];
                        }
                        if (parts[2].Length > 0)
                        {
                            page.Part3 = parts[2];
                        }
                        if (parts[3].Length > 0)
                        {
                            page.Part4 = parts[3];
                        }
                    }
                    return;
                }
            }

            // Every other message reaches here, as do pastes outside the license page or with an
            // empty or non-string clipboard.
            base.WndProc(ref m);
        }
    }
}
