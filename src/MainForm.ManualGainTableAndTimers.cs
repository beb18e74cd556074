/*
 * Builds per-cell gain tables from the mask outline in MaskBuffer, and handles the form's timers,
 * sensitivity slider, driver-mode checkbox and display switching. SetManualGainTable_New works in
 * one of two ways. For SPModleType 12 it fills rows 0–63 and columns 0–127 of NewRegionGain with
 * fixed 4×4 band gains. Otherwise it writes one byte per 8×8 block into DataArray, using the
 * distortion-corrected eight-corner outline. SetManualGainTable instead ramps NewRegionGain by
 * distance from one corner inside a polygon. Both gain methods overwrite the shared
 * GainMaskBuffer, one in full coordinates and one divided by 16, so its contents depend on which
 * ran last.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using AForge;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Imaging;
using AForge.Imaging.Filters;
using Application = System.Windows.Forms.Application;
using Point = System.Drawing.Point;

using Microsoft.Win32;
using System.Security.Principal;
using System.Diagnostics;
using System.Management;


using System.Media;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        //--------------------------------------------------------------------
        #region SP v2 Mask Select

        //UC40 mask select Ver 2.
        private void SetManualGainTable_New(int LaserType, int ProjectorType, int SPModleType)
        { //ProjectorType : 0 for GXY, 1 for xSR, 2 for 320, 3 for DLP
            // DEdge_1 and DEdge_2 hold the upper and lower row limits, and MinX and MaxX the
            // column limits. In the first branch the defaults 0 and 1024 never exclude a column,
            // because j*8 tops out at 1016.
            int DEdge_1 = 0, DEdge_2 = 0, DEdge_3 = 0, MinX = 0, MaxX = 1024;
            // In the first branch the column bands are split at AreaW*Area480ALL, 2*AreaW,
            // 2.5*AreaW and 4*AreaW, so AreaW sets the scale of every column boundary.
            int AreaW = 256;

            // Fixed-table path: a cell's row band picks a group of four gains and its column band
            // picks one entry in that group, so the index is band*4 + column band.
            if (SPModleType == 12)// UC480, UC320
            {
                byte[] Gain480ALL = new byte[] { 20, 15, 20, 25, 25, 20, 30, 35, 50, 45, 50, 70, 95, 75, 80, 100 };
                float Area480ALL = 1.5f;

                // LaserType 0 swaps in another table and narrows the first column band. With 1.15
                // the first boundary is 256*1.15 = 294.4 instead of 256*1.5 = 384.
                if (LaserType == 0) //Laser Fly768
                {
                    Gain480ALL = new byte[] { 60, 15, 15, 60, 35, 20, 20, 35, 45, 35, 50, 60, 55, 40, 55, 65 };
                    Area480ALL = 1.15f;
                }

                if (CMOSProjectorMode == 0)
                {
                    // Mode 0 takes the smaller Y of corners 0 and 1, divides it by 16, subtracts
                    // 36 and clamps negatives to 0. For example, Y values 1600 and 1760 give 100 -
                    // 36 = 64.
                    DEdge_1 = (MaskBuffer[0].Y < MaskBuffer[1].Y) ? MaskBuffer[0].Y / 16 - 36 : MaskBuffer[1].Y / 16 - 36; //有修正圖形上緣多出來1畫素=8
                    DEdge_2 = (MaskBuffer[2].Y > MaskBuffer[3].Y) ? MaskBuffer[2].Y / 16 : MaskBuffer[3].Y / 16;
                    if (DEdge_1 <= 0)
                    {
                        DEdge_1 = 0;
                    }
                }
                else
                {
                    // Other modes use the same corners, with neither the 36 offset nor the clamp.
                    DEdge_1 = (MaskBuffer[0].Y < MaskBuffer[1].Y) ? MaskBuffer[0].Y / 16 : MaskBuffer[1].Y / 16;
                    DEdge_2 = (MaskBuffer[2].Y > MaskBuffer[3].Y) ? MaskBuffer[2].Y / 16 : MaskBuffer[3].Y / 16;
                }

                // Abs keeps the span non-negative, and SqureEdge is a quarter of it. For example,
                // DEdge_1 64 and DEdge_2 400 give a span of 336 and SqureEdge 84, so the row bands
                // end at 64+147 = 211, 64+231 = 295, 64+315 = 379 and then 400.
                DEdge_3 = Math.Abs(DEdge_2 - DEdge_1);
                int SqureEdge = DEdge_3 / 4;

                // Cell (i, j) is tested at position (i*8, j*8). Cells outside the row or column
                // limits get 0, and if DEdge_2 is below DEdge_1 no cell passes and the grid is all
                // zeros.
                for (int i = 0; i < 64; i++)
                {
                    for (int j = 0; j < 128; j++)
                    {
                        if (i * 8 >= DEdge_1 && i * 8 <= DEdge_2 && j * 8 >= MinX && j * 8 <= MaxX)
                        {
                            // The row bands break at 1.75, 2.75 and 3.75 quarters, and the last
                            // band runs to DEdge_2 inclusive. Every in-range row therefore lands
                            // in exactly one band.
                            if (i * 8 < DEdge_1 + SqureEdge * 1.75)
                            {
                                // For example, j = 50 gives 400. With the 1.5 factor that falls in
                                // 384–512, the second entry of the band's group.
                                if (j * 8 < AreaW * Area480ALL)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[0];
                                }
                                else if (j * 8 >= AreaW * Area480ALL && j * 8 < AreaW * 2)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[1];
                                }
                                else if (j * 8 >= AreaW * 2 && j * 8 < AreaW * 2.5)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[2];
                                }
                                else if (j * 8 >= AreaW * 2.5 && j * 8 < AreaW * 4)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[3];
                                }
                            }
                            else if (i * 8 >= DEdge_1 + SqureEdge * 1.75 && i * 8 < DEdge_1 + SqureEdge * 2.75)
                            {
                                if (j * 8 < AreaW * Area480ALL)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[4];
                                }
                                else if (j * 8 >= AreaW * Area480ALL && j * 8 < AreaW * 2)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[5];
                                }
                                else if (j * 8 >= AreaW * 2 && j * 8 < AreaW * 2.5)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[6];
                                }
                                else if (j * 8 >= AreaW * 2.5 && j * 8 < AreaW * 4)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[7];
                                }
                            }
                            else if (i * 8 >= DEdge_1 + SqureEdge * 2.75 && i * 8 < DEdge_1 + SqureEdge * 3.75)
                            {
                                if (j * 8 < AreaW * Area480ALL)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[8];
                                }
                                else if (j * 8 >= AreaW * Area480ALL && j * 8 < AreaW * 2)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[9];
                                }
                                else if (j * 8 >= AreaW * 2 && j * 8 < AreaW * 2.5)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[10];
                                }
                                else if (j * 8 >= AreaW * 2.5 && j * 8 < AreaW * 4)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[11];
                                }
                            }
                            else if (i * 8 >= DEdge_1 + SqureEdge * 3.75 && i * 8 <= DEdge_2)
                            {
                                if (j * 8 < AreaW * Area480ALL)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[12];
                                }
                                else if (j * 8 >= AreaW * Area480ALL && j * 8 < AreaW * 2)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[13];
                                }
                                else if (j * 8 >= AreaW * 2 && j * 8 < AreaW * 2.5)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[14];
                                }
                                else if (j * 8 >= AreaW * 2.5 && j * 8 < AreaW * 4)
                                {
                                    NewRegionGain[i, j] = Gain480ALL[15];
                                }
                            }
                        }
                        else
                        {
                            // Cells outside the row and column limits get zero gain.
                            NewRegionGain[i, j] = 0;
                        }
                    }
                }
            }
            else
            {
                // Outline path: RowRatio gives four row-band limits in quarters of the area
                // height, and ColRatio gives six column-band limits in quarters of its width.
                // GainSP holds 4 rows of 6 gains, read as GainSP[band*6 + column].
                double[] RowRatio;
                if (CMOSProjectorMode == 0)
                {
                    RowRatio = new double[] { 0.75, 1.75, 2.75, 4 };
                }
                else
                {
                    RowRatio = new double[] { 1.75, 2.75, 3.5, 4 };
                }
                float[] ColRatio = new float[] { 0.5f, 1.25f, 2f, 2.75f, 3.5f, 4f };

                byte[] GainSP = new byte[] { 160, 64, 15, 15, 64, 160, 110, 48, 32, 32, 48, 110, 160, 96, 64, 64, 96, 160, 192, 128, 128, 128, 128, 192 };
                // Reversing the flat 24-entry array flips both row and column order. Band 0,
                // column 0 then reads what was band 3, column 5.
                if (CMOSProjectorMode == 0)
                {
                    byte[] Reversed = new byte[24];
                    for (int i = 0; i < 24; i++)
                    {
                        Reversed[i] = GainSP[23 - i];
                    }
                    GainSP = Reversed;
                }

                // The corrected corners stay unscaled in GainMaskBuffer, and fractions are
                // truncated. SPType 15 passes 10240 as the first argument; every other type passes
                // 20480.
                for (int i = 0; i < GainMaskBuffer.Length; i++)
                {
                    float UndistX = 0, UndistY = 0;
                    int GainFix = 10;
                    if (SPType == 15)
                    {
                        DistortionCorrection(10240, 7680, 0, 0, MaskBuffer[i].X, MaskBuffer[i].Y, -GainFix, ref UndistX, ref UndistY);
                    }
                    else
                    {
                        DistortionCorrection(20480, 7680, 0, 0, MaskBuffer[i].X, MaskBuffer[i].Y, -GainFix, ref UndistX, ref UndistY);
                    }
                    GainMaskBuffer[i].X = (int)UndistX;
                    GainMaskBuffer[i].Y = (int)UndistY;
                }

                // Corner is the same array as GainMaskBuffer, not a copy, so every read below sees
                // the corrected values.
                Point[] Corner = GainMaskBuffer;

                // Bounding box of the eight mask corners, in 16-pixel units
                DEdge_1 = Math.Min(Math.Min(Corner[0].Y, Corner[1].Y), Corner[2].Y) / 16;
                DEdge_2 = Math.Max(Math.Max(Corner[4].Y, Corner[5].Y), Corner[6].Y) / 16;
                MinX = Math.Min(Math.Min(Corner[0].X, Corner[7].X), Corner[6].X) / 16;
                MaxX = Math.Max(Math.Max(Corner[2].X, Corner[3].X), Corner[4].X) / 16;
                // The code treats corners 0–2 as the top edge, 2–4 as the right, 4–6 as the bottom
                // and 6, 7, 0 as the left. Only MinX and DEdge_1 are clamped at zero.
                MinX = MinX > 0 ? MinX : 0;
                DEdge_1 = DEdge_1 > 0 ? DEdge_1 : 0;

                // Slopes of the eight outline edges
                double TopLeft = (float)(Corner[0].Y - Corner[1].Y) / (float)(Corner[1].X - Corner[0].X);
                // Top and bottom slopes are signed change in Y per unit X, and left and right
                // slopes change in X per unit Y. Each is signed so the line formulas below
                // subtract slope times offset. The divisions are float, so a zero denominator
                // gives an infinite or NaN slope rather than an exception.
                double TopRight = (float)(Corner[1].Y - Corner[2].Y) / (float)(Corner[2].X - Corner[1].X);
                double LeftUp = (float)(Corner[0].X - Corner[7].X) / (float)(Corner[7].Y - Corner[0].Y);
                double LeftDown = (float)(Corner[6].X - Corner[7].X) / (float)(Corner[7].Y - Corner[6].Y);
                double RightUp = (float)(Corner[2].X - Corner[3].X) / (float)(Corner[3].Y - Corner[2].Y);
                double RightDown = (float)(Corner[3].X - Corner[4].X) / (float)(Corner[4].Y - Corner[3].Y);
                double BottomLeft = (float)(Corner[6].Y - Corner[5].Y) / (float)(Corner[5].X - Corner[6].X);
                double BottomRight = (float)(Corner[5].Y - Corner[4].Y) / (float)(Corner[4].X - Corner[5].X);

                // The walk covers 8192 blocks, 64 rows by 128 columns of 8×8 cells in the
                // divided-by-16 scale. The block index is block row*128 + block column, and
                // DataArray gets one byte per block.
                int BlockW = 8, BlockH = 8;
                int RowBase = 0, ColBase = 0, ColCount = 0;
                int AreaWidth = 0, AreaLeft = 0, AreaHeight = 0;
                bool InArea = false;

                for (int block = 0; block < 8192; block++)
                {
                    int y, x = 0;
                    for (y = 0; y < BlockH; y++)
                    {
                        for (x = 0; x < BlockW; x++)
                        {
                            int row = RowBase + y;
                            int col = ColBase + x;
                            // For the current cell, topL, topR, bottomL and bottomR give the row
                            // where an outline edge crosses this column. leftU, rightU, leftD and
                            // rightD give the column where an edge crosses this row. Each value is
                            // clamped at 0.
                            int topL = Math.Max(0, (int)(Corner[0].Y / 16f - TopLeft * (col - Corner[0].X / 16f)));
                            int topR = Math.Max(0, (int)(Corner[1].Y / 16f - TopRight * (col - Corner[1].X / 16f)));
                            int leftU = Math.Max(0, (int)(Corner[0].X / 16f - LeftUp * (row - Corner[0].Y / 16f)));
                            int rightU = Math.Max(0, (int)(Corner[2].X / 16f - RightUp * (row - Corner[2].Y / 16f)));
                            int leftD = Math.Max(0, (int)(Corner[7].X / 16f - LeftDown * (row - Corner[7].Y / 16f)));
                            int bottomL = Math.Max(0, (int)(Corner[6].Y / 16f - BottomLeft * (col - Corner[6].X / 16f)));
                            int bottomR = Math.Max(0, (int)(Corner[5].Y / 16f - BottomRight * (col - Corner[5].X / 16f)));
                            int rightD = Math.Max(0, (int)(Corner[3].X / 16f - RightDown * (row - Corner[3].Y / 16f)));

                            // A block is inside if any of its 64 cells is in the bounding box and
                            // in one of four quadrants. Two upper quadrants are split at corner
                            // 1's column and two lower ones at corner 5's column. The width, left
                            // edge and height kept are those of the last matching cell in scan
                            // order.
                            if (row >= DEdge_1 && row <= DEdge_2 && col >= MinX && col <= MaxX)
                            {
                                // LowerHalf becomes true once the row reaches corner 7's or corner
                                // 3's row.
                                bool LowerHalf = row >= Corner[7].Y / 16 || row >= Corner[3].Y / 16;
                                if (row >= topL && col <= Corner[1].X / 16 && col >= leftU && row <= Corner[7].Y / 16)
                                {
                                    InArea = true;
                                    AreaWidth = rightU - leftU;
                                    AreaLeft = leftU;
                                    AreaHeight = bottomL - DEdge_1;
                                }
                                else if (row >= topR && col >= Corner[1].X / 16 && col <= rightU && row <= Corner[3].Y / 16)
                                {
                                    InArea = true;
                                    AreaWidth = rightU - leftU;
                                    AreaLeft = leftU;
                                    AreaHeight = bottomR - DEdge_1;
                                }
                                else if (LowerHalf && col <= Corner[5].X / 16 && col >= leftD && row <= bottomL)
                                {
                                    InArea = true;
                                    AreaWidth = rightD - leftD;
                                    AreaLeft = leftD;
                                    AreaHeight = bottomL - DEdge_1;
                                }
                                else if (LowerHalf && col >= Corner[5].X / 16 && col <= rightD && row <= bottomR)
                                {
                                    InArea = true;
                                    AreaWidth = rightD - leftD;
                                    AreaLeft = leftD;
                                    AreaHeight = bottomR - DEdge_1;
                                }
                            }
                        }
                    }

                    // Blocks with no matching cell get zero gain.
                    if (!InArea)
                    {
                        DataArray[block] = 0;
                    }
                    else
                    {
                        // Band widths are a quarter of the area width and height. After both loops
                        // finish, y and x equal BlockH and BlockW, so BlockRow and BlockCol are
                        // RowBase+8 and ColBase+8.
                        int ColStep = AreaWidth / 4;
                        int RowStep = AreaHeight / 4;
                        int BlockRow = RowBase + y;
                        int BlockCol = ColBase + x;

                        int Band = -1;
                        // The band is the first r where BlockRow is at or below DEdge_1 +
                        // RowStep*RowRatio[r] and above the previous limit, and r 0 has no lower
                        // limit. For example, DEdge_1 100 and AreaHeight 200 give RowStep 50; in
                        // mode 0 the limits are 137.5, 187.5, 237.5 and 300, so BlockRow 150 is
                        // band 1. Above 300, Band stays -1 and the value is 0.
                        for (int r = 0; r < RowRatio.Length && Band < 0; r++)
                        {
                            if (BlockRow <= DEdge_1 + RowStep * RowRatio[r] && (r == 0 || BlockRow > DEdge_1 + RowStep * RowRatio[r - 1]))
                            {
                                Band = r;
                            }
                        }

                        byte Value = 0;
                        if (Band >= 0)
                        {
                            // The column is chosen the same way from AreaLeft and ColStep. For
                            // example, AreaLeft 50 and AreaWidth 400 give limits 100, 175, 250,
                            // 325, 400 and 450, so BlockCol 200 is k 2. In band 1 outside mode 0
                            // that reads GainSP[8] = 32. Columns past the last limit keep 0.
                            for (int k = 0; k < ColRatio.Length; k++)
                            {
                                if (BlockCol <= AreaLeft + ColStep * ColRatio[k] && (k == 0 || BlockCol > AreaLeft + ColStep * ColRatio[k - 1]))
                                {
                                    Value = GainSP[Band * 6 + k];
                                    break;
                                }
                            }
                        }
                        DataArray[block] = Value;
                    }

                    // InArea is declared outside the loop, so it must be reset for every block.
                    // After 128 blocks the column wraps to 0 and RowBase moves down one 8-row
                    // strip.
                    ColBase += BlockW;
                    InArea = false;
                    ColCount++;
                    if (ColCount >= 128)
                    {
                        ColCount = 0;
                        ColBase = 0;
                        RowBase += BlockH;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a polygon from the corrected corners scaled by 1/16 and fills 60×80 cells of
        /// NewRegionGain. Each cell is tested at (j*8, i*8), so x spans 0–632 and y spans 0–472 in
        /// that scale.
        /// </summary>
        private void SetManualGainTable()
        {
            GraphicsPath polyMask = new GraphicsPath();

            for (int i = 0; i < GainMaskBuffer.Length; i++)
            {
                float UndistX, UndistY;
                UndistX = 0;
                UndistY = 0;
                int GainFix = 10;
                if (SPType == 15)
                {
                    DistortionCorrection(10240, 7680, 0, 0, MaskBuffer[i].X, MaskBuffer[i].Y, -GainFix, ref UndistX, ref UndistY);
                }
                else
                {
                    DistortionCorrection(20480, 7680, 0, 0, MaskBuffer[i].X, MaskBuffer[i].Y, -GainFix, ref UndistX, ref UndistY);
                }
                // Unlike SetManualGainTable_New, this divides by 16 and truncates before
                // overwriting GainMaskBuffer.
                GainMaskBuffer[i].X = (int)(UndistX / 16);
                GainMaskBuffer[i].Y = (int)(UndistY / 16);
            }
            // The polygon's vertices are the GainMaskBuffer entries in array order.
            polyMask.AddPolygon(GainMaskBuffer);




            for (int i = 0; i < 60; i++)
            {
                for (int j = 0; j < 80; j++)
                {
                    int distance;
                    bool checkInXY = checkPointInArea(ref polyMask, j * 8, i * 8);
                    if (checkInXY == true)
                    {
                        // Gain rises linearly between distances 50 and 220 from the anchor corner,
                        // which is corner 5 in mode 0 and corner 1 otherwise. For example,
                        // distance 135 gives (GainMax-GainMin)*85/170 + GainMin, halfway between
                        // the two. At 50 or less the gain is GainMin, and at 220 or more it is
                        // GainMax.
                        int MaxDistance = 220;
                        if (CMOSProjectorMode == 0)
                        {
                            distance = (int)Math.Sqrt(Math.Pow(j * 8 - GainMaskBuffer[5].X, 2) + Math.Pow(i * 8 - GainMaskBuffer[5].Y, 2));
                        }
                        else
                        {
                            distance = (int)Math.Sqrt(Math.Pow(j * 8 - GainMaskBuffer[1].X, 2) + Math.Pow(i * 8 - GainMaskBuffer[1].Y, 2));

                        }

                        if (distance >= MaxDistance)
                        {
                            NewRegionGain[i, j] = GainMax;
                        }
                        else if (distance < MaxDistance && distance > (50))
                        {
                            NewRegionGain[i, j] = (byte)((float)(GainMax - GainMin) * (distance - (50)) / (MaxDistance - (50)) + GainMin);
                        }
                        else
                        {
                            NewRegionGain[i, j] = GainMin;
                        }
                    }
                    else
                    {
                        // Points outside the polygon get zero gain.
                        NewRegionGain[i, j] = 0;
                    }
                }
            }
            polyMask.Dispose();
        }
        #endregion SP v2 Mask Select

        /// <summary>
        /// Returns whether the point lies inside the path's filled area, as GraphicsPath.IsVisible
        /// reports it. The path is not changed.
        /// </summary>
        public bool checkPointInArea(ref GraphicsPath Mypath, int xpoint, int ypoint)
        {
            Point MyP = new Point();
            MyP.X = xpoint;
            MyP.Y = ypoint;
            if (Mypath.IsVisible(MyP) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //--------------------------------------------------------------------
        // Preview Mask image changed
        private void tabControl2_Click(object sender, EventArgs e)
        {
            // Refresh repaints pictureBoxCalibration at once, after Get9Point has returned.
            Get9Point();
            pictureBoxCalibration.Refresh();
        }
        //--------------------------------------------------------------------
        // The pictureBox of Debug Tab on the SP v2.
        private void pictureBoxSource_Click(object sender, EventArgs e)
        {
            // Does nothing while b_IsDeviceOn is false.
            if (b_IsDeviceOn == false)
                return;

            Worker myWorker = new Worker("hid#vid_0451&pid_4421&mi_00", 0xA5);
            // The spin-wait below holds the UI thread until the worker thread is running or has
            // already ended.
            Thread myThread = new Thread(myWorker.DoSetSourceWork);

            myThread.Start();
            while (!myThread.IsAlive && !myThread.Join(0)) ;

            byte hidSIGN = 0;
            int iCount = 0;
            // Polls until RequestWait reports 0xFF or more than CmdTimeout polls pass, sleeping at
            // least 1 ms per poll. On timeout it sends RequestStop and leaves the loop. The UI
            // thread is blocked the whole time.
            while (hidSIGN != 0xFF)
            {
                hidSIGN = myWorker.RequestWait(); //0:busy, 255:ok
                Thread.Sleep(1);
                iCount++;
                if (iCount > CmdTimeout)
                {
                    myWorker.RequestStop();
                    break;
                }
            }

            // The value is shown whether the poll ended with 0xFF or timed out.
            textBoxMSG.Text = "Source >> " + myWorker.RequestValue().ToString();
            myThread.Abort();
        }
        private void timerdelaytriger_Tick(System.Object sender, System.EventArgs e)
        {
            // One-shot: stops itself, then clears Trigerflag. This is the last step of the chain
            // armed in touchdelaytimer2_Tick.
            this.timerdelaytriger.Stop();
            Trigerflag = false;
        }

        //--------------------------------------------------------------------
        // Sensitivity trackBar (UC40 & SP)
        private void ThresholdtrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (b_IsDeviceOn == false)
                return;

            // The trackbar value indexes SMMode and THMode directly, so both need an entry for
            // every trackbar position. The displayed and saved sensitivity is one-based, so
            // position 0 is stored as 1.
            numericUpDownSM.Value = SMMode[ThresholdtrackBar.Value];
            numeric_TH.Value = THMode[ThresholdtrackBar.Value];
            labelSensivity.Text = (ThresholdtrackBar.Value + 1).ToString();

            Properties.Settings.Default.Sensitivity = ThresholdtrackBar.Value + 1;
            Properties.Settings.Default.Save();

            // Reapplies the current pen or touch mode with the new values, passing false as the
            // second argument.
            SwitchPenTouchMode(PenMode, false);
        }
        private void timerSTriger_Tick(System.Object sender, System.EventArgs e)
        {
            // Stops first so it fires once per burst of scrolling. Unlike the MouseUp path, it
            // updates only the threshold and leaves numericUpDownSM alone.
            this.timerSTriger.Stop();
            if (b_IsDeviceOn == false)
                return;

            numeric_TH.Value = THMode[ThresholdtrackBar.Value];
            labelSensivity.Text = (ThresholdtrackBar.Value + 1).ToString();
            Properties.Settings.Default.Sensitivity = ThresholdtrackBar.Value + 1;
            Properties.Settings.Default.Save();
            SwitchPenTouchMode(PenMode, false);
        }
        private void ThresholdtrackBar_Scroll(object sender, EventArgs e)
        {
            // A scroll event that finds the timer idle starts it, and one that finds it running
            // starts it again. Settings are applied only when the tick arrives.
            if (timerSTriger.Enabled != true)
            {
                timerSTriger.Enabled = true;
                timerSTriger.Start();
            }
            else
            {
                // Stop then Start resets the countdown, so the tick lands one interval after the
                // last scroll event.
                timerSTriger.Stop();
                timerSTriger.Start();
            }
        }

        private void touchdelaytimer_Tick(System.Object sender, System.EventArgs e)
        {
            //---TouchDelayTimer-----
            touchdelaytimer.Enabled = false;
            // Arms touchdelaytimer2 and sets DoCheckit only when that timer is idle, so a repeat
            // tick cannot restart its countdown.
            if (touchdelaytimer2.Enabled == false)
            {
                touchdelaytimer2.Enabled = true;
                DoCheckit = true;
            }
        }

        private void Filtertimer_Tick(System.Object sender, System.EventArgs e)
        {
            // One-shot: disables itself before doing any work.
            Filtertimer.Enabled = false;
            try
            {
                // Acts only when MaskOrCalibration is 0, restoring the target image during
                // calibration and clearing the trigger flag.
                if (MaskOrCalibration == 0)
                {
                    if (IntoCalibration == true)
                    {
                        CalibrationForm.target.Image = bmpUP;

                    }
                    Trigerflag = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the block resets the point counters and the trigger flag, so
                // the next touch starts from zero.
                pointindex = 0;
                calibrationPencount = 0;
                Trigerflag = false;
            }
        }

        private void labelTitle_Click(object sender, EventArgs e)
        {

        }
        //--------------------------------------------------------------------
        //計時開啟
        private void StartKiller3(int mseconds)
        {
            // Each call replaces _TimersTimer with a new started timer and does not stop an
            // earlier one. Timer_Tick stops whichever timer raised it by using sender.
            _TimersTimer = new System.Windows.Forms.Timer();
            _TimersTimer.Interval = mseconds;
            _TimersTimer.Tick += new EventHandler(Timer_Tick);
            _TimersTimer.Start();
        }
        //計時開啟
        private void StartKiller()
        {
            // Same as StartKiller3, with a fixed 2000 ms interval.
            _TimersTimer = new System.Windows.Forms.Timer();
            _TimersTimer.Interval = 2000;
            _TimersTimer.Tick += new EventHandler(Timer_Tick);
            _TimersTimer.Start();
        }
        private void StartKiller2()
        {
            // Same as StartKiller3, with a fixed 800 ms interval.
            _TimersTimer = new System.Windows.Forms.Timer();
            _TimersTimer.Interval = 800;
            _TimersTimer.Tick += new EventHandler(Timer_Tick);
            _TimersTimer.Start();
        }

        private void RedoTimer_Tick(Object sender, EventArgs e)
        {
            // One-shot: stops the timer that fired, then unchecks checkBoxDriver.
            System.Windows.Forms.Timer myTimer = (System.Windows.Forms.Timer)sender;
            myTimer.Stop();
            checkBoxDriver.Checked = false;
        }
        private void Timer_Tick(Object sender, EventArgs e)
        {
            // Closes the message window first, then stops the timer that fired.
            KillMessageBox();
            System.Windows.Forms.Timer myTimer = (System.Windows.Forms.Timer)sender;
            myTimer.Stop();
        }
        private void TimerUI_Tick(Object sender, EventArgs e)
        {
            System.Windows.Forms.Timer myTimer = (System.Windows.Forms.Timer)sender;
            myTimer.Stop();
            ImagePhotoMode(true);
            // Waits CmdTimeout*5 ms on the UI thread before connecting; a CmdTimeout of 100 would
            // give 500 ms.
            Thread.Sleep(CmdTimeout * 5);
            if (UVCConnect())
            {
                // MaskOrCalibration is set to 2 before the notice is sent. The message goes only
                // to the first of two windows found by title, and SendMessage waits until that
                // window handles it, so AutoCalibration runs afterwards.
                MaskOrCalibration = 2;

                IntPtr ArWindow = Win32Api.FindWindow(null, "LightPenIII");
                if (ArWindow != IntPtr.Zero)
                {
                    Win32Api.SendMessage(ArWindow, 0x8016, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    ArWindow = Win32Api.FindWindow(null, "LightPen Plus");
                    if (ArWindow != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(ArWindow, 0x8016, IntPtr.Zero, IntPtr.Zero);
                    }
                }
                AutoCalibration();
            }
            else
            {

                // On failure: disconnect, wait the same delay and retry once. If that retry fails
                // too, an error box is shown and MaskOrCalibration is left unchanged.
                disconnectButton_Click(null, null);
                Thread.Sleep(CmdTimeout * 5);
                if (UVCConnect())
                {
                    MaskOrCalibration = 2;

                    IntPtr ArWindow = Win32Api.FindWindow(null, "LightPenIII");
                    if (ArWindow != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(ArWindow, 0x8016, IntPtr.Zero, IntPtr.Zero);
                    }
                    else
                    {
                        ArWindow = Win32Api.FindWindow(null, "LightPen Plus");
                        if (ArWindow != IntPtr.Zero)
                        {
                            Win32Api.SendMessage(ArWindow, 0x8016, IntPtr.Zero, IntPtr.Zero);
                        }
                    }
                    AutoCalibration();
                }
                else
                {
                    UserResetBoxFail("Info.", Msg_UVCERROR, OKStr, CancelStr, false, Language);
                }
            }
        }

        private void KillMessageBox()
        {
            // Tries two window titles in order, and the first one found wins. PostMessage queues
            // WM_CLOSE and returns without waiting; if neither window exists, nothing happens.
            IntPtr ptr = Win32Api.FindWindow(null, "Anto Info.");
            if (ptr == IntPtr.Zero) ptr = Win32Api.FindWindow(null, "Syvebex Info.");
            if (ptr != IntPtr.Zero)
            {
                const int WM_CLOSE = 0x0010;
                Win32Api.PostMessage(ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
        }
        //--------------------------------------------------------------------
        private void buttonStart_Click_1(object sender, EventArgs e)
        {
            // Only with the device on: leaves driver mode, turns the mask on and reduces the mask
            // for SPType 15 or any other type. ManualCalibration runs after that reduction.
            if (b_IsDeviceOn == true)
            {
                checkBoxDriver.Checked = false;
                if (PenMode == 0)
                {
                    checkBoxMask.Checked = true;
                }
                else
                {
                    checkBoxMask.Checked = true;
                }

                if (SPType == 15)
                {
                    ManualCalibrationReduceMaskSP15();
                }
                else
                {
                    ManualCalibrationReduceMaskSP12();
                }
                ManualCalibration();
            }
        }
        //--------------------------------------------------------------------
        private void radioButtonAuto_Click(object sender, EventArgs e)
        {
            // AutoSetting is saved as true for Auto and false for Manual. The Manual handler does
            // this by saving the inverse of its own checked state.
            Properties.Settings.Default.AutoSetting = radioButtonAuto.Checked ? true : false;
            Properties.Settings.Default.Save();
        }

        private void radioButtonManual_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoSetting = radioButtonManual.Checked ? false : true;
            Properties.Settings.Default.Save();
        }


        private void SetDisplayMode(MainForm.DisplayMode mode)
        {
            // Does nothing unless OSVersionNum is above 61.
            if (OSVersionNum > 61)
            {
                // The batch file in the temp folder is overwritten on every call and holds one
                // line that runs displayswitch.exe with the chosen switch. A mode that matches no
                // case leaves str as "external", without the slash.
                string fileName = Path.GetTempPath() + "SwitchDP.bat";
                string str = "external";
                StreamWriter streamWriter = new StreamWriter(fileName, false);
                switch (mode)
                {
                    case MainForm.DisplayMode.External:
                        str = "/external";
                        break;
                    case MainForm.DisplayMode.Internal:
                        str = "/internal";
                        break;
                    case MainForm.DisplayMode.Extend:
                        str = "/extend";
                        break;
                    case MainForm.DisplayMode.Duplicate:
                        str = "/clone";
                        break;
                }
                string data = "start \"%windir%\\system32\" displayswitch.exe " + str;
                streamWriter.WriteLine(data);
                streamWriter.Flush();
                streamWriter.Close();
                streamWriter.Dispose();
                streamWriter = null;
                Process process = new Process();
                // Explorer is given the file path to open, and the process is not waited on. The
                // 3-second sleep is the only pause before the resolution change, and it blocks the
                // UI thread.
                process.StartInfo.FileName = "explorer.exe";
                process.StartInfo.Arguments = fileName;
                process.Start();

                Thread.Sleep(3000);
                // Only External mode changes the resolution afterwards: 1920×1080 when HD is set,
                // otherwise 1280×800, both at 60 Hz.
                if (mode == MainForm.DisplayMode.External)
                {
                    if (HD)
                    {
                        this.change(1920, 1080, 60);
                    }
                    else
                    {
                        this.change(1280, 800, 60);
                    }
                }
            }
        }
        private void change(int intWidth, int intHeight, int intFrequency)
        {
            MainForm.DEVMODE devmode;
            devmode = default(MainForm.DEVMODE);
            // dmSize must hold the marshalled struct size for ChangeDisplaySettings. Only the
            // fields flagged in dmFields are applied.
            devmode.dmSize = (short)Marshal.SizeOf(typeof(MainForm.DEVMODE));
            devmode.dmPelsWidth = intWidth;
            devmode.dmPelsHeight = intHeight;
            devmode.dmDisplayFrequency = intFrequency;
            devmode.dmFields = 0x80000 | 0x100000 | 0x400000; // DM_PELSWIDTH | DM_PELSHEIGHT | DM_DISPLAYFREQUENCY
            MainForm.ChangeDisplaySettings(ref devmode, 0x40000001); // CDS_UPDATEREGISTRY | CDS_RESET
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// OS version: Win 8 => 62, Win 8.1 => 63, Win 7 => 61, Vista => 60, XP => 51.
        /// </summary>
        /// <returns></returns>
        private static string GetOS()
        {
            // Maps the major and minor version to a digit string: for example, 6.1 gives "61" and
            // 10.0 gives "100". Any other pair, such as 6.4, gives "0".
            Version OSInfo = System.Environment.OSVersion.Version;
            if (OSInfo.Major == 5 && OSInfo.Minor == 0)
            {
                return "50";
            }
            if (OSInfo.Major == 5 && OSInfo.Minor == 1)
            {
                return "51";
            }
            if (OSInfo.Major == 5 && OSInfo.Minor == 2)
            {
                return "52";
            }
            if (OSInfo.Major == 6 && OSInfo.Minor == 0)
            {
                return "60";
            }
            if (OSInfo.Major == 6 && OSInfo.Minor == 1)
            {
                return "61";
            }
            if (OSInfo.Major == 6 && OSInfo.Minor == 2)
            {
                return "62";
            }
            if (OSInfo.Major == 6 && OSInfo.Minor == 3)
            {
                return "63";
            }
            if (OSInfo.Major == 10 && OSInfo.Minor == 0)
            {
                return "100";
            }
            return "0";
        }

        private void labelManual_Click(object sender, EventArgs e)
        {

        }

        //--------------------------------------------------------------------
        //Start with driver.
        private void checkBoxHook_CheckedChanged(object sender, EventArgs e)
        {
            // MouseorPoint mirrors the checkbox and is read when the Worker below is built.
            if (checkBoxHook.Checked == true)
            {
                MouseorPoint = true;
            }
            else
            {
                MouseorPoint = false;
            }
            // Sends nothing when VID_List is empty. Otherwise it selects the first entry and calls
            // ListForHidDevice before building the worker from OpenHIDHandle.
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000, 0x3, false, false, 1);

                // The cast of numericUpDownSM.Value from decimal to byte throws OverflowException
                // if the value is outside 0–255.
                Worker myWorker = new Worker(OpenHIDHandle, checkBoxLens.Checked, checkBoxDriver.Checked, (byte)numericUpDownSM.Value, MouseorPoint);
                Thread myThread = new Thread(myWorker.DoDriverModeWork);

                myThread.Start();
                while (!myThread.IsAlive && !myThread.Join(0)) ;

                byte hidSIGN = 0;
                int iCount = 0;
                // Same bounded poll as pictureBoxSource_Click: it ends on 0xFF or after CmdTimeout
                // polls, with RequestStop sent on timeout.
                while (hidSIGN != 0xFF)
                {
                    hidSIGN = myWorker.RequestWait(); //0:busy, 255:ok
                    Thread.Sleep(1);
                    iCount++;
                    if (iCount > CmdTimeout)
                    {
                        myWorker.RequestStop();
                        break;
                    }
                }

                byte Lenstemp = 0, PowerTemp = 0;
                // RequestSetValue fills both bytes through ref, and PowerTemp is shown as the
                // smoothing value.
                myWorker.RequestSetValue(ref PowerTemp, ref Lenstemp);
                textBoxMSG.Text = "Driver Free >> :" + myWorker.RequestValue2().ToString() + "  , Smooth :" + PowerTemp.ToString();

                myThread.Abort();
            }

        }


        private void touchdelaytimer2_Tick(System.Object sender, System.EventArgs e)
        {
            // One-shot: disables itself, and does its work only when DoCheckit was set by
            // touchdelaytimer_Tick.
            touchdelaytimer2.Enabled = false;
            if (DoCheckit == true)
            {
                int parser = 0;
                // Picks the point at two thirds of the count, truncated. For example, pointindex 9
                // gives 6, 10 gives 6.67 and so 6, and 0 gives 0. Both counters are then reset.
                parser = (int)(pointindex * 2.0f / 3.0f);
                calibrationstateNew(NewPoint[parser]);
                pointindex = 0;
                calibrationPencount = 0;
                // Plays the chime and arms timerdelaytriger only while that timer is idle, so
                // checks within its interval don't replay the sound. Play starts playback
                // asynchronously.
                if (timerdelaytriger.Enabled != true)
                {
                    timerdelaytriger.Enabled = true;
                    System.Media.SoundPlayer player = new System.Media.SoundPlayer(@"c:\Windows\Media\chimes.wav");
                    player.Play();
                    player.Dispose();
                }
                if (calibrationState > 0)
                {
                    // The target image is restored only when calibrationState is above zero.
                    CalibrationForm.target.Image = bmpUP;
                }
            }
        }

        private void touchdelaytimerUP_Tick(System.Object sender, System.EventArgs e)
        {
            // One-shot: the target image is restored unless MaskOrCalibration is 2, and the
            // counters are reset in every case.
            touchdelaytimerUP.Enabled = false;
            if (MaskOrCalibration != 2)
            {
                CalibrationForm.target.Image = bmpUP;
            }
            pointindex = 0;
            calibrationPencount = 0;
        }
    }
}
