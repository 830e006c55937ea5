/*
 * Measures the screen's DPI once, through the graphics of a throwaway Button, and exposes
 * horizontal and vertical scale factors relative to 96 DPI. The first read of either property
 * fills both factors; if creating the graphics fails, both fall back to 1.0.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UI.Themes
{
    public class GeneralLayout
    {
        private static void GetDpiScaling()
        {

            Graphics graphics = null;
            try
            {
                Button button1 = new Button();
                graphics = button1.CreateGraphics();
            }
            catch
            {
                // something really bad happened. We can't render anything here!
                gDpiScaleX = 1.0F;
                gDpiScaleY = 1.0F;
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                return;
            }

            var dpiX = graphics.DpiX;
            var dpiY = graphics.DpiY;


            // Both factors are written together, so checking X alone guards both.
            if (gDpiScaleX == 0)
            {
                // Float division by the 96 baseline: 144 DPI gives 1.5, 120 DPI gives 1.25.
                gDpiScaleX = graphics.DpiX / STANDARD_DPI;
                gDpiScaleY = graphics.DpiY / STANDARD_DPI;
            }

            graphics.Dispose();           
        }

        public static readonly Point PointOfOrigin = new Point(0, 0);
        const int STANDARD_DPI = 96;

        static float gDpiScaleX = 0;
        public static float DpiScaleX
        {
            get
            {
                // Zero means not yet measured; once set, later reads skip creating a Button.
                if (gDpiScaleX == 0)
                {
                    GetDpiScaling();
                }
                return gDpiScaleX;

            }
        }

        static float gDpiScaleY = 0;
        public static float DpiScaleY
        {
            get
            {
                if (gDpiScaleY == 0)
                {
                    GetDpiScaling();
                }
                return gDpiScaleY;
            }
        }
    }
}
