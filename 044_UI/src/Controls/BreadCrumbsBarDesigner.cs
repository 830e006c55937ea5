using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace UI.Controls
{
    /// <summary>
    /// A delegate for the BreadCrumbClicked event.
    /// </summary>
    public delegate void BreadCrumbClickedHandler(object sender, LinkLabel breadCrumb);

    /// <summary>
    /// A delegate for the BreadCrumbsVisibleChanged event.
    /// </summary>
    public delegate void BreadCrumbVisibleChangedHandler(object sender, LinkLabel breadCrumbs);
    
    /// <summary>
    /// This designer removes some members for a neater designview.
    /// </summary>
    class BreadCrumbsBarDesigner : ControlDesigner
    {
        /// <summary>
        /// Hides these properties from the Properties window. BackColor and Font are reset from the
        /// theme on every paint anyway. IDictionary.Remove leaves the dictionary unchanged for a
        /// missing key, so listing a name that is absent does no harm.
        /// </summary>
        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            // Remove following properties...
            properties.Remove("BackColor");
            properties.Remove("Font");
            properties.Remove("BackgroundImage");
            properties.Remove("BackgroundImageLayout");
            properties.Remove("BorderStyle");
            properties.Remove("ForeColor");
            properties.Remove("AutoSize");
            properties.Remove("AutoRelocate");
            properties.Remove("AutoScroll");
            properties.Remove("AutoScrollMargin");
            properties.Remove("AutoScrollMinSize");
            properties.Remove("MaximumSize");
            properties.Remove("MinimumSize");
        }
       
    } // class BreadCrumbsBarDesigner
}
