/*
 * Lets the user place the manual mask points by dragging or clicking on the installation dialog's
 * preview picture. The press handler first checks whether the click lands within CircleRadius of
 * one of the eight drawn markers in MaskBufferDraw. If it does, it runs that point's button
 * handler. Both handlers then run the same zone test for the active point (ManualMaskPointIndex).
 * They turn the cursor position into scaled coordinates in MaskBuffer, set the shared UpdateMask
 * flag and repaint the preview. The zone test depends on KitModle, CMOSProjectorMode and SPType;
 * in mask mode, only MaskOrCalibration == 1 does anything.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs on every mouse move over the preview, but acts only while the left button is held.
        /// Dragging moves the active mask point live. The zone test and the coordinate formulas
        /// below are the same as in picturePreviewBox_MouseDown, so a change to either must go into
        /// both handlers.
        /// </summary>
        private void picturePreviewBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Both vertical factors are 0.75. The raw Y is divided by 0.75 before the ×16 scaling,
            // which stretches Y by a third relative to X. For example, e.Y = 150 becomes 200
            // before scaling.
            float yCoeffD15 = 0.75f;
            float yCoeff = 0.75f;
            // Moves with no button or with the right button fall through and change nothing. The
            // last stored point stays where it was.
            if (e.Button == MouseButtons.Left)
            {
                // The bounds check is inclusive at both ends, so X = Width or Y = Height still
                // counts as inside. Outside the box, or in any mode other than MaskOrCalibration
                // == 1, the buffer, UpdateMask and Passflag are all left untouched.
                if ((e.X >= 0) && (e.Y >= 0) && (e.X <= installationDialg.picturePreviewBox.Width) && (e.Y <= installationDialg.picturePreviewBox.Height) && (MaskOrCalibration == 1))
                {
                    // This is set as soon as the cursor is inside the box. That happens even if
                    // the zone test below then rejects the position and nothing is written.
                    UpdateMask = true;
                    float SCoeffPreview = 0;
                    // The primary screen's bounds are used, not those of the screen that shows the
                    // dialog. On a small primary display (width at most 800 or height at most
                    // 600), SCoeffPreview is 0.7 and every stored coordinate is divided by 0.7,
                    // which scales it up by about 1.43.
                    Rectangle resolution = Screen.PrimaryScreen.Bounds;
                    if ((resolution.Width <= 800) || (Screen.PrimaryScreen.Bounds.Height <= 600))   // scale for 800*600 resolution
                    {
                        SCoeffPreview = 0.7f;
                    }
                    else
                    {
                        SCoeffPreview = 1.0f;
                    }

                    // In kit mode the zone test is skipped entirely. Passflag is forced true
                    // further down, so the point can go anywhere in the box.
                    if (!KitModle)
                    {
                        // CMOSProjectorMode 0 uses the layout that runs along the top edge. Any
                        // other value uses the layout shifted down by a quarter of the height.
                        if (CMOSProjectorMode == 0)
                        {
                            // SPType 15 has eight points placed around the frame. Each point is
                            // allowed only in its own zone, which keeps the points from crossing
                            // over one another. All other SPType values use four quadrant points.
                            if (SPType == 15)
                            {
                                if (ManualMaskPointIndex == 1)
                                {
                                    // The limits use integer division, and the comparisons are
                                    // strict. With Width 640, X must be 0–319; a cursor exactly on
                                    // the midline (X = 320) fails both the left and the right
                                    // zones.
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    // Width * 3 / 4 is worked out in integers as (Width * 3) / 4.
                                    // For Width 640 this point must lie strictly between X 160 and
                                    // X 480 in the top half.
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2)))
                                        Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    // Point 4 is limited only horizontally (right half). Any Y
                                    // inside the box is accepted.
                                    if (e.X > (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 5)
                                {
                                    // Point 5 is the right half, between a quarter and three
                                    // quarters of the height. With Height 480, Y must be 121–359.
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 6)
                                {
                                    // Point 6 must lie in the central box: the middle half of both
                                    // width and height.
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && (e.Y > (installationDialg.picturePreviewBox.Height / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 7)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 8)
                                {
                                    // Like point 4, point 8 has only a horizontal limit (left
                                    // half).
                                    if (e.X < (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                            else
                            {
                                // Four quadrants are taken clockwise from the top-left. If the
                                // index is not handled here (for example 5–8 with a non-15
                                // SPType), no branch matches and Passflag keeps whatever value it
                                // had from the previous event.
                                if (ManualMaskPointIndex == 1)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                        }
                        else
                        {
                            // In the other projector mode, points 1–3 sit in the middle vertical
                            // band instead of the top half. Points 5–7 sit in the bottom half
                            // instead of the middle band. Points 4 and 8 keep their
                            // half-width-only limits.
                            if (SPType == 15)
                            {
                                if (ManualMaskPointIndex == 1)
                                {
                                    // Point 1 is the left half, with Y strictly between a quarter
                                    // and three quarters of the height.
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && ((e.Y) > (installationDialg.picturePreviewBox.Height / 4)) && ((e.Y) < (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    // Point 2 must be in the centre box here, where in projector
                                    // mode 0 it had to be in the top-middle strip.
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && ((e.Y) > (installationDialg.picturePreviewBox.Height / 4)) && ((e.Y) < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && ((e.Y) > (installationDialg.picturePreviewBox.Height / 4)) && ((e.Y) < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    if (e.X > (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 5)
                                {
                                    // Point 5 is the bottom-right quadrant. Y must be strictly
                                    // greater than Height / 2.
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 6)
                                {
                                    // Point 6 is the bottom-middle strip: X between the quarter
                                    // marks, and Y in the bottom half.
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 7)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 8)
                                {
                                    if (e.X < (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                            else
                            {

                                // The four-point layout is the same quadrant table in both
                                // projector modes.
                                if (ManualMaskPointIndex == 1)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                        }
                    }
                    // Write stage: the cursor is converted to stored units. KitModle and SPType
                    // decide whether Passflag gates the write.
                    if (!KitModle)
                    {
                        if (SPType == 15)
                        {
                            // For SPType 15 outside kit mode, a position that failed its zone test
                            // is dropped. The point keeps its last accepted value while the cursor
                            // is outside its zone.
                            if (Passflag == true)
                            {
                                // e.X * 16 is an integer product, which is then divided by the
                                // float scale and truncated. Example: X = 100 gives 1600 at scale
                                // 1.0, and 2285 at scale 0.7 (1600 / 0.7 = 2285.7).
                                MaskBuffer[ManualMaskPointIndex - 1].X = (int)((e.X) * 16 / SCoeffPreview);
                                // Y is first divided by 0.75 as a float, then scaled. Example: Y =
                                // 150 → 200 → 3200 at scale 1.0.
                                MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeffD15) * 16 / SCoeffPreview);
                            }
                        }
                        else
                        {
                            // Dividing by 0.5 doubles X, so the total horizontal factor is 32
                            // against 16 vertically after the 0.75 step. Example: X = 100 → 3200
                            // at scale 1.0.
                            MaskBuffer[ManualMaskPointIndex - 1].X = (int)(((e.X / 0.5f) * 16) / SCoeffPreview);
                            // Here the write happens without reading Passflag. The zone result
                            // computed above is not applied to four-point placement in this
                            // handler.
                            MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeff) * 16 / SCoeffPreview);
                        }
                    }
                    else
                    {
                        // Kit mode always accepts the position and marks it as passed. The
                        // formulas that follow match the non-kit ones for each SPType.
                        Passflag = true;
                        if (SPType == 15)
                        {
                            MaskBuffer[ManualMaskPointIndex - 1].X = (int)((e.X) * 16 / SCoeffPreview);
                            MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeffD15) * 16 / SCoeffPreview);
                        }
                        else
                        {

                            MaskBuffer[ManualMaskPointIndex - 1].X = (int)(((e.X / 0.5f) * 16) / SCoeffPreview);
                            MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeff) * 16 / SCoeffPreview);
                        }
                    }
                    // Refresh invalidates the preview box and repaints it at once. This lets the
                    // marker follow the cursor during a drag rather than waiting for the next idle
                    // paint.
                    installationDialg.picturePreviewBox.Refresh();
                }
            }
        }

        // choose MaskPoint for mouseclick
        private void picturePreviewBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Unlike the move handler, this one does not check that the click lies within the
            // box's bounds before acting. The vertical factors and screen scale are the same as in
            // picturePreviewBox_MouseMove.
            float yCoeffD15 = 0.75f;
            float yCoeff = 0.75f;
            if (e.Button == MouseButtons.Left)
            {
                // Clicks count only in mode 1. In any other mode the press leaves the mask buffer,
                // UpdateMask and MaskBufferTemp unchanged.
                if (MaskOrCalibration == 1)
                {
                    float SCoeffPreview = 0;
                    Rectangle resolution = Screen.PrimaryScreen.Bounds;
                    // The same small-primary-screen rule as in the move handler. Both handlers
                    // must give the same factor, or a click and a following drag would store the
                    // point at different scales.
                    if ((resolution.Width <= 800) || (Screen.PrimaryScreen.Bounds.Height <= 600))   // scale for 800*600 resolution
                    {
                        SCoeffPreview = 0.7f;
                    }
                    else
                    {
                        SCoeffPreview = 1.0f;
                    }



                    // This is set before the hit test and the zone test, so any left click in mode
                    // 1 sets it, even one that stores nothing.
                    UpdateMask = true;
                    // This snapshots the active point's value before any marker click handler runs
                    // and before the buffer is overwritten below. So it holds the point that was
                    // selected when the button went down.
                    MaskBufferTemp = MaskBuffer[ManualMaskPointIndex - 1];
                    // The hit test is against the drawn marker positions in MaskBufferDraw, not
                    // the stored MaskBuffer values. A click counts if its squared distance is at
                    // most CircleRadius squared. Example: marker (50,50), radius 10, click (56,58)
                    // gives 36 + 64 = 100, which is a hit. All eight entries are checked whatever
                    // the SPType, so MaskBufferDraw needs at least eight.
                    for (int i = 0; i < 8; i++)
                        if ((Math.Pow((e.X - MaskBufferDraw[i].X), 2) + Math.Pow((e.Y - MaskBufferDraw[i].Y), 2)) <= CircleRadius * CircleRadius)
                        {
                            // A hit is dispatched to the matching point button's click handler,
                            // with this handler's sender and args passed through. The zone test
                            // and write below then use ManualMaskPointIndex as it stands after
                            // that call.
                            switch (i)
                            {
                                case 0: buttonP1_Click(sender, e); break;
                                case 1: buttonP2_Click(sender, e); break;
                                case 2: buttonP3_Click(sender, e); break;
                                case 3: buttonP4_Click(sender, e); break;
                                case 4: buttonP5_Click(sender, e); break;
                                case 5: buttonP6_Click(sender, e); break;
                                case 6: buttonP7_Click(sender, e); break;
                                case 7: buttonP8_Click(sender, e); break;
                                default: break;
                            }
                            // Only the first marker within range is handled. If markers overlap,
                            // the one with the lower index wins.
                            break;
                        }

                    // This zone table repeats the move handler's table case for case, so a drag
                    // and the click that starts it accept the same regions.
                    if (!KitModle)
                    {
                        // Projector mode 0: top-edge layout for eight points, quadrants for four.
                        if (CMOSProjectorMode == 0)
                        {
                            // These are the eight zones for SPType 15. Each uses strict,
                            // integer-divided limits.
                            if (SPType == 15)
                            {
                                if (ManualMaskPointIndex == 1)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    if (e.X > (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 5)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 6)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && (e.Y > (installationDialg.picturePreviewBox.Height / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 7)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 4)) && (e.Y < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 8)
                                {
                                    if (e.X < (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                            else
                            {
                                // Four quadrant points, clockwise from the top-left. Indices
                                // outside 1–4 leave Passflag unchanged.
                                if (ManualMaskPointIndex == 1)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                        }
                        else
                        {
                            // Shifted layout: points 1–3 in the middle vertical band, and points
                            // 5–7 in the bottom half.
                            if (SPType == 15)
                            {
                                if (ManualMaskPointIndex == 1)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && ((e.Y) > (installationDialg.picturePreviewBox.Height / 4)) && ((e.Y) < (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && ((e.Y) > (installationDialg.picturePreviewBox.Height / 4)) && ((e.Y) < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && ((e.Y) > (installationDialg.picturePreviewBox.Height / 4)) && ((e.Y) < (installationDialg.picturePreviewBox.Height * 3 / 4))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    if (e.X > (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 5)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 6)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 4)) && (e.X < (installationDialg.picturePreviewBox.Width * 3 / 4)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 7)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 8)
                                {
                                    if (e.X < (installationDialg.picturePreviewBox.Width / 2)) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                            else
                            {
                                // For four points, the quadrant table is the same in this
                                // projector mode as in mode 0.
                                if (ManualMaskPointIndex == 1)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2)))
                                        Passflag = true;
                                    else
                                        Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 2)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y < (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 3)
                                {
                                    if ((e.X > (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                                else if (ManualMaskPointIndex == 4)
                                {
                                    if ((e.X < (installationDialg.picturePreviewBox.Width / 2)) && (e.Y > (installationDialg.picturePreviewBox.Height / 2))) Passflag = true;
                                    else Passflag = false;
                                }
                            }
                        }
                    }
                    // The write rules match the move handler: the Passflag gate applies only for
                    // SPType 15 outside kit mode.
                    if (!KitModle)
                    {
                        if (SPType == 15)
                        {
                            // A click outside the active point's zone stores nothing. The point
                            // remains at its earlier position.
                            if (Passflag == true)
                            {
                                MaskBuffer[ManualMaskPointIndex - 1].X = (int)((e.X) * 16 / SCoeffPreview);
                                MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeffD15) * 16 / SCoeffPreview);
                            }
                        }
                        else
                        {
                            // e.X / 0.5f * 16 equals e.X * 32 before the screen scale. Example: X
                            // = 80 → 2560 at scale 1.0, and 3657 at scale 0.7.
                            MaskBuffer[ManualMaskPointIndex - 1].X = (int)((e.X / 0.5f * 16) / SCoeffPreview);
                            MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeff) * 16 / SCoeffPreview);
                        }
                    }
                    else
                    {
                        // Kit mode accepts any position, the same as during dragging.
                        Passflag = true;
                        if (SPType == 15)
                        {
                            MaskBuffer[ManualMaskPointIndex - 1].X = (int)((e.X) * 16 / SCoeffPreview);
                            MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeffD15) * 16 / SCoeffPreview);
                        }
                        else
                        {
                            MaskBuffer[ManualMaskPointIndex - 1].X = (int)((e.X / 0.5f * 16) / SCoeffPreview);
                            MaskBuffer[ManualMaskPointIndex - 1].Y = (int)((e.Y / yCoeff) * 16 / SCoeffPreview);
                        }
                    }
                    // The repaint shows the point at the clicked spot right away, before any drag
                    // begins.
                    installationDialg.picturePreviewBox.Refresh();
                }
            }
        }
    }
}
