/*
 * Builds per-block gain tables from an eight-point projection mask and drives the viewer, exposure
 * and mode controls that surround mask setup. SetManualGainTableCitrine corrects the raw
 * MaskBuffer points and stores them at full scale in GainMaskBuffer and at 1/16 scale in
 * GainMaskBufferCitrine. It then fills DataArrayCitrine with one touch-based gain per 8×8 block
 * and NewRegionGain with a distance-based gain per sample point. timerLoadRegion_Tick runs that
 * build once when UpdateMask is set, then switches pen mode and shows the finish prompt. The
 * remaining handlers open the troubleDialg viewer, step its exposure track bar, and keep the
 * desktop/ceiling and touch/mouse menu checks in line with the device's current mode.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using System.Linq;

using AForge.Video;
using AForge.Video.DirectShow;

using System.Security.Principal;

using System.Management;

namespace HIDSP15
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Marks P1 as the selected mask point: its button gets the "on" image, the other seven get
        /// "off", and ManualMaskPointIndex becomes 1.
        /// </summary>
        private void buttonP1_Click(object sender, EventArgs e)
        {
            installationDialg.buttonP1.BackgroundImage = HIDSP15.Properties.Resources.on;
            installationDialg.buttonP2.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP3.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP4.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP5.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP6.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP7.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.buttonP8.BackgroundImage = HIDSP15.Properties.Resources.off;
            installationDialg.pictureBoxOK.BackgroundImage = HIDSP15.Properties.Resources._1;
            ManualMaskPointIndex = 1;
            // Refresh forces the preview to repaint immediately, so it reflects the new point
            // index.
            installationDialg.picturePreviewBox.Refresh();
        }

        #region FOR MASK PARAMETER UTILS

        /// <summary>
        /// Corrects the eight mask corners and edge midpoints, then splits the mask into four row
        /// bands by six column bands and gives each 8×8 block the gain of the band it falls in. A
        /// second pass then fills the 60×80 NewRegionGain grid by distance from one mask point.
        /// Indices 0–2 form the top edge, 2–4 the right edge, 4–6 the bottom edge, and 6, 7, 0 the
        /// left edge.
        /// </summary>
        private void SetManualGainTableCitrine()
        {
            // There are 25 slots, but only 1..24 are written and read. They hold the 4×6 band grid
            // in row-major order, and slot 0 is unused.
            float[] GainValues = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            double[] HoleRows;

            int GridSizeCol = 8;
            int GridSizeRow = 8;

            int i_tempx;
            int i_tempy;

            int i = 0;
            int j = 0;
            // 8192 blocks, walked 128 per block row, give 64 block rows. That is 512 rows by 1024
            // columns of cells in the 1/16 coordinate space.
            int Row = 8192;
            int m = 0;
            int n = 0;
            int x = 0;
            int y = 0;

            int ymin = 0;
            int ymax = 0;
            int xmin = 0;
            int xmax = 0;

            int flag = 0;
            int tempx = 0;

            int A = 0;
            int B = 0;

            GraphicsPath AreaPath = new GraphicsPath();
            // These are the row-band boundaries, expressed as multiples of a quarter of the mask
            // height. The final boundary of 4 is the full height, so only the first three
            // boundaries differ between modes.
            if (CMOSProjectorMode == 0)
            {
                HoleRows = new double[4] { 0.75, 1.75, 2.75, 4 };
            }
            else
            {
                HoleRows = new double[4] { 1.75, 2.75, 3.5, 4 };
            }

            // MaskBuffer[a] is read for every index of GainMaskBuffer, so MaskBuffer must be at
            // least as long. GainMaskBufferCitrine must also be at least as long, because it
            // receives the scaled copy.
            for (int a = 0; a < GainMaskBuffer.Length; a++)
            {
                float correctedX = 0f;
                float correctedY = 0f;
                int FlipCrop = 10;

                // SPType 15 passes a width of 10240 and all other types pass 20480. Both use a
                // height of 7680 and the same negative crop of 10.
                if (SPType == 15)
                {
                    DistortionCorrection(10240, 7680, 0, 0, MaskBuffer[a].X, MaskBuffer[a].Y, -FlipCrop, ref correctedX, ref correctedY);
                }
                else
                {
                    DistortionCorrection(20480, 7680, 0, 0, MaskBuffer[a].X, MaskBuffer[a].Y, -FlipCrop, ref correctedX, ref correctedY);
                }

                GainMaskBuffer[a].X = (int)correctedX;
                GainMaskBuffer[a].Y = (int)correctedY;

                // Dividing by 16 maps 10240×7680 to 640×480. This is the space that AreaPath and
                // the 80×60 grid below work in, with samples spaced 8 units apart.
                GainMaskBufferCitrine[a].X = (int)(correctedX / 16f);
                GainMaskBufferCitrine[a].Y = (int)(correctedY / 16f);

            }
            // AreaPath is built from the 1/16-scale points and is used only by the NewRegionGain
            // pass at the end.
            AreaPath.AddPolygon(GainMaskBufferCitrine);


            // Each ternary yields the smallest or largest of three points, divided by 16 with
            // integer truncation. ymin comes from points 0, 1, 2; ymax from 4, 5, 6; xmin from 0,
            // 7, 6; and xmax from 2, 3, 4.
            ymin = Math.Min(GainMaskBuffer[0].Y, GainMaskBuffer[1].Y) < GainMaskBuffer[2].Y ? Math.Min(GainMaskBuffer[0].Y, GainMaskBuffer[1].Y) / 16 : GainMaskBuffer[2].Y / 16;//the value small

            ymax = Math.Max(GainMaskBuffer[4].Y, GainMaskBuffer[5].Y) > GainMaskBuffer[6].Y ? Math.Max(GainMaskBuffer[4].Y, GainMaskBuffer[5].Y) / 16 : GainMaskBuffer[6].Y / 16;//the value large

            xmin = Math.Min(GainMaskBuffer[0].X, GainMaskBuffer[7].X) < GainMaskBuffer[6].X ? Math.Min(GainMaskBuffer[0].X, GainMaskBuffer[7].X) / 16 : GainMaskBuffer[6].X / 16;//the value small      

            xmax = Math.Max(GainMaskBuffer[2].X, GainMaskBuffer[3].X) > GainMaskBuffer[4].X ? Math.Max(GainMaskBuffer[2].X, GainMaskBuffer[3].X) / 16 : GainMaskBuffer[4].X / 16;//the value large

            // Only the minimums are clamped at 0, so a corrected point left of or above the origin
            // cannot push the bounding box below zero.
            xmin = xmin > 0 ? xmin : 0;
            ymin = ymin > 0 ? ymin : 0;

            // A ratio of differences is unchanged by the /16 scaling, so these full-scale slopes
            // can be applied directly to 1/16 coordinates. The up and down slopes are negated
            // dy/dx along edges 0→1 and 1→2. The left and right slopes are negated dx/dy along
            // edges 0→7, 7→6, 2→3 and 3→4.
            double UpSlopedcmos = (float)(GainMaskBuffer[0].Y - GainMaskBuffer[1].Y) / (float)(GainMaskBuffer[1].X - GainMaskBuffer[0].X);
            double DownSlopedcmos = (float)(GainMaskBuffer[1].Y - GainMaskBuffer[2].Y) / (float)(GainMaskBuffer[2].X - GainMaskBuffer[1].X);
            double LeftSlopedcmos = (float)(GainMaskBuffer[0].X - GainMaskBuffer[7].X) / (float)(GainMaskBuffer[7].Y - GainMaskBuffer[0].Y);
            double LeftSlopedcmos2 = (float)(GainMaskBuffer[6].X - GainMaskBuffer[7].X) / (float)(GainMaskBuffer[7].Y - GainMaskBuffer[6].Y);
            double RightSlopedcmos = (float)(GainMaskBuffer[2].X - GainMaskBuffer[3].X) / (float)(GainMaskBuffer[3].Y - GainMaskBuffer[2].Y);
            double RightSlopedcmos2 = (float)(GainMaskBuffer[3].X - GainMaskBuffer[4].X) / (float)(GainMaskBuffer[4].Y - GainMaskBuffer[3].Y);

            // These two slopes cover the bottom edges 6→5 and 5→4, in the same dy/dx form as the
            // top edges.
            double UpdiffSlopedcmos = (float)(GainMaskBuffer[6].Y - GainMaskBuffer[5].Y) / (float)(GainMaskBuffer[5].X - GainMaskBuffer[6].X);
            double DowndiffSlopedcmos = (float)(GainMaskBuffer[5].Y - GainMaskBuffer[4].Y) / (float)(GainMaskBuffer[4].X - GainMaskBuffer[5].X);

            // Only entries whose PArrayDown value is 3 change. A touch-down total of 1 gives 1, 2
            // to 5 gives 0.7, and above 5 gives 0.5. A total of 0 or less, or any other PArrayDown
            // value, keeps the default of 1.
            for (int b = 0; b < 24; b++)
            {
                if (PArrayDown[b + 1] == 3)
                {
                    if ((ArrayTouchDownTotal[b + 1] == 1))
                    {
                        GainValues[b + 1] = 1f;
                    }
                    else if ((ArrayTouchDownTotal[b + 1] >= 2) && (ArrayTouchDownTotal[b + 1] <= 5))
                    {
                        GainValues[b + 1] = 0.7f;
                    }
                    else if ((ArrayTouchDownTotal[b + 1] > 5))
                    {
                        GainValues[b + 1] = 0.5f;
                    }
                }
                else
                {
                    GainValues[b + 1] = GainValues[b + 1];
                }
            }

            Point point = new Point(xmax - xmin, ymax - ymin);

            int zx = 0;
            int zy = 0;

           
            //編輯電流表
            for (n = 0; n < Row; n++)
            {
                for (m = 0; m < GridSizeRow; m++)
                {
                    for (i = 0; i < GridSizeCol; i++)
                    {
                        // x is the row (vertical) index and y is the column. This is the reverse
                        // of the mask points' X/Y naming, which is why row limits such as yup are
                        // computed from y and compared against x.
                        x = A + m;
                        y = B + i;

                        // These lines give each edge's position at this cell. yup, ydown, yup2 and
                        // ydown2 are rows on edges 0→1, 1→2, 6→5 and 5→4 at column y. xleft,
                        // xright, xleft2 and xright2 are columns on edges 0→7, 2→3, 7→6 and 3→4 at
                        // row x.
                        int yup = (int)(GainMaskBuffer[0].Y / 16f - UpSlopedcmos * (y - GainMaskBuffer[0].X / 16f));
                        int ydown = (int)(GainMaskBuffer[1].Y / 16f - DownSlopedcmos * (y - GainMaskBuffer[1].X / 16f));
                        int xleft = (int)(GainMaskBuffer[0].X / 16f - LeftSlopedcmos * (x - GainMaskBuffer[0].Y / 16f));
                        int xright = (int)(GainMaskBuffer[2].X / 16f - RightSlopedcmos * (x - GainMaskBuffer[2].Y / 16f));
                        int xleft2 = (int)(GainMaskBuffer[7].X / 16f - LeftSlopedcmos2 * (x - GainMaskBuffer[7].Y / 16f));
                        int yup2 = (int)(GainMaskBuffer[6].Y / 16f - UpdiffSlopedcmos * (y - GainMaskBuffer[6].X / 16f));
                        int ydown2 = (int)(GainMaskBuffer[5].Y / 16f - DowndiffSlopedcmos * (y - GainMaskBuffer[5].X / 16f));
                        int xright2 = (int)(GainMaskBuffer[3].X / 16f - RightSlopedcmos2 * (x - GainMaskBuffer[3].Y / 16f));

                        // Edge positions are clamped to 0, so a mask that extends past the top or
                        // left cannot yield negative limits.
                        yup = yup < 0 ? 0 : yup;
                        ydown = ydown < 0 ? 0 : ydown;
                        xleft = xleft < 0 ? 0 : xleft;
                        xright = xright < 0 ? 0 : xright;
                        xleft2 = xleft2 < 0 ? 0 : xleft2;
                        yup2 = yup2 < 0 ? 0 : yup2;
                        ydown2 = ydown2 < 0 ? 0 : ydown2;
                        xright2 = xright2 < 0 ? 0 : xright2;



                        // The bounding-box test rejects most cells before the four quadrant tests
                        // run.
                        if ((x >= ymin) && (x <= ymax) && (y >= xmin) && (y <= xmax))
                        {
                            // This is the upper-left quadrant: below edge 0→1, right of edge 0→7,
                            // left of point 1's column and above point 7's row. A hit records the
                            // row span width (zx), its left bound (zy), and the height from ymin
                            // to the bottom edge at this column (tempx). The last matching cell of
                            // the block wins.
                            if ((x >= yup) && (y <= GainMaskBuffer[1].X / 16) && (y >= xleft) && (x <= GainMaskBuffer[7].Y / 16))
                            {
                                flag = 1;
                                zx = xright - xleft;
                                zy = xleft;
                                tempx = yup2 - ymin;
                                continue;
                            }
                            else if ((x >= ydown) && (y >= GainMaskBuffer[1].X / 16) && (y <= xright) && (x <= GainMaskBuffer[3].Y / 16))
                            {

                                flag = 1;
                                zx = xright - xleft;
                                zy = xleft;
                                tempx = ydown2 - ymin;
                                continue;
                            }
                            else
                            {
                                // The lower quadrants apply once the row reaches point 7's or
                                // point 3's row. They split at point 5's column and use the lower
                                // edge set for span and height.
                                if (((x >= GainMaskBuffer[7].Y / 16) || (x >= GainMaskBuffer[3].Y / 16)) && ((y <= GainMaskBuffer[5].X / 16) && (y >= xleft2) && (x <= yup2)))
                                {
                                    flag = 1;
                                    zx = xright2 - xleft2;
                                    zy = xleft2;
                                    tempx = yup2 - ymin;
                                    continue;
                                }
                                if (((x >= GainMaskBuffer[7].Y / 16) || (x >= GainMaskBuffer[3].Y / 16)) && ((y >= GainMaskBuffer[5].X / 16) && (y <= xright2) && (x <= ydown2)))
                                {
                                    flag = 1;
                                    zx = xright2 - xleft2;
                                    zy = xleft2;
                                    tempx = ydown2 - ymin;
                                }
                            }
                        }


                    }


                }
                // When both inner loops finish, m and i both equal 8. So A+m and B+i below refer
                // to the cell just past the block's lower-right corner, and point carries the span
                // and height of the last matched cell.
                point.X = zx;
                point.Y = tempx;
                // A block with no cell inside the mask gets a neutral gain of 1.
                if (flag == 0)
                {
                    DataArrayCitrine[n] = 1;

                }
                else
                {
                    // These are the column-band boundaries, as multiples of a quarter of the span
                    // width starting at zy. Anything past 4.0 quarters falls through to the
                    // default of 1.
                    float[] temp = { 0.5f, 1.33f, 2.0f, 2.65f, 3.3f, 4.0f };
                    // Example: zx=400 and zy=100 give column bounds 150, 233, 300, 365, 430 and
                    // 500, so column 250 lands in band 3. With tempx=320, ymin=10 and mode 0, the
                    // row bounds are 70, 150, 230 and 330, so row 100 lands in band 2. The result
                    // is GainValues[9].
                    int pixelRatioRow = point.X / 4;
                    int pixelRatioCol = point.Y / 4;
                    // The four row bands map to GainValues 1–6, 7–12, 13–18 and 19–24, offset by
                    // the column band.
                    if ((A + m) <= (ymin + pixelRatioCol * HoleRows[0]))
                    {
                        if ((B + i) <= (zy + pixelRatioRow * temp[0]))
                            DataArrayCitrine[n] = GainValues[1];
                        else if ((B + i) > (zy + pixelRatioRow * temp[0]) && (B + i) <= (zy + pixelRatioRow * temp[1]))
                            DataArrayCitrine[n] = GainValues[2];
                        else if ((B + i) > (zy + pixelRatioRow * temp[1]) && (B + i) <= (zy + pixelRatioRow * temp[2]))
                            DataArrayCitrine[n] = GainValues[3];
                        else if ((B + i) > (zy + pixelRatioRow * temp[2]) && (B + i) <= (zy + pixelRatioRow * temp[3]))
                            DataArrayCitrine[n] = GainValues[4];
                        else if ((B + i) > (zy + pixelRatioRow * temp[3]) && (B + i) <= (zy + pixelRatioRow * temp[4]))
                            DataArrayCitrine[n] = GainValues[5];
                        else if ((B + i) > (zy + pixelRatioRow * temp[4]) && (B + i) <= (zy + pixelRatioRow * temp[5]))
                            DataArrayCitrine[n] = GainValues[6];
                        else
                            DataArrayCitrine[n] = 1;
                    }
                    else if ((A + m) > (ymin + pixelRatioCol * HoleRows[0]) && (A + m) <= (ymin + pixelRatioCol * HoleRows[1]))
                    {
                        if ((B + i) <= (zy + pixelRatioRow * temp[0]))
                            DataArrayCitrine[n] = GainValues[7];
                        else if ((B + i) > (zy + pixelRatioRow * temp[0]) && (B + i) <= (zy + pixelRatioRow * temp[1]))
                            DataArrayCitrine[n] = GainValues[8];
                        else if ((B + i) > (zy + pixelRatioRow * temp[1]) && (B + i) <= (zy + pixelRatioRow * temp[2]))
                            DataArrayCitrine[n] = GainValues[9];
                        else if ((B + i) > (zy + pixelRatioRow * temp[2]) && (B + i) <= (zy + pixelRatioRow * temp[3]))
                            DataArrayCitrine[n] = GainValues[10];
                        else if ((B + i) > (zy + pixelRatioRow * temp[3]) && (B + i) <= (zy + pixelRatioRow * temp[4]))
                            DataArrayCitrine[n] = GainValues[11];
                        else if ((B + i) > (zy + pixelRatioRow * temp[4]) && (B + i) <= (zy + pixelRatioRow * temp[5]))
                            DataArrayCitrine[n] = GainValues[12];
                        else
                            DataArrayCitrine[n] = 1;
                    }

                    else if ((A + m) > (ymin + pixelRatioCol * HoleRows[1]) && (A + m) <= (ymin + pixelRatioCol * HoleRows[2]))
                    {
                        if ((B + i) <= (zy + pixelRatioRow * temp[0]))
                            DataArrayCitrine[n] = GainValues[13];
                        else if ((B + i) > (zy + pixelRatioRow * temp[0]) && (B + i) <= (zy + pixelRatioRow * temp[1]))
                            DataArrayCitrine[n] = GainValues[14];
                        else if ((B + i) > (zy + pixelRatioRow * temp[1]) && (B + i) <= (zy + pixelRatioRow * temp[2]))
                            DataArrayCitrine[n] = GainValues[15];
                        else if ((B + i) > (zy + pixelRatioRow * temp[2]) && (B + i) <= (zy + pixelRatioRow * temp[3]))
                            DataArrayCitrine[n] = GainValues[16];
                        else if ((B + i) > (zy + pixelRatioRow * temp[3]) && (B + i) <= (zy + pixelRatioRow * temp[4]))
                            DataArrayCitrine[n] = GainValues[17];
                        else if ((B + i) > (zy + pixelRatioRow * temp[4]) && (B + i) <= (zy + pixelRatioRow * temp[5]))
                            DataArrayCitrine[n] = GainValues[18];
                        else
                            DataArrayCitrine[n] = 1;
                    }

                    else if ((A + m) > (ymin + pixelRatioCol * HoleRows[2]) && (A + m) <= (ymin + pixelRatioCol * HoleRows[3]))
                    {
                        if ((B + i) <= (zy + pixelRatioRow * temp[0]))
                            DataArrayCitrine[n] = GainValues[19];
                        else if ((B + i) > (zy + pixelRatioRow * temp[0]) && (B + i) <= (zy + pixelRatioRow * temp[1]))
                            DataArrayCitrine[n] = GainValues[20];
                        else if ((B + i) > (zy + pixelRatioRow * temp[1]) && (B + i) <= (zy + pixelRatioRow * temp[2]))
                            DataArrayCitrine[n] = GainValues[21];
                        else if ((B + i) > (zy + pixelRatioRow * temp[2]) && (B + i) <= (zy + pixelRatioRow * temp[3]))
                            DataArrayCitrine[n] = GainValues[22];
                        else if ((B + i) > (zy + pixelRatioRow * temp[3]) && (B + i) <= (zy + pixelRatioRow * temp[4]))
                            DataArrayCitrine[n] = GainValues[23];
                        else if ((B + i) > (zy + pixelRatioRow * temp[4]) && (B + i) <= (zy + pixelRatioRow * temp[5]))
                            DataArrayCitrine[n] = GainValues[24];
                        else
                            DataArrayCitrine[n] = 1;
                    }
                    else
                        DataArrayCitrine[n] = 1;

                }
                if (DataArrayCitrine[n] == 255)
                {
                    flag = 0;
                }

                // After each block, flag is cleared and B steps 8 columns. After 128 blocks, B
                // wraps and A steps 8 rows, so index n equals blockRow×128 + blockCol.
                B = B + 8;
                flag = 0;
                j = j + 1;
                if (j >= 128)
                {
                    j = 0;
                    B = 0;
                    A = A + 8;
                }
            }

            //原始比例畫面
            for (i_tempy = 0; i_tempy < 60; i_tempy++)
            {
                for (i_tempx = 0; i_tempx < 80; i_tempx++)
                {
                    if (checkPointInArea(ref AreaPath, i_tempx * 8, i_tempy * 8))
                    {
                        int distance;
                        int limit = 275;
                        // Distance is measured from point 5 in mode 0 and from point 1 otherwise.
                        // The result is truncated to an int.
                        if (CMOSProjectorMode == 0)
                        {
                            //desktop
                            distance = (int)Math.Sqrt(Math.Pow(((i_tempx * 8) - GainMaskBufferCitrine[5].X), 2) + Math.Pow(((i_tempy * 8) - GainMaskBufferCitrine[5].Y), 2));
                        }
                        else
                        {
                            //ceiling
                            distance = (int)Math.Sqrt(Math.Pow(((i_tempx * 8) - GainMaskBufferCitrine[1].X), 2) + Math.Pow(((i_tempy * 8) - GainMaskBufferCitrine[1].Y), 2));
                        }

                        // Gain ramps linearly from GainMin at distance 120 to GainMax at the limit
                        // of 275. For example, GainMin=10 and GainMax=70 at distance 200 give
                        // 60×80/155+10 = 40.97, which the byte cast truncates to 40.
                        if (distance >= limit)
                        {
                            NewRegionGain[i_tempy, i_tempx] = GainMax;
                        }
                        else if (distance < 200 && distance >= 120)
                        {
                            // This branch and the next use the same formula. Multiplying by 1f
                            // makes the division by 155 happen in floating point rather than
                            // integer arithmetic.
                            NewRegionGain[i_tempy, i_tempx] = (byte)(((((GainMax - GainMin) * (distance - 120)) * 1f) / (limit - 120)) + GainMin);

                            if (NewRegionGain[i_tempy, i_tempx] > 254) MessageBox.Show("error");
                        }
                        else if (distance < limit && distance >= 200)
                        {
                            NewRegionGain[i_tempy, i_tempx] = (byte)(((((GainMax - GainMin) * (distance - 120)) * 1f) / (limit - 120)) + GainMin);
                            if (NewRegionGain[i_tempy, i_tempx] > 254) MessageBox.Show("error");
                        }
                        else
                        {
                            // Distances under 120 get GainMin.
                            NewRegionGain[i_tempy, i_tempx] = GainMin;
                        }
                    }
                    else
                    {
                        NewRegionGain[i_tempy, i_tempx] = 0;
                    }
                }
            }
            // The GraphicsPath holds a GDI+ resource, so it is disposed once the point tests are
            // done.
            AreaPath.Dispose();
        }



        /// <summary>
        /// This is a one-shot handler. It optionally rebuilds and applies the mask gain table, then
        /// restores pen mode and shows the completion prompt.
        /// </summary>
        private void timerLoadRegion_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first keeps it from firing again while the blocking sleeps below
            // run on the UI thread.
            timerLoadRegion.Enabled = false;

            if (UpdateMask)
            {
                // SPType 12 uses the other table builder with the curtain and projector settings.
                // Every other type uses the Citrine table built above.
                if (SPType != 12)
                {
                    SetManualGainTableCitrine();
                }
                else
                {
                    SetManualGainTable_New2(CurtainType, CTProjector, 12);
                }
                buttonRegionGain_Click(null, null);
                // Thread.Sleep blocks the UI thread for five command timeouts after the region
                // gain is applied.
                Thread.Sleep((CmdTimeout * 5));

                // Clearing the flag keeps a later tick from rebuilding the table again.
                UpdateMask = false;
            }

            Thread.Sleep((CmdTimeout * 5));
            SwitchPenTouchMode(PenMode, false);

            StartKiller3(1000);

            UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

            // Savedone is cleared after the cancel handler runs, so the cancel path runs only once
            // per save.
            if (Savedone)
            {
                buttonPCancel_Click(null, null);
                Savedone = false;
            }
        }

        #endregion

        #region FOR MASK MAIN FORM
        /// <summary>
        /// This toggles calibration. In calibration mode it returns to NOTHING_MODE, closes the
        /// language dialog and re-enables functions if the device is on. Otherwise it opens the
        /// image viewer, but only when UVCConnect succeeds.
        /// </summary>
        private void pictureBoxS6_Click(object sender, EventArgs e)// 圖片按鈕Photo Mode Calibration
        {
            if (MaskOrCalibration == (int)MaskCalibrationMode.CALIBRATION_MODE)
            {
                MaskOrCalibration = (int)MaskCalibrationMode.NOTHING_MODE;

                multilangDialog.Close();
                if (b_IsDeviceOn)
                {
                    EnableFunction(true);//171228 Function switch
                }
            }
            else
            {
                if (UVCConnect())
                {
                    // The message is posted to the first of the two window titles found. If
                    // neither window exists, nothing is sent.
                    IntPtr ptr = Win32Api.FindWindow(null, "LightPenIII");
                    if (ptr != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(ptr, 0x8016, IntPtr.Zero, IntPtr.Zero);
                    }
                    else
                    {
                        ptr = Win32Api.FindWindow(null, "LightPen Plus");
                        if (ptr != IntPtr.Zero)
                        {
                            Win32Api.SendMessage(ptr, 0x8016, IntPtr.Zero, IntPtr.Zero);
                        }
                    }
                    // Functions are disabled and the viewer is opened 200 ms after the message,
                    // before ImageViewer switches into photo mode.
                    Thread.Sleep(200);
                    EnableFunction(false);//171228 Function switch
                    ImageViewer();
                }
            }
        }

        /// <summary>
        /// Creates the start dialog and the viewer dialog with their handlers, enables photo mode,
        /// and shows the viewer modeless and owned by this form. Each call builds new instances.
        /// </summary>
        private void ImageViewer()
        {
            autoMsgDialg = new AutoMsgForm();
            autoMsgDialg.buttonStart.Click += buttonStart_Click;
            autoMsgDialg.buttonStart.MouseDown += buttonStart_MouseDown;
            autoMsgDialg.buttonStart.MouseUp += buttonStart_MouseUp;
            autoMsgDialg.Load += autoMsgDialg_Load;

            ImagePhotoMode(true);
            Thread.Sleep(200);

            troubleDialg = new TroubleViewerForm();
            troubleDialg.buttonCancel.Click += buttonCancel_Click;
            troubleDialg.buttonCancel.MouseDown += buttonCancel_MouseDown;
            troubleDialg.buttonCancel.MouseUp += buttonCancel_MouseUp;
            troubleDialg.pictureBoxlight.Click += pictureBoxlight_Click;
            troubleDialg.pictureBoxdark.Click += pictureBoxdark_Click;
            // KeyPreview lets troubleDialg_KeyUp see key releases even when a child control has
            // focus.
            troubleDialg.KeyPreview = true;
            troubleDialg.KeyUp += troubleDialg_KeyUp;
            troubleDialg.timer1.Tick += Viewtimer1_Tick;
            troubleDialg.Load += troubleDialg_Load;
            troubleDialg.Paint += troubleDialg_Paint;
            troubleDialg.ExposuretrackBar.ValueChanged += troubleExposuretrackBar_ValueChanged;
            troubleDialg.FormClosed += troubleDialg_FormClosed;//171110 dispose
            //171019 Multilang
            if (Language != (int)DefineV.Languages.KOREAN)
            {
                // Non-Korean languages use the default font at 10 pt, while Korean uses its own
                // font at 11 pt.
                troubleDialg.buttonCancel.Font = new Font(defaultLangFont, 10);
                troubleDialg.label1.Font = new Font(defaultLangFont, 10);
            }
            else
            {

                troubleDialg.buttonCancel.Font = new Font(defaultKOLangFont, 11);
                troubleDialg.label1.Font = new Font(defaultKOLangFont, 11);
            }

            troubleDialg.timer1.Enabled = true;
            troubleDialg.Show(this);
            // TopMost is set after Show, so the viewer stays above other windows once visible.
            troubleDialg.TopMost = true;
        }

        /// <summary>
        /// Lowers exposure by one step. The bound check matters because setting TrackBar.Value
        /// below Minimum throws ArgumentOutOfRangeException.
        /// </summary>
        private void pictureBoxdark_Click(object sender, EventArgs e)
        {
            if (troubleDialg.ExposuretrackBar.Value > (troubleDialg.ExposuretrackBar.Minimum))
            {
                // Changing Value raises ValueChanged, which applies the new exposure through
                // MaskPhotoMode.
                troubleDialg.ExposuretrackBar.Value -= 1;
            }
        }

        /// <summary>
        /// Raises exposure by one step, with the same bound check against Maximum.
        /// </summary>
        private void pictureBoxlight_Click(object sender, EventArgs e)
        {
            if (troubleDialg.ExposuretrackBar.Value < (troubleDialg.ExposuretrackBar.Maximum))
            {
                troubleDialg.ExposuretrackBar.Value += 1;
            }
        }

        private void checkBoxIOA_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The bar is disabled before stepping. Further clicks are ignored until its Enabled is set
        /// back to true, so only one step is in flight at a time.
        /// </summary>
        private void installpictureBoxdark_Click(object sender, EventArgs e)
        {
            if ((installationDialg.ExposuretrackBar.Enabled) &&
                (installationDialg.ExposuretrackBar.Value > (installationDialg.ExposuretrackBar.Minimum)))
            {
                installationDialg.ExposuretrackBar.Enabled = false;
                installationDialg.ExposuretrackBar.Value -= 1;
            }
        }

        private void installpictureBoxlight_Click(object sender, EventArgs e)
        {
            if ((installationDialg.ExposuretrackBar.Enabled) &&
                (installationDialg.ExposuretrackBar.Value < (installationDialg.ExposuretrackBar.Maximum)))
            {
                installationDialg.ExposuretrackBar.Enabled = false;
                installationDialg.ExposuretrackBar.Value += 1;
            }
        }

        /// <summary>
        /// Refresh repaints the viewer immediately, so troubleDialg_Paint redraws the guide lines.
        /// </summary>
        private void checkBoxGuideline_CheckedChanged(object sender, EventArgs e)
        {
            troubleDialg.Refresh();
        }

        /// <summary>
        /// Every change, including the single steps from the light and dark buttons, applies the
        /// value through MaskPhotoMode as a byte.
        /// </summary>
        private void troubleExposuretrackBar_ValueChanged(object sender, EventArgs e)
        {
            MaskPhotoMode((byte)troubleDialg.ExposuretrackBar.Value);
        }

        /// <summary>
        /// Draws a 10-px white frame around the primary screen bounds and vertical guide lines
        /// every 40 px.
        /// </summary>
        private void troubleDialg_Paint(object sender, PaintEventArgs e)
        {
            // The shared screenWidth and screenHeight fields are refreshed on every paint.
            screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

            Graphics g = e.Graphics;
            int thickness = 10;
            System.Drawing.Pen redPen = new System.Drawing.Pen(System.Drawing.Color.White, thickness);
            Rectangle rect = new Rectangle(0, 0, (int)screenWidth, (int)screenHeight);
            g.DrawRectangle(redPen, rect);

            // Lines start at x=120 and stop while i stays below width/40 − 2. For a width of 1920,
            // i runs from 3 to 45, giving lines from x=120 to x=1800, each spanning y=30 to
            // height−30.
            int i = 3;
            while (i < (((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width) / 40) - 2))
            {
                g.DrawLine(redPen, new Point(40 * i, 30), new Point(40 * i, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 30));
                i++;
            }
            redPen.Dispose();
        }
        private void mouseToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches to touch mode and saves parameters, then checks OFF and unchecks ON. Nothing
        /// happens while the device is off.
        /// </summary>
        private void oFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (b_IsDeviceOn)
            {
                /*171222 for mouse or point mode*/
                buttonTouchMode_Click(null, null);
                buttonSaveparam_Click(null, null);

                TouchDeviceFlag = true;
                oFFToolStripMenuItem.Checked = true;
                oNToolStripMenuItem.Checked = !oFFToolStripMenuItem.Checked;

            }
        }

        /// <summary>
        /// Mirrors the OFF handler: it switches to mouse mode, saves parameters and checks ON.
        /// </summary>
        private void oNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (b_IsDeviceOn)
            {
                /*171222 for mouse or point mode*/
                buttonMouseMode_Click(null, null);
                buttonSaveparam_Click(null, null);

                TouchDeviceFlag = false;
                oFFToolStripMenuItem.Checked = false;
                oNToolStripMenuItem.Checked = !oFFToolStripMenuItem.Checked;

            }
        }

        /// <summary>
        /// Stopping the timer makes this a one-shot. The driver check box is pulsed through three
        /// states 50 ms and 500 ms apart. It ends checked when MouseorPoint is false and unchecked
        /// otherwise, and each real change raises CheckedChanged.
        /// </summary>
        private void click_timer_Tick(object sender, EventArgs e)
        {
            click_timer.Stop();
            if (MouseorPoint == false)
            {
                checkBoxDriver.Checked = true;
                Thread.Sleep(50);
                checkBoxDriver.Checked = false;
                Thread.Sleep(500);
                checkBoxDriver.Checked = true;
            }
            else
            {
                checkBoxDriver.Checked = false;
                Thread.Sleep(50);
                checkBoxDriver.Checked = true;
                Thread.Sleep(500);
                checkBoxDriver.Checked = false;
            }

        }

        /// <summary>
        /// The menu check moves to Ceiling only if GetCMOSMode reports mode 1 after the switch.
        /// Otherwise the checks stay as they were.
        /// </summary>
        private void CeilingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (b_IsDeviceOn == true)
            {
                radioFrontCeiling_CheckedChanged(null, null);
                CMOSProjectorMode = GetCMOSMode();

                /*180205 Switch Ceiling or Desktop*/
                if (CMOSProjectorMode == 1)
                {
                    DesktopToolStripMenuItem.Checked = false;
                    CeilingToolStripMenuItem.Checked = !DesktopToolStripMenuItem.Checked;
                }
            }
        }

        /// <summary>
        /// The menu check moves to Desktop only if the device reports mode 0 after the switch.
        /// </summary>
        private void DesktopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (b_IsDeviceOn == true)
            {
                radioFrontDesktop_CheckedChanged(null, null);
                CMOSProjectorMode = GetCMOSMode();

                /*180205 Switch Ceiling or Desktop*/
                if (CMOSProjectorMode == 0)
                {
                    DesktopToolStripMenuItem.Checked = true;
                    CeilingToolStripMenuItem.Checked = !DesktopToolStripMenuItem.Checked;
                }
            }
        }

        /// <summary>
        /// Re-reads the mode from the device and sets exactly one of the Desktop or Ceiling checks
        /// to match it.
        /// </summary>
        private void toolStripMenuItemMode_Click(object sender, EventArgs e)
        {
            CMOSProjectorMode = GetCMOSMode();

            /*180205 Switch Ceiling or Desktop*/
            if (CMOSProjectorMode == 0)
            {
                DesktopToolStripMenuItem.Checked = true;
                CeilingToolStripMenuItem.Checked = !DesktopToolStripMenuItem.Checked;
            }
            else
            {
                DesktopToolStripMenuItem.Checked = false;
                CeilingToolStripMenuItem.Checked = !DesktopToolStripMenuItem.Checked;
            }

        }

        /// <summary>
        /// Does the same sync on hover, so the submenu shows the device's current mode before it
        /// opens.
        /// </summary>
        private void toolStripMenuItemMode_MouseEnter(object sender, EventArgs e)
        {
            CMOSProjectorMode = GetCMOSMode();

            //180205 Switch Ceiling or Desktop
            if (CMOSProjectorMode == 0)
            {
                DesktopToolStripMenuItem.Checked = true;
                CeilingToolStripMenuItem.Checked = !DesktopToolStripMenuItem.Checked;
            }
            else
            {
                DesktopToolStripMenuItem.Checked = false;
                CeilingToolStripMenuItem.Checked = !DesktopToolStripMenuItem.Checked;
            }
        }
        #endregion
    }
}
