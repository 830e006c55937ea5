using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace UI.Themes
{
	/// <summary>
	/// The enterprise look: colours, fonts and sizes of every UI control. The colours a theme file
	/// may change are settable fields.
	/// </summary>
	public class Enterprise : Theme
	{
		public enum LogoSize { Small, Normal, Large }

		public const float DEFAULT_CAPTION_FONT_POINT_SIZE = 8.25f;
		public const float DEFAULT_DATA_FONT_POINT_SIZE = 8.25f;

		public static string FontFamily = "Tahoma";
		public static bool UseSystemColors = SystemInformation.HighContrast;
		public static Color CanvasColor = Color.White;
		public static Icon TitleBarIcon = Icon.FromHandle(Properties.Resources.Company_logo_sm.GetHicon());

		/// <summary>The screen's scale against 96 DPI.</summary>
		public static float AccessibleScale { get { return GeneralLayout.DpiScaleY; } }

		public static Font GetEnterpriseFont(FontStyle style)
		{
			return GetEnterpriseFont(DEFAULT_CAPTION_FONT_POINT_SIZE, style);
		}

		public static Font GetEnterpriseFont(float pointSize, FontStyle style)
		{
			return GetMagnifiedFont(FontFamily, pointSize, style);
		}

		public static Font GetMagnifiedFont(string family, float pointSize, FontStyle style)
		{
			return new Font(family, pointSize, style);
		}

		public static Image GetProductLogo(LogoSize size)
		{
			return size == LogoSize.Small ? Properties.Resources.Company_logo_sm : Properties.Resources.Company_logo;
		}

		public static class AboutBox
		{
			public static Font TextFont = GetEnterpriseFont(FontStyle.Regular);
			public static Font EULATextFont = new Font("Courier New", 9f);
			public static int WarningVerticalPadding = 8;
			public static int FormWidth(int width) { return (int)(width * AccessibleScale); }
			public static Size EULAFormSize(Size size) { return new Size((int)(size.Width * AccessibleScale), (int)(size.Height * AccessibleScale)); }
		}

		public static class AlertDialog
		{
			public static Font HeaderFont = GetEnterpriseFont(9f, FontStyle.Bold);
			public static Font TextFont = GetEnterpriseFont(FontStyle.Regular);
		}

		public static class BaseDialog
		{
			public static Color ContentAreaBackgroundColor = SystemColors.Control;
		}

		public static class BreadCrumbsBar
		{
			public static Color BackgroundColor = Color.FromArgb(239, 239, 239);
			public static Color BevelColor = Color.FromArgb(172, 168, 153);
			public static Color ScrollButtonFocusColor = Color.FromArgb(193, 210, 238);
			public static Size BitmapSize = new Size(16, 16);
			public static Font Font = GetEnterpriseFont(FontStyle.Regular);
			public static int Height = 24;
		}

		public static class ButtonBar
		{
			public static Color ButtonBarBackgroundColor = SystemColors.Control;
			public static Color ButtonBarSeparatorTopLineColor = SystemColors.ControlDark;
			public static Color ButtonBarSeparatorMiddleLineColor = SystemColors.ControlLightLight;
			public static Color ButtonBarSeparatorBottomLineColor = SystemColors.Control;
			public static Color PrimaryWindowBackgroundColor = SystemColors.Control;
			public static Color SecondaryWindowGradientFillBeginColor = SystemColors.ControlLightLight;
			public static Color SecondaryWindowGradientFillEndColor = SystemColors.Control;
			public static int Height = 40;
		}

		public static class ChartColors
		{
			public static Color[] GetAllColors()
			{
				return new Color[] { Color.FromArgb(51, 102, 204), Color.FromArgb(255, 204, 0), Color.FromArgb(153, 204, 102), Color.FromArgb(204, 51, 51),
					Color.FromArgb(153, 102, 204), Color.FromArgb(255, 153, 51), Color.FromArgb(102, 204, 204), Color.FromArgb(153, 153, 153) };
			}
		}

		public static class DataGridView
		{
			public static Color AlternatingBackColor = Color.FromArgb(243, 243, 247);
			public static Color BackgroundColor = Color.White;
			public static Color GridColor = Color.FromArgb(224, 224, 224);
			public static Font Font = GetEnterpriseFont(DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			public static Font NoItemsFoundFont = GetEnterpriseFont(10f, FontStyle.Italic);
		}

		public static class DataGridViewProgressCell
		{
			public static Color InteriorColorFrom = Color.FromArgb(170, 220, 150);
			public static Color InteriorColorTo = Color.FromArgb(60, 160, 60);
			public static Color InteriorHiliteColorFrom = Color.FromArgb(200, 240, 190);
			public static Color InteriorHiliteColorTo = Color.FromArgb(100, 190, 100);
			public static Color ProgressBarBoarderColor = Color.FromArgb(128, 128, 128);
			public static Color ProgressBarCanceledColor = Color.FromArgb(192, 192, 192);
			public static Color ProgressBarColor = Color.FromArgb(60, 160, 60);
			public static Padding Padding = new Padding(2);
			public static int ProgressBarHeight = 12;
			public static Brush ProgressBrush = new SolidBrush(ProgressBarColor);
			public static Font ProgressFont = GetEnterpriseFont(7f, FontStyle.Regular);
		}

		public static class HomePage
		{
			public static Color BackColor = Color.White;
			public static Color ContentPaneBorderColor = Color.FromArgb(172, 168, 153);
			public static Color HeaderTextColor = Color.White;
			public static int ContentPaneBorderWidth = 1;
			public static int ContentPaneHeaderHeight = 24;
			public static int GutterWidth = 8;
			public static Font HeaderTextFont = GetEnterpriseFont(FontStyle.Bold);
		}

		public static class ItemDetailsDialog
		{
			public static Color ContentAreaBackgroundColor = Color.White;
			public static Color HeaderBackgroundColor = Color.White;
			public static Color HeaderSeparatorColor = Color.FromArgb(172, 168, 153);
			public static int HeaderHeight = 48;
			public static Font HeaderTitleFont = GetEnterpriseFont(10f, FontStyle.Bold);
		}

		public static class MenuStatusStrip
		{
			public static Color BackgroundGradientBeginColor = Color.FromArgb(250, 250, 250);
			public static Color BackgroundGradientEndColor = Color.FromArgb(225, 225, 225);
			public static Color BevelColor = Color.FromArgb(172, 168, 153);
			public static Size BitmapSize = new Size(16, 16);
			public static Font Font = GetEnterpriseFont(FontStyle.Regular);
			public static int Height = 24;
		}

		public static class PelvetroSidebar
		{
			public static BorderStyle BorderStyle = BorderStyle.None;
			public static Font GroupFont = GetEnterpriseFont(FontStyle.Bold);
			public static Font ItemFont = GetEnterpriseFont(FontStyle.Regular);
			public static Font URLFont = GetEnterpriseFont(FontStyle.Underline);
			public static Color HotBackColor = Color.FromArgb(214, 223, 247);
			public static Color ItemBackColor = Color.FromArgb(233, 232, 226);
			public static Color ItemForeColor = Color.FromArgb(51, 102, 204);
			public static Color ItemHotForeColor = Color.FromArgb(0, 51, 153);
			public static Color SelectedBackColor = Color.FromArgb(196, 196, 196);
			public static LineVisibility LineVisibility = LineVisibility.Nowhere;
			public static TreeControlStyles TreeControlStyle = TreeControlStyles.Group;
		}

		public static class Sidebar
		{
			public static int Width = 34;
		}

		public static class PrimaryNavBar
		{
			public static Color BackColor = Color.FromArgb(239, 239, 239);
			public static Color BevelColor = Color.FromArgb(172, 168, 153);
			public static Color ScrollButtonFocusColor = Color.FromArgb(193, 210, 238);
			public static int Width = 72;
		}

		public static class ProgressDialog
		{
			public static Font OperationFont = GetEnterpriseFont(FontStyle.Bold);
			public static Font TaskFont = GetEnterpriseFont(FontStyle.Regular);
		}

		public static class RandomAccessDialog
		{
			public static Color BackColor = SystemColors.Control;
			public static Color HeaderPanelBackColor = Color.White;
			public static Color HeaderPanelBottomLineColor = SystemColors.ControlDark;
			public static Color HeaderPanelSwooshLineColor = Color.FromArgb(172, 168, 153);
			public static Color HeaderPanelSwooshRegionColor = Color.FromArgb(239, 239, 239);
			public static Color HeaderPanelTextColor = Color.Black;
			public static Color PageListBoxBackgroundColor = Color.White;
			public static Color PageListBoxHighlightColor = SystemColors.Highlight;
			public static Color PageListBoxHighlightNotFocusedColor = SystemColors.ControlDark;
			public static Color PageListBoxHighlightTextColor = SystemColors.HighlightText;
			public static Color PageListBoxTextColor = SystemColors.ControlText;
			public static Color PageListPanelBackColor = Color.White;
			public static Color PageListPanelBackgroundColor = Color.White;
			public static Color PageListPanelRightLineColor = SystemColors.ControlDark;
			public static Color PageListViewBackColor = Color.White;
			public static int ButtonBarHeight = 40;
			public static int HeaderHeight = 58;
			public static int PageListPanelPadding = 4;
			public static int PageListPanelWidth = 160;
			public static float HeaderTextGap = 4f;
			public static Font ButtonFont = GetEnterpriseFont(FontStyle.Regular);
			public static Font HeaderPanelDescFont = GetEnterpriseFont(FontStyle.Regular);
			public static Font HeaderPanelTitleFont = GetEnterpriseFont(9f, FontStyle.Bold);
			public static Font PageListFont = GetEnterpriseFont(FontStyle.Regular);
			public static Size ButtonSize = new Size(75, 23);
			public static Size MinimumSize = new Size(560, 420);

			public static class ButtonBar
			{
				public static Color BackColorTop = SystemColors.Control;
				public static Color BackColorBottom = SystemColors.Control;
			}
		}

		public static class RandomAccessDialogPage
		{
			public static Color BackColor = SystemColors.Control;
		}

		public static class SplashScreen
		{
			public static Size LabelSize = new Size(300, 20);
			public static Font TextFont = GetEnterpriseFont(FontStyle.Regular);
		}

		public static class SymDropDownButton
		{
			public static Color MouseOverGradientBeginColor = Color.FromArgb(255, 244, 204);
			public static Color MouseOverGradientEndColor = Color.FromArgb(255, 214, 154);
			public static Color MouseOverOutlineColor = Color.FromArgb(0, 0, 128);
			public static Color TextColor = Color.White;
			public static Font TextFont = GetEnterpriseFont(FontStyle.Bold);
		}

		public static class Tile
		{
			public static Color BackColor = Color.FromArgb(239, 239, 239);
			public static Color ForeColor = Color.Black;
			public static Font Font = GetEnterpriseFont(FontStyle.Regular);
			public static Size DefaultSize = new Size(72, 62);

			public static class Core
			{
				/// <summary>The outline of a tile of the given size with its corners cut by 2 pixels.</summary>
				public static Point[] RoundedPoints(Size size)
				{
					int r = size.Width - 1, b = size.Height - 1;
					return new Point[] { new Point(2, 0), new Point(r - 2, 0), new Point(r, 2), new Point(r, b - 2), new Point(r - 2, b),
						new Point(2, b), new Point(0, b - 2), new Point(0, 2), new Point(2, 0) };
				}
			}

			public static class Image
			{
				public static Size Size = new Size(32, 32);
			}

			public static class Separator
			{
				public static Color Color = Color.FromArgb(172, 168, 153);
			}

			public static class Text
			{
				public static Color MouseOverColor = Color.FromArgb(51, 102, 204);
			}
		}

		public static class Wizards
		{
			public static Color BackColor = SystemColors.Control;
			public static Color HeaderPanelBackColor = Color.White;
			public static Color HeaderPanelBottomLineColor = SystemColors.ControlDark;
			public static Color HeaderPanelSwooshLineColor = Color.FromArgb(172, 168, 153);
			public static Color HeaderPanelSwooshRegionColor = Color.FromArgb(239, 239, 239);
			public static Color HeaderPanelTextColor = Color.Black;
			public static Color PageListPanelBackColor = Color.White;
			public static Color PageListPanelRightLineColor = SystemColors.ControlDark;
			public static Color PageListViewBackColor = Color.White;
			public static Color ProgressTextColor = SystemColors.GrayText;
			public static int ButtonBarHeight = 40;
			public static int ButtonSpacing = 8;
			public static int HeaderHeight = 58;
			public static float HeaderTextGap = 4f;
			public static Font ButtonFont = GetEnterpriseFont(FontStyle.Regular);
			public static Font HeaderPanelDescFont = GetEnterpriseFont(FontStyle.Regular);
			public static Font HeaderPanelTitleFont = GetEnterpriseFont(9f, FontStyle.Bold);
			public static Font ProgressIndicatorFont = GetEnterpriseFont(FontStyle.Regular);
			public static Size ButtonSize = new Size(75, 23);
			public static Size GraphicSize = new Size(160, 424);

			public static class ButtonBar
			{
				public static Color BackColorTop = SystemColors.Control;
				public static Color BackColorBottom = SystemColors.Control;
			}
		}
	}
}
