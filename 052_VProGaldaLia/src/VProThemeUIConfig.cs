/*
 * Reads colors for the Enterprise UI theme from GaldaLiaTheme.rtc and writes them into the static
 * color properties of UI.Themes.Enterprise. Each item's default is the hex form, made by
 * ColorToHex, of the color the theme holds when this type is initialized, so the defaults
 * reproduce the colors already in use. LoadRTC must be called explicitly. It defines the items,
 * loads the file, then passes each string through HexToColor into the theme. ColorToHex and
 * HexToColor convert between Color and the "#AARRGGBB" text form by hand, using HexToInt, IntToHex
 * and ReverseString, and any failure while loading is ignored.
 */
using UI.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

using ComConfig;
using UI.Themes;
using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>	
	///         maintains VPro theme RTC config on a useful object
	/// </summary>
	public class VProThemeUIConfig
	{
        // Runtime configuration
        public static ComConfig.Instance Configuration { get { return m_ThemeRTConfig; } }
        /// <summary>
        /// Item table that LoadRTC walks to define the theme configuration; its defaults are fixed
        /// when the type is initialized.
        /// </summary>
        public static RuntimeConfigItem[] Items { get { return m_aItems; } }
        /// <summary>
        /// Set as soon as LoadRTC starts and never reset, so a failed load is not retried by a
        /// later call.
        /// </summary>
        private static ComConfig.Instance m_ThemeRTConfig = null;
 
        // Items
        static private string keyCanvasColor = "CanvasColor";
        /// <summary>
        /// Each key is the dotted path of the theme property it feeds. All key fields must stay
        /// above m_aItems, because static initializers run in textual order and a key declared
        /// later would still be null when the array is built.
        /// </summary>
        static private string keyBaseContentBackground = "BaseDialog.ContentAreaBackgroundColor";
        static private string keyDetailsContentBackground = "ItemDetailsDialog.ContentAreaBackgroundColor";
        static private string keyMenuGradBegin = "MenuStatusStrip.BackgroundGradientBeginColor";
        static private string keyMenuGradEnd = "MenuStatusStrip.BackgroundGradientEndColor";
        static private string keyMenuBevel = "MenuStatusStrip.BevelColor";
        static private string keyRADHdrPanelBack = "RandomAccessDialog.HeaderPanelBackColor";
        static private string keyRADHdrPanelSwooshLine = "RandomAccessDialog.HeaderPanelSwooshLineColor";
        static private string keyRADHdrPanelSwooshRgn = "RandomAccessDialog.HeaderPanelSwooshRegionColor";
        static private string keyRADHdrPanelBtmLine = "RandomAccessDialog.HeaderPanelBottomLineColor";
        static private string keyRADPageLBBackground = "RandomAccessDialog.PageListBoxBackgroundColor";
        static private string keyRADPageLPBackground = "RandomAccessDialog.PageListPanelBackgroundColor";
        static private string keyRADBackColor = "RandomAccessDialog.BackColor";
        static private string keyRADPageLstViewBack = "RandomAccessDialog.PageListViewBackColor";
        static private string keyRADPageLstPnlBack = "RandomAccessDialog.PageListPanelBackColor";
        static private string keyRADPageLstPnlRightLine = "RandomAccessDialog.PageListPanelRightLineColor";
        static private string keyRADBtnBarTop = "RandomAccessDialog.ButtonBar.BackColorTop";
        static private string keyRADBtnBarBtm = "RandomAccessDialog.ButtonBar.BackColorBottom";
        static private string keyRADDlgPgBack = "RandomAccessDialogPage.BackColor";
        static private string keyWzBackColor = "Wizards.BackColor";
        static private string keyWzHdrPnlBack = "Wizards.HeaderPanelBackColor";
        static private string keyWzHdrPnlSwooshLine = "Wizards.HeaderPanelSwooshLineColor";
        static private string keyWzHdrPnlSwooshRgn = "Wizards.HeaderPanelSwooshRegionColor";
        static private string keyWzHdrPnlBtmLine = "Wizards.HeaderPanelBottomLineColor";
        static private string keyWzPgLstPnlBack = "Wizards.PageListPanelBackColor";
        static private string keyWzPgLstPnlRightLine = "Wizards.PageListPanelRightLineColor";
        static private string keyWzPgLstViewBack = "Wizards.PageListViewBackColor";
        static private string keyWzBtnBarTop = "Wizards.ButtonBar.BackColorTop";
        static private string keyWzBtnBarBtm = "Wizards.ButtonBar.BackColorBottom";
        static private string keyBtnBarGradBegin = "ButtonBar.SecondaryWindowGradientFillBeginColor";
        static private string keyBtnBarGradEnd = "ButtonBar.SecondaryWindowGradientFillEndColor";

        // Items array
        static private RuntimeConfigItem[] m_aItems = new RuntimeConfigItem[]
        {
            new RuntimeConfigItem(keyCanvasColor,           VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.CanvasColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyBaseContentBackground, VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyDetailsContentBackground, VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.ItemDetailsDialog.ContentAreaBackgroundColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyMenuGradBegin,         VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.MenuStatusStrip.BackgroundGradientBeginColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyMenuGradEnd,           VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.MenuStatusStrip.BackgroundGradientEndColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyMenuBevel,             VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.MenuStatusStrip.BevelColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADHdrPanelBack,       VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelBackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADHdrPanelSwooshLine, VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshLineColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADHdrPanelSwooshRgn,  VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshRegionColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADHdrPanelBtmLine,    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelBottomLineColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADPageLBBackground,   VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.PageListBoxBackgroundColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADPageLPBackground,   VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.PageListPanelBackgroundColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADBackColor,          VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.BackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADPageLstViewBack,    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.PageListViewBackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADPageLstPnlBack,     VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.PageListPanelBackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADPageLstPnlRightLine,VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.PageListPanelRightLineColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADBtnBarTop,		    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.ButtonBar.BackColorTop), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADBtnBarBtm,		    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialog.ButtonBar.BackColorBottom), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyRADDlgPgBack,          VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.RandomAccessDialogPage.BackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzBackColor,		    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.BackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzHdrPnlBack,          VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.HeaderPanelBackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzHdrPnlSwooshLine,    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.HeaderPanelSwooshLineColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzHdrPnlSwooshRgn,     VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.HeaderPanelSwooshRegionColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzHdrPnlBtmLine,       VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.HeaderPanelBottomLineColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzPgLstPnlBack,        VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.PageListPanelBackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzPgLstPnlRightLine,   VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.PageListPanelRightLineColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzPgLstViewBack,       VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.PageListViewBackColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzBtnBarTop,		    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.ButtonBar.BackColorTop), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyWzBtnBarBtm,		    VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.Wizards.ButtonBar.BackColorBottom), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyBtnBarGradBegin,       VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.ButtonBar.SecondaryWindowGradientFillBeginColor), ComValidatorType.VALIDATOR_STRING),
            new RuntimeConfigItem(keyBtnBarGradEnd,         VProThemeUIConfig.ColorToHex(UI.Themes.Enterprise.ButtonBar.SecondaryWindowGradientFillEndColor), ComValidatorType.VALIDATOR_STRING),
       };

        /// <summary>
        /// Helper to load the runtime config
        /// </summary>
        public static void LoadRTC()
        {
            try
            {
                // Guard so that only the first call defines, loads and applies anything; later
                // calls return at once, even if the first one threw.
                if (m_ThemeRTConfig == null)
                {
                    m_ThemeRTConfig = new ComConfig.InstanceClass();
                    foreach (RuntimeConfigItem item in VProThemeUIConfig.Items)
                    {
                        // Each color is defined as a string item with its hex default before the
                        // file is read.
                        m_ThemeRTConfig.DefineItem(item.Key, "", item.DefaultValue, item.Validator);
                    }
                    // The file in the current directory is preferred. The install path's Console
                    // folder is used only when it does not exist, without a further existence
                    // check.
                    string strTest = System.Environment.CurrentDirectory + "\\GaldaLiaTheme.rtc";
                    if (!System.IO.File.Exists(strTest))
                    {
                        strTest = VProUtils.GetInstallPath() + "Console\\GaldaLiaTheme.rtc";
                    }
                    // Only the file is read here, under section name "GaldaLiaTheme"; unlike
                    // GaldaLiaConfig, no command-line values are loaded.
                    m_ThemeRTConfig.LoadRtc(strTest, "GaldaLiaTheme");
                    // *************************
                    //   Set the UI colors
                    // *************************
                    UI.Themes.Enterprise.CanvasColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyCanvasColor));
                    // Every color follows the same step: read the string, convert it with
                    // HexToColor, and assign it to the theme. A value not in "#AARRGGBB" form
                    // becomes White rather than the default. If one step throws, colors assigned
                    // before it stay applied and the rest keep their previous values.
                    UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyBaseContentBackground));
                    UI.Themes.Enterprise.ItemDetailsDialog.ContentAreaBackgroundColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyDetailsContentBackground));
                    UI.Themes.Enterprise.MenuStatusStrip.BackgroundGradientBeginColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyMenuGradBegin));
                    UI.Themes.Enterprise.MenuStatusStrip.BackgroundGradientEndColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyMenuGradEnd));
                    UI.Themes.Enterprise.MenuStatusStrip.BevelColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyMenuBevel));
                    UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelBackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADHdrPanelBack));
                    UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshLineColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADHdrPanelSwooshLine));                    
                    UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelSwooshRegionColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADHdrPanelSwooshRgn));                    
                    UI.Themes.Enterprise.RandomAccessDialog.HeaderPanelBottomLineColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADHdrPanelBtmLine));                    
                    UI.Themes.Enterprise.RandomAccessDialog.PageListBoxBackgroundColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADPageLBBackground));                    
                    UI.Themes.Enterprise.RandomAccessDialog.PageListPanelBackgroundColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADPageLPBackground));                    
                    UI.Themes.Enterprise.RandomAccessDialog.BackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADBackColor));                    
                    UI.Themes.Enterprise.RandomAccessDialog.PageListViewBackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADPageLstViewBack));                    
                    UI.Themes.Enterprise.RandomAccessDialog.PageListPanelBackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADPageLstPnlBack));                    
                    UI.Themes.Enterprise.RandomAccessDialog.PageListPanelRightLineColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADPageLstPnlRightLine));
                    UI.Themes.Enterprise.RandomAccessDialog.ButtonBar.BackColorTop = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADBtnBarTop));
                    UI.Themes.Enterprise.RandomAccessDialog.ButtonBar.BackColorBottom = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADBtnBarBtm));
                    UI.Themes.Enterprise.RandomAccessDialogPage.BackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyRADDlgPgBack));
                    UI.Themes.Enterprise.Wizards.BackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzBackColor));
                    UI.Themes.Enterprise.Wizards.HeaderPanelBackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzHdrPnlBack));
                    UI.Themes.Enterprise.Wizards.HeaderPanelSwooshLineColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzHdrPnlSwooshLine));
                    UI.Themes.Enterprise.Wizards.HeaderPanelSwooshRegionColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzHdrPnlSwooshRgn));
                    UI.Themes.Enterprise.Wizards.HeaderPanelBottomLineColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzHdrPnlBtmLine));
                    UI.Themes.Enterprise.Wizards.PageListPanelBackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzPgLstPnlBack));
                    UI.Themes.Enterprise.Wizards.PageListPanelRightLineColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzPgLstPnlRightLine));
                    UI.Themes.Enterprise.Wizards.PageListViewBackColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzPgLstViewBack));
                    UI.Themes.Enterprise.Wizards.ButtonBar.BackColorTop = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzBtnBarTop));
                    UI.Themes.Enterprise.Wizards.ButtonBar.BackColorBottom = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyWzBtnBarBtm));
                    UI.Themes.Enterprise.ButtonBar.SecondaryWindowGradientFillBeginColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyBtnBarGradBegin));
                    UI.Themes.Enterprise.ButtonBar.SecondaryWindowGradientFillEndColor = VProThemeUIConfig.HexToColor(m_ThemeRTConfig.GetValueString(keyBtnBarGradEnd));
                }
            }

            // Any type of error just means that we're going to ignore the config
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parses "#AARRGGBB" into a Color, alpha first; for example "#FF336699" gives A 255, R 51,
        /// G 102, B 153. Any other length or a missing "#" gives White, and a pair containing a
        /// non-hex character becomes 0 through HexToInt. A null string throws from StartsWith.
        /// </summary>
        public static Color HexToColor(string hexString)
        {
            Color temp;
            int A = 0;
            int R = 0;
            int G = 0;
            int B = 0;
            // Only a nine-character string starting with "#" is parsed, which is the exact length
            // ColorToHex produces for four two-digit channels.
            if (hexString.StartsWith("#") && (hexString.Length == 9))
            {

                // The substring offsets skip the "#": positions 1, 3, 5 and 7 start the alpha,
                // red, green and blue pairs.
                A = HexToInt(hexString.Substring(1, 2));
                R = HexToInt(hexString.Substring(3, 2));
                G = HexToInt(hexString.Substring(5, 2));
                B = HexToInt(hexString.Substring(7, 2));

                temp = Color.FromArgb(A, R, G, B);
            }
            else
            {
                //return bogus if it's not right
                temp = Color.White;
            }
            return temp;
        }

        /// <summary>
        /// Builds the "#AARRGGBB" form that HexToColor reads back. Each channel is padded to two
        /// digits, so Color.White gives "#FFFFFFFF" and a channel of 10 gives "0A".
        /// </summary>
        public static String ColorToHex(Color actColor)
        {
            String hexColor = "#" +
              IntToHex(actColor.A, 2) +
              IntToHex(actColor.R, 2) +
              IntToHex(actColor.G, 2) +
              IntToHex(actColor.B, 2);

            return hexColor;
        }
        /// <summary>
        /// Reverses the characters by appending from the last index down. IntToHex needs this
        /// because it produces digits least significant first, and an empty string gives an empty
        /// string.
        /// </summary>
        public static string ReverseString(string inStr)
        {
            string s = "";
            for (int i = inStr.Length - 1; i >= 0; i--)
            {
                s += inStr[i];
            }
            return s;
        }
        /// <summary>
        /// Converts a hex string to int by adding each digit times 16 raised to its distance from
        /// the right end; for example "1F" gives 15*1 + 1*16 = 31. Upper-casing first lets "a" to
        /// "f" count as 10 to 15, and an empty string gives 0.
        /// </summary>
        public static int HexToInt(string hexstr)
        {

            int num = 0;
            hexstr = hexstr.ToUpper();
            char[] ch = hexstr.ToCharArray();

            for (int i = ch.Length - 1; i >= 0; i--)
            {
                // Subtracting 48 maps the ASCII codes of '0' to '9' onto 0 to 9, and subtracting
                // 55 maps 'A' to 'F' onto 10 to 15.
                if (ch[i] >= '0' && ch[i] <= '9')
                    num += ((int)ch[i] - 48) * (int)Math.Pow(16, ch.Length - 1 - i);
                else if (ch[i] >= 'A' && ch[i] <= 'F')
                    num += ((int)ch[i] - 55) * (int)Math.Pow(16, ch.Length - 1 - i);
                else
                {
                    // Any other character discards the whole value, so "G1" gives 0 even though
                    // the loop had already added the digit to the right of the G.
                    num = 0;
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// Converts a channel value (0 to 255 as ColorToHex passes it) to upper-case hex without
        /// leading zeros, one digit per pass from the least significant end, then reverses the
        /// result. For example 26 gives "A" on the first pass and "1" on the second, returned as
        /// "1A", and 0 gives "0".
        /// </summary>
        public static string IntToHex(int hexint)
        {
            int num = 1;
            int tt;
            string str = "";
            // The +15 keeps the loop running for a position whose remaining value equals its place
            // value: with 16, the second pass sees 31 > 16 and emits the "1" of "10", and with 0
            // the first pass still runs and emits "0".
            while ((hexint + 15) > Math.Pow(16, num - 1))//后面加15是为了克服26/16在数学中==1的尴尬
            {
                // These two steps pick out the digit at position num as the remainder modulo
                // 16^num divided by 16^(num-1); for 26 at num 2 the remaining value 16 gives 16 %
                // 256 / 16 = 1.
                tt = (int)(hexint % (Math.Pow(16, num)));
                tt = (int)(tt / (Math.Pow(16, num - 1)));

                if (tt <= 9)
                {
                    //0-9的时候
                    str += ((char)(tt + 48)).ToString();
                }
                else
                {
                    //>9的时候
                    str += ((char)(tt + 55)).ToString();
                }

                // The digit value is subtracted from the remaining value. For 26 that value goes
                // 26, 16, 15, and the loop ends at num 3 because 15 + 15 is not above 256.
                hexint = hexint - tt;
                num++;
            }
            return ReverseString(str);
        }
        /// <summary>
        /// Left-pads IntToHex's result with zeros up to length and never truncates: 10 with length
        /// 2 gives "0A", and 300 with length 2 stays "12C".
        /// </summary>
        public static string IntToHex(int hexint, int length)
        {
            string temp = IntToHex(hexint);
            string padd = "";
            if (temp.Length < length)
            {
                for (int I = 0; I < (length - temp.Length); I++)
                {
                    padd += "0";
                }
            }
            return (padd + temp);
        }
    }
}
