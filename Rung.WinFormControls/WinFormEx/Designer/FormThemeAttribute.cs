/*
 * Supplies the class-level theme marker that ThemedForm reads and the shared Office 2003 style
 * background painter. ThemedForm treats negative FormTheme members as packed ARGB colours.
 * Office2003Custom defers to the attribute's ColorArgb field. None is positive and not 1, so no
 * background is painted. The helper painters all call Office2003BackgroundPaint with a different
 * start colour.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Rung.WinFormControls.WinFormEx.Designer
{
    public enum FormTheme
    {
        /// <summary>
        /// Office2003 Silver
        /// </summary>
        Office2003Silver = -4144960,

        /// <summary>
        /// gray 2003 style
        /// </summary>
        Office2003Gray = -8355712,

        /// <summary>
        /// blue 2003 style
        /// </summary>
        Office2003Blue = -16776961,

        /// <summary>
        /// light blue
        /// </summary>
        Office2003LightBlue = -5383962,

        /// <summary>
        /// white like Control
        /// </summary>
        Office2003ControlLight = -1842205,

        /// <summary>
        /// white like ControlLightLight
        /// </summary>
        Office2003ControlLightLight = -1,

        /// <summary>
        /// custom colour
        /// </summary>
        Office2003Custom = 1,

        /// <summary>
        /// None
        /// </summary>
        None = 0x7fffffff
    }


    /// <summary>
    /// Inherited lets a form subclass pick up the theme from its base; with AllowMultiple false, a
    /// subclass's own attribute replaces the inherited one when ThemedForm looks it up.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class FormThemeAttribute : Attribute
    {
        /// <summary>
        /// ThemedForm reads this only when Theme is Office2003Custom and passes it to
        /// Color.FromArgb.
        /// </summary>
        public int ColorArgb;

        public FormTheme Theme
        {
            get;
            set;
        }


        public FormThemeAttribute(FormTheme theme)
        {
            this.Theme = theme;
        }


        public FormThemeAttribute(FormTheme theme, int argb)
        {
            this.Theme = theme;
            this.ColorArgb = argb;
        }

        public static void Office2003BackgroundPaint(Rectangle rect, Graphics g, Color startColor)
        {
            // The gradient runs diagonally from startColor at the top-left corner to white at the
            // bottom-right, with gamma correction on the blend.
            LinearGradientBrush brush = new LinearGradientBrush(new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Bottom), startColor, Color.White);
            brush.GammaCorrection = true;
            g.FillRectangle(brush, rect);
            brush.Dispose();
            // The lines use a system pen, so they are unaffected by disposing the brush; only the
            // top, left and bottom edges get a border.
            g.DrawLine(SystemPens.ControlDarkDark, new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top));
            g.DrawLine(SystemPens.ControlDarkDark, new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Bottom));
            g.DrawLine(SystemPens.ControlDarkDark, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Bottom));
        }

        /// <summary>
        /// 2003 gray windform's background
        /// </summary>
        public static void Office2003BackgroundPaintGray(Rectangle rect, Graphics g)
        {
            Office2003BackgroundPaint(rect, g, SystemColors.Control);
        }

        public static void Office2003BackgroundPaintBlue(Rectangle rect, Graphics g)
        {
            Office2003BackgroundPaint(rect, g, Color.LightSkyBlue);
        }
    }

    public class ColorValue
    {
        /// <summary>
        /// 灰色
        /// </summary>
        public const int Gray = 123123;

        /// <summary>
        /// 蓝色
        /// </summary>
        public const int Blue = 11;
    }
}
