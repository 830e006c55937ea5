namespace UI.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap AboutBoxBackGround
        {
            get
            {
                object obj2 = ResourceManager.GetObject("AboutBoxBackGround", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap AboutBoxHeader_no_logo
        {
            get
            {
                object obj2 = ResourceManager.GetObject("AboutBoxHeader_no_logo", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap Arrow_Send_Feedback_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Arrow_Send_Feedback_32", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Icon breadcrumb
        {
            get
            {
                object obj2 = ResourceManager.GetObject("breadcrumb", resourceCulture);
                return (System.Drawing.Icon)obj2;
            }
        }

        internal static System.Drawing.Bitmap CancelProgress
        {
            get
            {
                object obj2 = ResourceManager.GetObject("CancelProgress", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap CheckedTileBackground
        {
            get
            {
                object obj2 = ResourceManager.GetObject("CheckedTileBackground", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap Company_logo
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Company_logo", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap Company_logo_sm
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Company_logo_sm", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap Copy16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Copy16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap DefaultToastClose
        {
            get
            {
                object obj2 = ResourceManager.GetObject("DefaultToastClose", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap DefaultToastSkin
        {
            get
            {
                object obj2 = ResourceManager.GetObject("DefaultToastSkin", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap dirtyflag
        {
            get
            {
                object obj2 = ResourceManager.GetObject("dirtyflag", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap dirtyflag_508
        {
            get
            {
                object obj2 = ResourceManager.GetObject("dirtyflag_508", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap downtwistarrows16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("downtwistarrows16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap endcap_bluebar
        {
            get
            {
                object obj2 = ResourceManager.GetObject("endcap_bluebar", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Icon ErrorIcon
        {
            get
            {
                object obj2 = ResourceManager.GetObject("ErrorIcon", resourceCulture);
                return (System.Drawing.Icon)obj2;
            }
        }

        internal static System.Drawing.Bitmap Filter
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Filter", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap home_headerL
        {
            get
            {
                object obj2 = ResourceManager.GetObject("home_headerL", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap home_headerR
        {
            get
            {
                object obj2 = ResourceManager.GetObject("home_headerR", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap home_headerTile
        {
            get
            {
                object obj2 = ResourceManager.GetObject("home_headerTile", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icn_downtwisty_white_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icn_downtwisty_white_16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icn_downtwistygray_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icn_downtwistygray_16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icon_closeleft_gray
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_closeleft_gray", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icon_closeleft_white
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_closeleft_white", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap Icon_Information_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Information_16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icon_Information_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_Information_32", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icon_openright_gray
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_openright_gray", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icon_openright_white
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_openright_white", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap icon_Question_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject("icon_Question_32", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap IndeterminateProgressControl
        {
            get
            {
                object obj2 = ResourceManager.GetObject("IndeterminateProgressControl", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Icon InfoIcon
        {
            get
            {
                object obj2 = ResourceManager.GetObject("InfoIcon", resourceCulture);
                return (System.Drawing.Icon)obj2;
            }
        }

        internal static System.Drawing.Bitmap LogonHeader_no_logo
        {
            get
            {
                object obj2 = ResourceManager.GetObject("LogonHeader_no_logo", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap NavDown
        {
            get
            {
                object obj2 = ResourceManager.GetObject("NavDown", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap NavUp
        {
            get
            {
                object obj2 = ResourceManager.GetObject("NavUp", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap Print_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Print_16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap save16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("save16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap Search_16_blue
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Search_16_blue", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap SidebarGroupButtonDown
        {
            get
            {
                object obj2 = ResourceManager.GetObject("SidebarGroupButtonDown", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap SidebarGroupButtonUp
        {
            get
            {
                object obj2 = ResourceManager.GetObject("SidebarGroupButtonUp", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap status_bad_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("status_bad_16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap status_bad_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject("status_bad_32", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap status_good_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("status_good_16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap status_good_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject("status_good_32", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap status_problem_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("status_problem_16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap status_problem_32
        {
            get
            {
                object obj2 = ResourceManager.GetObject("status_problem_32", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap pelvetroDropDownArrow
        {
            get
            {
                object obj2 = ResourceManager.GetObject("pelvetroDropDownArrow", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap TabBar301
        {
            get
            {
                object obj2 = ResourceManager.GetObject("TabBar301", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap TabBar500
        {
            get
            {
                object obj2 = ResourceManager.GetObject("TabBar500", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_bluebar
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_bluebar", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_header
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_header", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_menubar
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_menubar", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_statusbar
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_statusbar", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_tab
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_tab", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_tabdivider
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_tabdivider", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_tabhover
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_tabhover", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap tile_tabselected
        {
            get
            {
                object obj2 = ResourceManager.GetObject("tile_tabselected", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap uptwistarrows16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("uptwistarrows16", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Icon WarningIcon
        {
            get
            {
                object obj2 = ResourceManager.GetObject("WarningIcon", resourceCulture);
                return (System.Drawing.Icon)obj2;
            }
        }

        internal static System.Drawing.Bitmap wizard_no_logo_160x424
        {
            get
            {
                object obj2 = ResourceManager.GetObject("wizard_no_logo_160x424", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }

        internal static System.Drawing.Bitmap wizard_top_graphic
        {
            get
            {
                object obj2 = ResourceManager.GetObject("wizard_top_graphic", resourceCulture);
                return (System.Drawing.Bitmap)obj2;
            }
        }
    }
}
