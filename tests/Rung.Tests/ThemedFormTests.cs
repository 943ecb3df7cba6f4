/*
 * Checks how ThemedForm paints its client area and how it reacts to non-client window messages,
 * both offscreen and on the real screen. TestForm exposes the protected painting and message
 * hooks, so a theme can be drawn into a bitmap or a message handed straight to WndProc, while the
 * attribute-marked subclasses choose the theme. Screen tests call Show first, which places the
 * window at a known spot and pumps messages, then read pixels back with WindowPixel at offsets
 * from the window's outer corner.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Rung.WinFormControls.Win32Provider;
using Rung.WinFormControls.WinFormEx;
using Rung.WinFormControls.WinFormEx.Designer;
using Xunit;

namespace Rung.Tests
{
    public class ThemedFormTests
    {
        public class TestForm : ThemedForm
        {
            /// <summary>
            /// Paints the client area into a bitmap through the form's own OnPaintBackground and OnPaint.
            /// </summary>
            public Bitmap PaintToBitmap()
            {
                Bitmap bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
                PaintEventArgs e = new PaintEventArgs(Graphics.FromImage(bitmap), ClientRectangle);
                // Calling OnPaintBackground before OnPaint mirrors the order of a real paint, so
                // themes and subclasses draw as they would on screen, with no visible window
                // needed.
                OnPaintBackground(e);
                OnPaint(e);
                return bitmap;
            }

            public void Send(int msg, int lParam)
            {
                // The message goes to WndProc directly, so it is handled before Send returns
                // instead of being queued; reading Handle creates the window handle if it does not
                // exist yet.
                Message m = Message.Create(Handle, msg, IntPtr.Zero, (IntPtr)lParam);
                WndProc(ref m);
            }
        }

        [FormTheme(FormTheme.Office2003Blue)]
        public class BlueForm : TestForm
        {
        }

        public class DrawAfterBaseForm : BlueForm
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.FillRectangle(Brushes.Red, 0, 0, 1, 1);
            }
        }

        [FormTheme(FormTheme.Office2003Custom, unchecked((int)0xFF008000))]
        public class GreenForm : TestForm
        {
        }

        private static void AssertNear(Color expected, Color actual)
        {
            // Each channel may differ by at most 23, so (0, 0, 255) against (10, 20, 240) passes.
            Assert.True(Math.Abs(expected.R - actual.R) < 24 && Math.Abs(expected.G - actual.G) < 24 && Math.Abs(expected.B - actual.B) < 24, expected + " was " + actual);
        }

        private static void AssertGradient(Color start, Bitmap bitmap)
        {
            AssertNear(start, bitmap.GetPixel(1, 1));
            AssertNear(Color.White, bitmap.GetPixel(bitmap.Width - 1, bitmap.Height - 1));
        }

        private static TestForm Show(TestForm form)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(40, 40);
            form.Show();
            // Ten rounds of DoEvents with 20 ms sleeps give the new window about 200 ms to appear
            // and paint before pixels are read from the screen.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return form;
        }

        private static Color WindowPixel(Form form, int x, int y)
        {
            using (Bitmap pixel = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(pixel))
                {
                    // This copies what is actually on screen, so the form must be visible and not
                    // covered by another window.
                    g.CopyFromScreen(form.Left + x, form.Top + y, 0, 0, new Size(1, 1));
                }
                return pixel.GetPixel(0, 0);
            }
        }

        private static bool IsButtonColour(Color colour)
        {
            // Red and blue must both exceed green by more than 40, so black (0, 0, 0) fails with
            // both differences at 0.
            return colour.R - colour.G > 40 && colour.B - colour.G > 40;
        }

        [Fact]
        public void ThemesPaintTheClientArea()
        {
            AssertGradient(Color.Blue, new BlueForm().PaintToBitmap());
            AssertGradient(Color.FromArgb(0, 128, 0), new GreenForm().PaintToBitmap());
            // The red pixel drawn after base.OnPaint survives, so the theme's drawing is finished
            // by the time the base call returns; a form without the attribute fills both corners
            // with its plain BackColor.
            Assert.Equal(Color.Red.ToArgb(), new DrawAfterBaseForm().PaintToBitmap().GetPixel(0, 0).ToArgb());

            Bitmap plain = new TestForm { BackColor = Color.Red }.PaintToBitmap();
            Assert.Equal(Color.Red.ToArgb(), plain.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), plain.GetPixel(plain.Width - 1, plain.Height - 1).ToArgb());
        }

        [Fact]
        public void BackgroundPaintersRunFromTheirColourToWhite()
        {
            Action<Rectangle, Graphics>[] painters =
            {
                (rect, g) => FormThemeAttribute.Office2003BackgroundPaint(rect, g, Color.Green),
                FormThemeAttribute.Office2003BackgroundPaintGray,
                FormThemeAttribute.Office2003BackgroundPaintBlue
            };
            // Start colours are matched to painters by index.
            Color[] starts = { Color.Green, SystemColors.Control, Color.LightSkyBlue };
            for (int i = 0; i < painters.Length; i++)
            {
                Bitmap bitmap = new Bitmap(100, 80);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    painters[i](new Rectangle(0, 0, 100, 80), g);
                }
                AssertGradient(starts[i], bitmap);
            }
        }

        [Fact]
        public void NonClientMessagesDrawTheCaptionButton()
        {
            using (TestForm form = Show(new TestForm()))
            {
                foreach (int msg in new[] { NativeMethods.WM_NCPAINT, NativeMethods.WM_NCACTIVATE })
                {
                    IntPtr hdc = NativeMethods.GetWindowDC(form.Handle);
                    using (Graphics g = Graphics.FromHdc(hdc))
                    {
                        // The window DC covers the whole window including the caption, so this
                        // blacks out a 20 by 18 area there, and the sampled point (207, 19) lies
                        // inside it.
                        g.FillRectangle(Brushes.Black, 205, 4, 20, 18);
                    }
                    NativeMethods.ReleaseDC(form.Handle, hdc);
                    Assert.False(IsButtonColour(WindowPixel(form, 207, 19)));

                    form.Send(msg, 0);
                    Assert.True(IsButtonColour(WindowPixel(form, 207, 19)), "message " + msg);
                }
            }
        }

        [Fact]
        public void ButtonDownShowsTheMessageOnlyInTheButton()
        {
            using (TestForm form = Show(new TestForm()))
            {
                int boxes = 0;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        boxes++;
                        box.Close();
                    }
                };
                timer.Start();

                // lParam carries y in the high word and x in the low word, so with the form at
                // (40, 40) the first call sends (50 << 16) | 140. The timer counts and closes
                // every form other than the test form, including one opened while Send is still
                // running, provided messages are pumped meanwhile.
                form.Send(NativeMethods.WM_NCLBUTTONDOWN, ((form.Top + 10) << 16) | (form.Left + 100));
                Assert.Equal(0, boxes);
                form.Send(NativeMethods.WM_NCLBUTTONDOWN, ((form.Top + 10) << 16) | (form.Left + 210));
                timer.Stop();
                Assert.Equal(1, boxes);
            }
        }
    }
}
