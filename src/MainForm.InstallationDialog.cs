/*
 * Runs the mask-adjustment dialog. A preview box shows the latest camera frame, and the mask
 * polygon is drawn over it; buttons or number keys pick which vertex is highlighted. Vertices come
 * from MaskBuffer and are divided by 16, then scaled by factors that depend on the screen and the
 * model. SPType 15 draws an eight-point outline and SPType 12 a four-point one, green when
 * Passflag is set and red otherwise. Choosing a point only stores the 1-based ManualMaskPointIndex
 * and repaints; the paint handler uses it for the green marker. Loading the dialog turns manual
 * mask reduction on and restores the saved exposure index, and closing it runs a timed sequence
 * that turns reduction back off among other device steps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Imaging.Filters;
using Microsoft.VisualBasic;

namespace HIDSP15
{
    /// <summary>
    /// LightPen Plus
    /// </summary>
    public partial class MainForm : Form
    {
        #region MASK ADJUST

        /// <summary>
        /// Elapsed handler for a System.Timers timer; its body is empty, so a timer wired to it
        /// does nothing on each tick.
        /// </summary>
        public void timeout(object source, System.Timers.ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Draw Framework 
        /// </summary>   
        private void picturePreviewBox_Paint(object sender, PaintEventArgs e)
        {
            // Thick green pen, used only for the ring around the highlighted vertex, in the same
            // green as the passing outline.
            Pen pen1 = new Pen(Color.FromArgb(146, 195, 0), 3);
            // Grey pen for the ring drawn around every vertex.
            Pen pen3 = new Pen(Color.FromArgb(128, 128, 128), 3);
            // Thin pink pen for the auto-active region rectangle.
            Pen pen4 = new Pen(Color.Pink, 1);

            Pen pen5 = new Pen(Color.Red, 2);
            // GDI+ scales dash lengths by pen width, so with width 2 the pattern 5,2,5,2 gives
            // dashes of 10 pixels with gaps of 4.
            float[] dashValues = { 5, 2, 5, 2 };
            pen5.DashPattern = dashValues;

            Font myFont1 = new Font("Arial", 10);

            // Vertical factor applied to every Y on top of the divide by 16; for example a stored
            // Y of 3840 becomes 3840 / 16 * 0.75 = 180 at screenratio 1.
            float heightradio = 0.75f;
            // Extra horizontal factor used only in the SPType 12 branch, halving X; a stored X of
            // 5120 draws at 5120 / 16 * 0.5 = 160 there, versus 320 for SPType 15.
            float resolutionradio = 0.5f;



            Graphics g = e.Graphics;

            Pen greenline = new Pen(Color.FromArgb(146, 195, 0), 2);
            Pen redline = new Pen(Color.FromArgb(255, 0, 0), 2);

            float screenratio = 0;
            // The whole overlay shrinks to 70 percent when the primary screen is 800 wide or less,
            // or 600 high or less; on 800x600 a Y of 3840 draws at 3840 / 16 * 0.75 * 0.7 = 126,
            // on 1920x1080 at 180.
            if((Screen.PrimaryScreen.Bounds.Width <= 800) || (Screen.PrimaryScreen.Bounds.Height <= 600))
            {
                screenratio = 0.7f;
            }
            else
            {
                screenratio = 1.0f;
            }



            Rectangle screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // Every repaint forces checkBoxDriver off, so the box cannot stay checked while this
            // overlay keeps redrawing.
            if (checkBoxDriver.Checked)
            {
                checkBoxDriver.Checked = false;
            }

            // Antialiasing is set on the same Graphics object as e.Graphics, so it applies to
            // every line and ellipse drawn below.
            g.SmoothingMode = SmoothingMode.AntiAlias;

           
            // SPType 15 uses eight vertices at full horizontal scale and SPType 12 uses four with
            // X halved. For any other SPType no polygon is drawn, and only the CMOSProjectorMode
            // rectangle can still appear.
            if (SPType == 15)
            {
                for (int i = 0; i < 8; i++)
                {
                    // Keeps a scaled copy of the eight vertices in MaskBufferDraw for code outside
                    // this handler; the drawing calls below recompute the same coordinates inline
                    // instead of reading it.
                    MaskBufferDraw[i] = new Point((int)((double)MaskBuffer[i].X / 16 * screenratio), (int)((double)MaskBuffer[i].Y / 16 * heightradio * screenratio));
                }

                // 8 points polygon
                if (Passflag)
                {
                    // Edges run 0 to 1 through 7 and back to 0, so the order of MaskBuffer defines
                    // the outline; reordering vertices changes the shape, not just the labels.
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[0].X / 16 * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[1].X / 16 * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[1].X / 16 * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[2].X / 16 * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[2].X / 16 * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[3].X / 16 * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[3].X / 16 * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[4].X / 16 * screenratio), (int)((double)MaskBuffer[4].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[4].X / 16 * screenratio), (int)((double)MaskBuffer[4].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[5].X / 16 * screenratio), (int)((double)MaskBuffer[5].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[5].X / 16 * screenratio), (int)((double)MaskBuffer[5].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[6].X / 16 * screenratio), (int)((double)MaskBuffer[6].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[6].X / 16 * screenratio), (int)((double)MaskBuffer[6].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[7].X / 16 * screenratio), (int)((double)MaskBuffer[7].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[7].X / 16 * screenratio), (int)((double)MaskBuffer[7].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[0].X / 16 * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)));
                }
                else
                {
                    // Same closed outline in red when Passflag is clear; the coordinates match the
                    // green branch so that only the colour differs.
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[0].X / 16 * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[1].X / 16 * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[1].X / 16 * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[2].X / 16 * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[2].X / 16 * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[3].X / 16 * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[3].X / 16 * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[4].X / 16 * screenratio), (int)((double)MaskBuffer[4].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[4].X / 16 * screenratio), (int)((double)MaskBuffer[4].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[5].X / 16 * screenratio), (int)((double)MaskBuffer[5].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[5].X / 16 * screenratio), (int)((double)MaskBuffer[5].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[6].X / 16 * screenratio), (int)((double)MaskBuffer[6].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[6].X / 16 * screenratio), (int)((double)MaskBuffer[6].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[7].X / 16 * screenratio), (int)((double)MaskBuffer[7].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[7].X / 16 * screenratio), (int)((double)MaskBuffer[7].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[0].X / 16 * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)));
                }

                // CircleRadius is passed as both the width and the height, so it acts as the
                // diameter. The corner is offset by CircleRadius / 2 (integer division) to centre
                // the ring; for example CircleRadius 11 at vertex (320,180) gives a box at
                // (315,175), 11 wide.
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[0].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[1].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[2].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[3].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);

                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[4].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[4].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[5].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[5].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[6].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[6].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[7].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[7].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);

                // The highlighted vertex is drawn last so its green ring covers the grey one.
                // ManualMaskPointIndex is 1-based, so a value of 0 would index -1 and throw.
                e.Graphics.DrawEllipse(pen1, (int)((double)MaskBuffer[ManualMaskPointIndex - 1].X / 16 * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[ManualMaskPointIndex - 1].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);

                if (checkBoxAutoActive.Checked == true)
                {
                    // When auto-active is on, a fixed pink rectangle is drawn in preview pixels;
                    // four corners are filled in, but only corners 0, 1 and 3 feed the rectangle.
                    Point[] ptBlobPoints = new Point[4];
                    // Full-screen mode spans Y 60 to 380 before scaling, which is 45 to 285 after
                    // * 0.75; the other mode spans 100 to 420, which is 75 to 315. Both run from X
                    // 2 to 636, so they are 634 wide and 240 high.
                    if (CMOSProjectorMode == 0) // Full screen
                    {
                        ptBlobPoints[0].X = 2;
                        ptBlobPoints[0].Y = (int)(60 * heightradio);
                        ptBlobPoints[1].X = 636;
                        ptBlobPoints[1].Y = (int)(60 * heightradio);
                        ptBlobPoints[2].X = 636;
                        ptBlobPoints[2].Y = (int)(380 * heightradio);
                        ptBlobPoints[3].X = 2;
                        ptBlobPoints[3].Y = (int)(380 * heightradio);
                    }
                    else // Non-full screen
                    {
                        ptBlobPoints[0].X = 2;
                        ptBlobPoints[0].Y = (int)(100 * heightradio);
                        ptBlobPoints[1].X = 636;
                        ptBlobPoints[1].Y = (int)(100 * heightradio);
                        ptBlobPoints[2].X = 636;
                        ptBlobPoints[2].Y = (int)(420 * heightradio);
                        ptBlobPoints[3].X = 2;
                        ptBlobPoints[3].Y = (int)(420 * heightradio);
                    }
                    // Neither variant is multiplied by screenratio, so on small screens this
                    // rectangle does not shrink with the polygon.
                    Rectangle rect = new Rectangle(ptBlobPoints[0].X, ptBlobPoints[0].Y, ptBlobPoints[1].X - ptBlobPoints[0].X, ptBlobPoints[3].Y - ptBlobPoints[0].Y);
                    g.DrawRectangle(pen4, rect);
                }
            }
            else if (SPType == 12)//X-Pen SP
            {
                // SPType 12 has four vertices, each with X also multiplied by resolutionradio, and
                // stored in MaskBufferDraw like the eight-point branch.
                for (int i = 0; i < 4; i++)
                {
                    MaskBufferDraw[i] = new Point((int)((double)MaskBuffer[i].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[i].Y / 16 * heightradio * screenratio));
                }

                // 4 points polygon
                if (Passflag)
                {
                    // Closed four-edge outline 0-1-2-3-0, green when Passflag is set.
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[0].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[1].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[1].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[2].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[2].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[3].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(greenline, new Point((int)((double)MaskBuffer[3].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[0].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)));
                }
                else
                {
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[0].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[1].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[1].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[2].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[2].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[3].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)));
                    e.Graphics.DrawLine(redline, new Point((int)((double)MaskBuffer[3].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio)), new Point((int)((double)MaskBuffer[0].X / 16 * resolutionradio * screenratio), (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio)));
                }

                // Grey rings around the four vertices. The key handler ignores keys 5 to 8 for
                // SPType 12, which keeps the green selection ring on one of these four.
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[0].X / 16 * resolutionradio * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[0].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[1].X / 16 * resolutionradio * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[1].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[2].X / 16 * resolutionradio * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[2].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
                e.Graphics.DrawEllipse(pen3, (int)((double)MaskBuffer[3].X / 16 * resolutionradio * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[3].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);

                //绿色
                e.Graphics.DrawEllipse(pen1, (int)((double)MaskBuffer[ManualMaskPointIndex - 1].X / 16 * resolutionradio * screenratio) - CircleRadius / 2, (int)((double)MaskBuffer[ManualMaskPointIndex - 1].Y / 16 * heightradio * screenratio) - CircleRadius / 2, CircleRadius, CircleRadius);
            }
            // Drawn for CMOSProjectorMode 1 whatever the SPType, at X 32 and width 575. Y is 480 *
            // 0.75 * screenratio * 0.3 and height is 264 * 0.75 * screenratio. At screenratio 1
            // that gives Y 108 and height 198; at 0.7 it gives Y 75 and height 138.
            if (CMOSProjectorMode == 1)
            {
                e.Graphics.DrawRectangle(pen5, new Rectangle(32, (int)(480 * heightradio * screenratio * 0.3f), 575, (int)(264 * heightradio * screenratio)));
            }
            // GDI+ pens and fonts hold native handles, so each one created in this handler is
            // disposed before it returns.
            pen1.Dispose(); pen3.Dispose(); pen4.Dispose(); pen5.Dispose();
            greenline.Dispose(); redline.Dispose(); myFont1.Dispose();
        }

        // ESC & P1,P2,P3,P4
        private void buttonICancel_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse restores the close button's normal image; MouseDown sets the
            // pressed image.
            installationDialg.buttonICancel.BackgroundImage = HIDSP15.Properties.Resources.close_off2;
        }

        private void buttonICancel_MouseDown(object sender, MouseEventArgs e)
        {
            installationDialg.buttonICancel.BackgroundImage = HIDSP15.Properties.Resources.close_on2;
        }

        /// <summary>
        /// Empty handler, so closing the dialog triggers no cleanup here; teardown is done in
        /// buttonICancel_Click before Close.
        /// </summary>
        private void installationDialg_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Keyboard shortcuts mirror the dialog buttons: Escape runs the close sequence, and 1 to 8
        /// on the top row or the numeric keypad select that vertex. The handlers get a null sender
        /// and null arguments, which the shown handlers never read.
        /// </summary>
        private void installationDialg_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                buttonICancel_Click(null, null);
            }
            else if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
            {
                buttonP1_Click(null, null);
            }
            else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
            {
                buttonP2_Click(null, null);
            }
            else if (e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3)
            {
                buttonP3_Click(null, null);
            }
            else if (e.KeyCode == Keys.D4 || e.KeyCode == Keys.NumPad4)
            {
                buttonP4_Click(null, null);
            }
            else if (e.KeyCode == Keys.D5 || e.KeyCode == Keys.NumPad5)
            {
                // For SPType 12 the mask has only four vertices and P5 to P8 are hidden, so keys 5
                // to 8 are ignored.
                if (SPType != 12)
                {
                    buttonP5_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.D6 || e.KeyCode == Keys.NumPad6)
            {
                if (SPType != 12)
                {
                    buttonP6_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.D7 || e.KeyCode == Keys.NumPad7)
            {
                if (SPType != 12)
                {
                    buttonP7_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.D8 || e.KeyCode == Keys.NumPad8)
            {
                if (SPType != 12)
                {
                    buttonP8_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Persists the new exposure index and applies it through MaskPhotoMode. Setting
        /// ExposuretrackBar.Value from code, as Load and timer2flash_Tick do, also raises this
        /// event when the value actually changes.
        /// </summary>
        private void ExposuretrackBar_ValueChanged(object sender, EventArgs e)
        {
            // The value is cast to byte, so it only round-trips through settings while the bar's
            // range stays within 0 to 255.
            Properties.Settings.Default.MaskPhotoIndex = (byte)installationDialg.ExposuretrackBar.Value;
            // Settings are saved on every change, so dragging the bar writes them once per step.
            Properties.Settings.Default.Save();
            // The bar is disabled before MaskPhotoMode runs, and nothing in this handler enables
            // it again.
            installationDialg.ExposuretrackBar.Enabled = false;
            MaskPhotoMode((byte)installationDialg.ExposuretrackBar.Value);
            installationDialg.labelExposure.Text = installationDialg.ExposuretrackBar.Value.ToString();
        }

        /// <summary>
        /// Refreshes screenWidth and screenHeight from the primary screen on each paint, then
        /// outlines that screen-sized rectangle with a 20-pixel white pen. The pen is centred on
        /// the edges, so along the left and top only the inner 10 pixels fall inside the dialog.
        /// </summary>
        private void installationDialg_Paint(object sender, PaintEventArgs e)
        {
            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            Graphics graphicsPaint = e.Graphics;
            Pen penLine = new Pen(System.Drawing.Color.White, 20);
            Rectangle rect = new Rectangle(0, 0, (int)screenWidth, (int)screenHeight);
            graphicsPaint.DrawRectangle(penLine, rect);
            penLine.Dispose();
        }

        /// <summary>
        /// Polls the camera on each tick. When videoDevice exists and is running, NewFrameTest
        /// becomes the preview image, Update makes the pending repaint happen at once, and the
        /// dialog is set topmost again. When the device is missing or stopped, the previous image
        /// stays.
        /// </summary>
        private void ViewMasktimer1_Tick(object sender, EventArgs e)
        {
            if (videoDevice != null)
            {
                if (videoDevice.IsRunning)
                {

                    _UVCnoPointBmp = NewFrameTest;

                    installationDialg.picturePreviewBox.Image = _UVCnoPointBmp;
                    installationDialg.picturePreviewBox.Update();

                    installationDialg.TopMost = true;
                }
            }
        }

        /// <summary>
        /// Leaves mask adjustment in a fixed order on the UI thread. It restores dynamic gain, also
        /// clearing the shutter box for SPType 12, then disables the preview and clears Doit. Next
        /// it asks the desktop window to hide, re-enables functions, turns manual mask reduction
        /// off, resets MaskOrCalibration, disconnects and leaves image photo mode. The sleeps block
        /// for 1800 ms plus 2 * CmdTimeout; a CmdTimeout of 100 gives 2000 ms before the dialog
        /// closes.
        /// </summary>
        private void buttonICancel_Click(object sender, EventArgs e)
        {
            if (SPType == 12)//X-Pen SP	
            {
                checkBoxShutter.Checked = false;
                DynamaicGain = true;
            }
            else
            {
                DynamaicGain = true;
            }

            // Disabling the preview box keeps it from taking mouse input while the sequence below
            // runs.
            installationDialg.picturePreviewBox.Enabled = false;

            Doit = false;

            // The message goes to the first window titled LightPenIII, or else to one titled
            // LightPen Plus, as number 32783 + 8 = 32791 with zero parameters; if neither window
            // exists, nothing is sent.
            IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");
            if (hwnd != IntPtr.Zero)
            {
                Win32Api.SendMessage(hwnd, 32783 + 8, IntPtr.Zero, IntPtr.Zero); // hide desk

            }
            else
            {
                hwnd = Win32Api.FindWindow(null, "LightPen Plus");
                if (hwnd != IntPtr.Zero)
                {
                    Win32Api.SendMessage(hwnd, 32783 + 8, IntPtr.Zero, IntPtr.Zero); // hide desk

                }


            }
            EnableFunction(true);
            // Undoes the ManualReduceMask(true) call made in installationDialg_Load.
            ManualReduceMask(false);
            MaskOrCalibration = 0;
            // Invoked directly with null arguments, so disconnectButton_Click has to work without
            // sender or event data.
            disconnectButton_Click(null, null);
            Thread.Sleep(800);
            ImagePhotoMode(false);
            Thread.Sleep(CmdTimeout * 2);//ms

            checkBoxMask_CheckedChanged(null, null);
            Thread.Sleep(1000);
            // timerLoadRegion belongs to the main form, not to installationDialg, so it keeps
            // ticking after the dialog closes.
            timerLoadRegion.Enabled = true;
            installationDialg.Close();
        }

        /// <summary>
        /// Prepares the dialog: turns manual mask reduction on and sets the button and label texts
        /// from CloseStr, LightModeStr and AreaStr. It then blocks the UI thread for 500 ms,
        /// restores the saved exposure index, and for SPType 12 hides P5 to P8 and moves P1 to P4.
        /// </summary>
        private void installationDialg_Load(object sender, EventArgs e)
        {
            ManualReduceMask(true);
            installationDialg.buttonICancel.Text = CloseStr;
            installationDialg.label1.Text = LightModeStr;
            installationDialg.label2.Text = AreaStr;

            // Delay 500ms
            Thread.Sleep(500);

            // If the saved index differs from the bar's current value, this assignment raises
            // ExposuretrackBar_ValueChanged, which saves the setting again and calls
            // MaskPhotoMode. A saved value outside the bar's Minimum to Maximum range makes the
            // assignment throw.
            installationDialg.ExposuretrackBar.Value = Properties.Settings.Default.MaskPhotoIndex;
            installationDialg.picturePreviewBox.Refresh();

            // X-Pen SP: Four points
            if (SPType == 12)
            {
                installationDialg.buttonP5.Visible = false;
                installationDialg.buttonP6.Visible = false;
                installationDialg.buttonP7.Visible = false;
                installationDialg.buttonP8.Visible = false;
                // The remaining buttons form a 2x2 grid, clockwise from the top left: P1 (48,251),
                // P2 (190,251), P3 (190,345), P4 (48,345). That is the same order in which the
                // outline visits vertices 0 to 3.
                installationDialg.buttonP1.Location = new Point(48, 251);
                installationDialg.buttonP2.Location = new Point(190, 251);
                installationDialg.buttonP3.Location = new Point(190, 345);
                installationDialg.buttonP4.Location = new Point(48, 345);
            }

            // The P handlers shown each set ManualMaskPointIndex to their own number and repaint;
            // buttonP1_Click runs here before the preview box is enabled.
            buttonP1_Click(null, null);
            installationDialg.picturePreviewBox.Enabled = true;
            // Brings the window titled Installation to the foreground, if one is found, by looking
            // it up by title.
            IntPtr hwndd = Win32Api.FindWindow(null, "Installation");
            if (hwndd != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(hwndd);
            }
        }

        /// <summary>
        /// Works once: the timer stops itself on its first tick, then re-applies the saved exposure
        /// index to the bar, which raises ExposuretrackBar_ValueChanged only if the value differs.
        /// </summary>
        private void timer2flash_Tick(object sender, EventArgs e)
        {
            installationDialg.timer2flash.Stop();

            installationDialg.ExposuretrackBar.Value = Properties.Settings.Default.MaskPhotoIndex;

        }

        /// <summary>
        /// Each P handler acts like one button of a radio group: all eight buttons get the off
        /// image and its own gets on. pictureBoxOK shows the matching number, ManualMaskPointIndex
        /// is set to the 1-based vertex number, and the preview repaints so the green ring moves to
        /// MaskBuffer[index - 1]. P4 selects MaskBuffer[3].
        /// </summary>
        private void buttonP4_Click(object sender, EventArgs e)
        {
            // P5 to P8 are reset too, even while hidden for SPType 12.
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._4;

            // Refresh follows the index change, so the repaint draws the new selection.
            ManualMaskPointIndex = 4;
            installationDialg.picturePreviewBox.Refresh();
        }

        /// <summary>
        /// Selects vertex 5, MaskBuffer[4], which is part of the eight-point mask only; the key
        /// handler does not reach it for SPType 12.
        /// </summary>
        private void buttonP5_Click(object sender, EventArgs e)
        {
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._5;

            ManualMaskPointIndex = 5;
            installationDialg.picturePreviewBox.Refresh();
        }

        /// <summary>
        /// Selects vertex 6, MaskBuffer[5], used by the eight-point mask.
        /// </summary>
        private void buttonP6_Click(object sender, EventArgs e)
        {
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._6;

            ManualMaskPointIndex = 6;
            installationDialg.picturePreviewBox.Refresh();


        }

        /// <summary>
        /// Selects vertex 7, MaskBuffer[6], used by the eight-point mask.
        /// </summary>
        private void buttonP7_Click(object sender, EventArgs e)
        {
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._7;

            ManualMaskPointIndex = 7;
            installationDialg.picturePreviewBox.Refresh();
        }

        /// <summary>
        /// Selects vertex 8, MaskBuffer[7], the last vertex of the eight-point mask, whose edge
        /// closes back to vertex 1.
        /// </summary>
        private void buttonP8_Click(object sender, EventArgs e)
        {
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._8;

            ManualMaskPointIndex = 8;
            installationDialg.picturePreviewBox.Refresh();
        }

        /// <summary>
        /// Selects vertex 3, MaskBuffer[2], which is the bottom-right button in the four-point
        /// layout.
        /// </summary>
        private void buttonP3_Click(object sender, EventArgs e)
        {
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._3;
            ManualMaskPointIndex = 3;
            installationDialg.picturePreviewBox.Refresh();
        }

        /// <summary>
        /// Selects vertex 2, MaskBuffer[1], which is the top-right button in the four-point layout.
        /// </summary>
        private void buttonP2_Click(object sender, EventArgs e)
        {
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._2;


            ManualMaskPointIndex = 2;
            installationDialg.picturePreviewBox.Refresh();
        }
        #endregion

    }
}
