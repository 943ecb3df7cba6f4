/*
 * Paints a themed client background and a custom caption box for forms derived from ThemedForm.
 * OnPaint reads the FormThemeAttribute of the runtime type and caches the value in mArgb, then
 * uses it to choose the colour for FormThemeAttribute.Office2003BackgroundPaint. ThemeFresh clears
 * the cache so the next paint reads the attribute again. WndProc lets the base handle each message
 * first, then draws over the non-client area and reacts to clicks in one fixed rectangle.
 */
using System;
using Rung.WinFormControls.WinFormEx.Designer;
using System.Windows.Forms;
using System.Drawing;
using Rung.WinFormControls.Win32Provider;
using System.Drawing.Drawing2D;

namespace Rung.WinFormControls.WinFormEx
{
    [FormTheme(FormTheme.None)]
    public class ThemedForm : Form
    {
        private int? mArgb = null;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!mArgb.HasValue)
            {
                object[] attributes = this.GetType().GetCustomAttributes(typeof(FormThemeAttribute), true);
                if (attributes != null)
                {
                    mArgb = (int)((FormThemeAttribute)attributes[0]).Theme;
                }    
            }

            Graphics g = e.Graphics;
            // Office2003Custom (1) takes its colour from the attribute's ColorArgb, which then
            // replaces the cached value.
            if (mArgb == (int)FormTheme.Office2003Custom && mArgb.HasValue)
            {
                mArgb = ((FormThemeAttribute)(this.GetType().GetCustomAttributes(typeof(FormThemeAttribute), true)[0])).ColorArgb;
                FormThemeAttribute.Office2003BackgroundPaint(ClientRectangle, g, Color.FromArgb(mArgb.Value)); 
            }
            else if (mArgb < 0 && mArgb.HasValue)
            {
                // Any other negative value is itself the ARGB colour; None is int.MaxValue, so
                // nothing is painted beyond the base.
                FormThemeAttribute.Office2003BackgroundPaint(ClientRectangle, g, Color.FromArgb(mArgb.Value)); 
            }
        }



        protected override void WndProc(ref Message m)
        {
            // This rectangle is in window coordinates and is shared by the drawing and the hit
            // test below.
            Rectangle rcMax = new Rectangle(205, 4, 20, 18);
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case NativeMethods.WM_NCPAINT:
                case NativeMethods.WM_NCACTIVATE:

                    // GetWindowDC covers the whole window including the caption, so drawing is not
                    // clipped to the client area.
                    IntPtr hdc = NativeMethods.GetWindowDC(m.HWnd);
                    
                    Graphics g = Graphics.FromHdc(hdc);
                    LinearGradientBrush brush = new LinearGradientBrush(rcMax, Color.Pink, Color.Purple, LinearGradientMode.BackwardDiagonal);
                    g.FillRectangle(brush, rcMax); 
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment =  StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    g.DrawString("√ ", this.Font, Brushes.BlanchedAlmond, rcMax, stringFormat);


                    g.DrawImage(Rung.WinFormControls.Properties.Resources.Max,new Point(this.Width - 40,6));

                    brush.Dispose();
                    stringFormat.Dispose();
                    g.Dispose();
                    NativeMethods.ReleaseDC(m.HWnd, hdc);
                    break;
                case NativeMethods.WM_NCLBUTTONDOWN: // if button down
                    // LParam holds screen x in its low word and y in its high word. Subtracting
                    // the form's position turns a click at (315, 108) on a form at (100, 100) into
                    // (215, 8), which is inside rcMax.
                    Point pt = new Point((int)m.LParam);
                    pt.Offset(-Left, -Top);
                    if (rcMax.Contains(pt)) 
                    {
                        MessageBox.Show("hello ");
                    }
                    break;
            }
        }



        public void ThemeFresh()
        {
            this.mArgb = null;

        }
    }
}
