/*
 * Builds a help-and-support dialog that shows a grid of clickable help items, each of which opens
 * product help or a web address. The constructor runs the designer layout, then LoadStrings, then
 * CreateUAHelpItems, and only then copies the finished list into the table panel.
 * CreateUAHelpItems chooses each address from one of two string sets by
 * GaldaLiaConfig.UseConsumerURLs and leaves out any item whose address fails IsUrlValid. The
 * shared list uaHelpItemList lets UpdateUrl change an item's address after construction, and the
 * click handler reads that address only at click time, so an update takes effect on the next
 * click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Security.Permissions;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using UI.Themes;

namespace VPro.GaldaLia
{
    public partial class DlgUserAssistance : BaseDialog
    {
        /// <summary>
        /// Items in the order they were added, which is the order they fill the table cells; the
        /// list is null until CreateUAHelpItems runs.
        /// </summary>
        private List<UCtrlUserAssistanceItem> uaHelpItemList; 

        public DlgUserAssistance()
        {
            // Must run before LoadStrings, which sets images on controls created here.
            this.InitializeComponent();
            this.LoadStrings();

            // Remove the button bar from the content area
            // since this is a passive dialog.
            ContentArea.Controls.Remove( BaseButtonBar );

            // Create Items
            this.CreateUAHelpItems();

            // Load the Help Items in the table
            if( uaHelpItemList != null && uaHelpItemList.Count > 0)
            {
                // The panel fills its two designer columns left to right, row by row, so list
                // order decides placement.
                this.userAssistanceTableLayoutPanel.Controls.AddRange( uaHelpItemList.ToArray() );
            }
        }

        /// <summary>
        /// Wraps the passed handler in a new delegate, so the handler receives whatever sender the
        /// item raises; OnLaunchUrlHelpItemClick acts only when that sender is a
        /// UCtrlUserAssistanceItem.
        /// </summary>
        private void AddHelpItem( string name, Image icon, string header, string description, string sURL, EventHandler hEvent )
        {
            // The name is the key UpdateUrl matches on; duplicates are not checked, and UpdateUrl
            // changes only the first match.
            UCtrlUserAssistanceItem newItem = new UCtrlUserAssistanceItem( name );
            newItem.Header = header;
            newItem.Description = description;
            newItem.HelpItemIcon = icon;
            newItem.URL = sURL;

            newItem.OnItemClick += new EventHandler( hEvent.Invoke );
            uaHelpItemList.Add( newItem );
        }

        private void CreateUAHelpItems()
        {
            // The list is created here, so it exists only once this method has run.
            uaHelpItemList = new List<UCtrlUserAssistanceItem>();

            // Product Help
            AddHelpItem( "Product_Help", Properties.Resources.Product_Help,
                Resources.StringTable.GetString( "UA_PRODUCT_HELP_LINK" ), Resources.StringTable.GetString( "UA_PRODUCT_HELP_DESC" ), 
                null, new EventHandler( this.OnProductHelpItemClick ) );

            // User Forums
            string sURL = null;
            // The same flag picks the key set for every item below; sURL is reused and overwritten
            // for each item.
            if( GaldaLiaConfig.UseConsumerURLs )
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_USER_FORUM_GHOST" );
            }
            else
            {
                sURL = VProUtils.GetString( WebUtility.HtmlDecode("PRODUCT_URL_USER_FORUM_BACKUP_EXEC") );
            }

            // An item whose lookup gives null or a one-character string is left out entirely, so
            // the table can hold fewer items than are listed here.
            if( this.IsUrlValid( sURL ) )
            {
                AddHelpItem( "User_Forum", Properties.Resources.UserForums,
                    Resources.StringTable.GetString( "UA_USER_FORUM_LINK" ), Resources.StringTable.GetString( "UA_USER_FORUM_DESC" ), 
                    sURL, new EventHandler( this.OnLaunchUrlHelpItemClick ) );
            }

            // Users Guide
            if( GaldaLiaConfig.UseConsumerURLs )
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_USERS_GUIDE_GHOST" );
            }
            else
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_USERS_GUIDE_BACKUP_EXEC" );
            }

            if( this.IsUrlValid( sURL ) )
            {
                AddHelpItem( "Users_Guide", Properties.Resources.UsersGuide,
                    Resources.StringTable.GetString( "UA_USERS_GUIDE_LINK" ), 
                    Resources.StringTable.GetString( "UA_USERS_GUIDE_DESC" ), 
                    sURL, new EventHandler( this.OnLaunchUrlHelpItemClick ) );
            }

            // Product Videos
            if( GaldaLiaConfig.UseConsumerURLs )
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_PRODUCT_VIDEOS_GHOST" );
            }
            else
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_PRODUCT_VIDEOS_SSR" );
            }

            if( this.IsUrlValid( sURL ) )
            {
                // This name contains a space, unlike the others, so UpdateUrl must be given it
                // exactly as written.
                AddHelpItem( "Product Videos", Properties.Resources.TechCenter,
                    Resources.StringTable.GetString( "UA_PRODUCT_VIDEOS_LINK" ), 
                    Resources.StringTable.GetString( "UA_PRODUCT_VIDEOS_DESC" ), 
                    sURL, new EventHandler( this.OnLaunchUrlHelpItemClick ) );
            }

            // Knowledge Base
            if( GaldaLiaConfig.UseConsumerURLs )
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_KNOWLEDGE_BASE_GHOST" );
            }
            else
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_KNOWLEDGE_BASE_BACKUP_EXEC" );
            }

            if( this.IsUrlValid( sURL ) )
            {
                AddHelpItem( "Knowledge_Base", Properties.Resources.Knowledge_Base,
                    Resources.StringTable.GetString("UA_KNOWLEDGE_BASE_LINK"), Resources.StringTable.GetString("UA_KNOWLEDGE_BASE_DESC"), 
                    sURL, new EventHandler( this.OnLaunchUrlHelpItemClick ) );
            }

            // White Papers
            if( GaldaLiaConfig.UseConsumerURLs )
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_WHITE_PAPERS_GHOST" );
            }
            else
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_WHITE_PAPERS_BACKUP_EXEC" );
            }

            if( this.IsUrlValid( sURL ) )
            {
                AddHelpItem( "White_Papers", Properties.Resources.WhitePaper, 
                    Resources.StringTable.GetString( "UA_WHITE_PAPERS_LINK" ), Resources.StringTable.GetString( "UA_WHITE_PAPERS_DESC" ), 
                    sURL, new EventHandler( this.OnLaunchUrlHelpItemClick ) );
            }

            // Tech Support
            if( GaldaLiaConfig.UseConsumerURLs )
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_TECHNICAL_SUPPORT_GHOST" );
            }
            else
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_TECHNICAL_SUPPORT_BACKUP_EXEC" );
            }

            if( this.IsUrlValid( sURL ) )
            {
                AddHelpItem( "Technical_Support", Properties.Resources.TechSupport,
                    Resources.StringTable.GetString("UA_TECHNICAL_SUPPORT_LINK"), Resources.StringTable.GetString("UA_TECHNICAL_SUPPORT_DESC"), 
                    sURL, new EventHandler( this.OnLaunchUrlHelpItemClick ) );
            }

            // Customer Service
            if( GaldaLiaConfig.UseConsumerURLs )
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_CUSTOMER_SERVICE_GHOST" );
            }
            else
            {
                sURL = VProUtils.GetString( "PRODUCT_URL_CUSTOMER_SERVICE_BACKUP_EXEC" );
            }

            if( IsUrlValid( sURL ) )
            {
                AddHelpItem( "Customer_Service", Properties.Resources.CustomerService,
                    Resources.StringTable.GetString("UA_CUSTOMER_SERVICE_LINK"), Resources.StringTable.GetString("UA_CUSTOMER_SERVICE_DESC"), 
                    sURL, new EventHandler( this.OnLaunchUrlHelpItemClick ) );
            }
        }

        /// <summary>
        /// Update a url by name.
        /// Some urls are loaded later, but during construction. We add the items
        /// only if we actually have a url for the item.
        /// We can use this function to update a url for an item that has already been
        /// added to the dialog.
        /// </summary>
        public void UpdateUrl( string sName, string sUrl )
        {
            // Linear search that stops at the first matching name; an unknown name changes
            // nothing. No item is added here, so an item skipped earlier for lacking an address
            // cannot be brought back this way.
            foreach( UCtrlUserAssistanceItem item in uaHelpItemList )
            {
                if( item.Name == sName )
                {
                    item.URL = sUrl;
                    return;
                }
            }
        }

        /// <summary>
        /// Determine whether a url is valid. Set this up so it can be more
        /// advanced later on.
        /// </summary>
        private bool IsUrlValid( string sURL )
        {
            // Only null and length are checked: null or "a" gives false, while "ab" gives true
            // with no format check.
            if( sURL == null || sURL.Length < 2 )
            {
                return false;
            }

            return true;
        }

        #region BaseDialog Members

        public override void LocalizeText()
        {
        }

        #endregion

        protected virtual void LoadStrings()
        {
            this.mainDlgPictureBox.Image = Properties.Resources.UA_Window;
            // Replaces the designer's placeholder title with the string-table text.
            this.Text = Resources.StringTable.GetString("USER_ASSISTANCE_TITLE");

            // The logo box has SizeMode AutoSize, so its size follows the returned image rather
            // than the designer's 128x30.
            this.m_pbProductLogo.Image = Enterprise.GetProductLogo( Enterprise.LogoSize.Normal );

            // Makes the logo a child of the background picture box, so its Transparent back color
            // shows that box. The box is docked at the origin, so the logo's coordinates keep the
            // same position.
            mainDlgPictureBox.Controls.Add(m_pbProductLogo);
        }

        [SecurityPermissionAttribute( SecurityAction.LinkDemand)]
        protected virtual void OnProductHelpItemClick( object sender, System.EventArgs e)
        {
            // Opens product help with an empty topic string.
            HelpProvider.DisplayHelp( string.Empty );
        }

        [SecurityPermissionAttribute( SecurityAction.LinkDemand )]
        protected virtual void OnLaunchUrlHelpItemClick( object sender, System.EventArgs e)
        {
            // The sender is expected to be the clicked item; any other sender is ignored.
            UCtrlUserAssistanceItem itemTag = sender as UCtrlUserAssistanceItem;
            if( itemTag != null )
            {
                // The address is read now, so a value set through UpdateUrl after construction is
                // the one opened; null or empty does nothing.
                string sUrl = itemTag.URL;
                if( ( sUrl != null) && ( sUrl.Length > 0) )
                {
                    try
                    {
                        // The address is handed to the operating system to open, and any exception
                        // is swallowed, so a failed launch leaves the dialog open with no message.
                        System.Diagnostics.Process.Start( sUrl );
                    }
                    catch {}
                }
            }
        }

        /// <summary>
        /// The Cancel button sits off-screen at -1000,-1000 but is the form's CancelButton, so
        /// pressing Escape triggers its click and this handler closes the dialog.
        /// </summary>
        void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        void m_pbProductLogo_Click(object sender, System.EventArgs e)
        {
            // When the lookup gives null or empty, clicking the logo does nothing.
            string sUrl = VProUtils.GetProductLogoUrl( );
            if ( string.IsNullOrEmpty( sUrl ) )
                return;

            try
            {
                // As with the help items, a failure to open the address is swallowed without
                // notice.
                System.Diagnostics.Process.Start(sUrl);
            }
            catch
            {}			
        }
    }
}
