/*
 * Builds a gain table over a 1024 by 512 area split into 8 by 8 blocks, 128 across and 64 down, in
 * one of two ways chosen by SPModleType. For any type but 12, each MaskBuffer point goes through
 * DistortionCorrection into GainMaskBuffer, and the eight corrected points are treated as an
 * outline. Each block then gets one byte in DataArray, in row-major order, taken from a 4 by 6
 * table according to where the block sits inside that outline. For type 12, a 4 by 4 table is
 * first lowered for cells that PArrayDown and ArrayTouchDownTotal flag. NewRegionGain[64,128] is
 * then filled from that table by four row bands between the MaskBuffer top and bottom and four
 * column bands 256 wide. Both paths read CMOSProjectorMode, and the first also reads SPType.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic;
using AForge;
using AForge.Imaging;
using AForge.Imaging.Filters;
using AForge.Video;
using AForge.Video.DirectShow;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Outside type 12, DataArray must hold at least 8192 bytes, since exactly one byte is
        /// written per block. For type 12, NewRegionGain must be at least 64 by 128, and PArrayDown
        /// and ArrayTouchDownTotal must hold at least 17 entries, since they are read at index i +
        /// 1 for i up to 15.
        /// </summary>
        private void SetManualGainTable_New2(int LaserType, int ProjectorType, int SPModleType)
        {
            int dTop = 0;
            int dBottom = 0;
            int dLeft = 0;
            // Only the type 12 path keeps dLeft at 0 and dRight at 1024, so its horizontal range
            // test passes for every column, because x * 8 tops out at 1016.
            int dRight = 1024;
            int dHeight = 0;
            // Width of one column band in the type 12 path: four bands of 256 cover columns 0 to
            // 1023.
            int width = 256;
            int dUnitH = 0;
            float per = 0;
            int i = 0;
            int m = 0;
            int n = 0;
            int k = 0;
            int p = 0;
            int q = 0;
            int blockWidth = 8;
            int blockHeight = 8;
            // 128 blocks per row times 64 rows gives 8192 blocks; the first path writes one
            // DataArray byte for each.
            int total = 128 * 64;
            int k1 = 0;
            int done = 0;
            byte[] tempArray;
            var path = new GraphicsPath();

            // Slopes of the outline edges between corrected mask points, each used below to find
            // where an edge crosses the current row or column.
            double k12, k23, k68, k58, k26, k39, k47, k56;
            if (SPModleType != 12)
            {
                double[] lrkm;
                // Fractions of a quarter of the region height, measured down from dTop, that end
                // the four row bands; the last always ends at 4 quarters, the full height.
                if (CMOSProjectorMode == 0)
                {
                    lrkm = new double[] { 0.75, 1.75, 2.75, 4.00 };
                }
                else
                {
                    lrkm = new double[] { 1.75, 2.75, 3.5, 4.00 };
                }

                // 24 entries read as 4 row bands of 6 column bands, row-major: the band in row r
                // and column c is entry r * 6 + c.
                if (LaserType == 0)
                {
                    tempArray = new byte[24] { 160, 64, 15, 15, 64, 160, 
                                                110, 48, 32, 32,  48, 110, 
                                                160, 96, 64, 64,  96, 160, 
                                                192, 128, 128, 128, 128, 192 };
                }
                else
                {
                    tempArray = new byte[24] { 160, 64, 15, 15, 64, 160, 
                                                110, 48, 32, 32,  48, 110,
                                                160, 96, 64, 64,  96, 160, 
                                                192, 128, 128, 128, 128, 192 };
                }
                // Reversing all 24 entries flips the table both ways: entry 0 takes entry 23 and
                // entry 23 takes entry 0. The top row band then reads the former bottom row right
                // to left.
                if (CMOSProjectorMode == 0)
                {
                    byte[] tempGainLeft = new byte[24];
                    for (i = 0; i < 24; i++)
                    {
                        tempGainLeft[i] = tempArray[23 - i];
                    }
                    tempArray = tempGainLeft;
                }

                // MaskBuffer must hold at least as many points as GainMaskBuffer, and at least 8
                // are read below. SPType 15 corrects over a 1280 wide sensor, any other type over
                // a 2560 wide one.
                for (int pointIndex = 0; pointIndex < GainMaskBuffer.Length; pointIndex++)
                {
                    float correctedX = 0f;
                    float correctedY = 0f;
                    int iOffest = 10;
                    if (SPType == 15)
                    {
                        DistortionCorrection(1280 * 8, 960 * 8, 0, 0, MaskBuffer[pointIndex].X, MaskBuffer[pointIndex].Y, -iOffest, ref correctedX, ref correctedY);
                    }
                    else
                    {
                        DistortionCorrection(2560 * 8, 960 * 8, 0, 0, MaskBuffer[pointIndex].X, MaskBuffer[pointIndex].Y, -iOffest, ref correctedX, ref correctedY);
                    }
                    GainMaskBuffer[pointIndex].X = (int)correctedX;
                    GainMaskBuffer[pointIndex].Y = (int)correctedY;
                }

                // Smallest Y among points 0, 1 and 2, then divided by 16 into block-grid units
                // with integer division. Example: Y values 320, 300 and 336 give min(320, 300) =
                // 300, which is below 336, so dTop = 300 / 16 = 18.
                dTop = (System.Math.Min(GainMaskBuffer[0].Y, GainMaskBuffer[1].Y) < GainMaskBuffer[2].Y) ? (System.Math.Min(GainMaskBuffer[0].Y, GainMaskBuffer[1].Y) / 16) : (GainMaskBuffer[2].Y / 16);
                dBottom = (System.Math.Max(GainMaskBuffer[4].Y, GainMaskBuffer[5].Y) > GainMaskBuffer[6].Y) ? (System.Math.Max(GainMaskBuffer[4].Y, GainMaskBuffer[5].Y) / 16) : (GainMaskBuffer[6].Y / 16);
                // dLeft is the smallest X among points 0, 7 and 6, and dRight the largest X among
                // points 2, 3 and 4. Together with dTop and dBottom they give the outline's
                // bounding box in grid units.
                dLeft = (System.Math.Min(GainMaskBuffer[0].X, GainMaskBuffer[7].X) < GainMaskBuffer[6].X) ? (System.Math.Min(GainMaskBuffer[0].X, GainMaskBuffer[7].X) / 16) : (GainMaskBuffer[6].X / 16);
                dRight = (System.Math.Max(GainMaskBuffer[2].X, GainMaskBuffer[3].X) > GainMaskBuffer[4].X) ? (System.Math.Max(GainMaskBuffer[2].X, GainMaskBuffer[3].X) / 16) : (GainMaskBuffer[4].X / 16);
                // Only the left and top bounds are clamped at 0; dBottom and dRight are used as
                // computed.
                dLeft = (dLeft) > 0 ? (dLeft) : 0;
                dTop = (dTop) > 0 ? (dTop) : 0;
                // Edges read as y from x: k12 is the negated rise over run from point 0 to point
                // 1, so y12 below equals Y0 plus the true slope times the X offset. k23, k47 and
                // k56 do the same for the edges 1 to 2, 6 to 5 and 5 to 4. The division is on
                // floats, so equal X values give an infinite or NaN slope rather than an
                // exception.
                k12 = ((float)GainMaskBuffer[0].Y - (float)GainMaskBuffer[1].Y) / ((float)GainMaskBuffer[1].X - (float)GainMaskBuffer[0].X);
                k23 = ((float)GainMaskBuffer[1].Y - (float)GainMaskBuffer[2].Y) / ((float)GainMaskBuffer[2].X - (float)GainMaskBuffer[1].X);
                // Edges read as x from y: k68, k58, k26 and k39 cover the edges 0 to 7, 7 to 6, 2
                // to 3 and 3 to 4. The x that each gives for row p is the left or right limit of
                // the outline on that row.
                k68 = ((float)GainMaskBuffer[0].X - (float)GainMaskBuffer[7].X) / ((float)GainMaskBuffer[7].Y - (float)GainMaskBuffer[0].Y);
                k58 = ((float)GainMaskBuffer[6].X - (float)GainMaskBuffer[7].X) / ((float)GainMaskBuffer[7].Y - (float)GainMaskBuffer[6].Y);
                k26 = ((float)GainMaskBuffer[2].X - (float)GainMaskBuffer[3].X) / ((float)GainMaskBuffer[3].Y - (float)GainMaskBuffer[2].Y);
                k39 = ((float)GainMaskBuffer[3].X - (float)GainMaskBuffer[4].X) / ((float)GainMaskBuffer[4].Y - (float)GainMaskBuffer[3].Y);
                k47 = ((float)GainMaskBuffer[6].Y - (float)GainMaskBuffer[5].Y) / ((float)GainMaskBuffer[5].X - (float)GainMaskBuffer[6].X);
                k56 = ((float)GainMaskBuffer[5].Y - (float)GainMaskBuffer[4].Y) / ((float)GainMaskBuffer[4].X - (float)GainMaskBuffer[5].X);

                // Starting size is the bounding-box width and height. It is only read after a
                // pixel in the current block has overwritten it.
                System.Drawing.Point new_xy = new System.Drawing.Point(dRight - dLeft, dBottom - dTop);
                int w = 0;
                int x0 = 0;

                i = 0;
                // Blocks run left to right along a row of 128, with w stepping by 8. Then w wraps
                // to 0 and m moves down 8, so block b covers rows m to m + 7 and columns w to w +
                // 7.
                for (int block = 0; block < total; block++)
                {
                    for (k = 0; k < blockHeight; k++)
                    {
                        int y12, y23, x68, x26, x58, y47, y56, x39;
                        for (q = 0; q < blockWidth; q++)
                        {
                            // p is the pixel row and n the pixel column inside the current block,
                            // in the same units as the mask points divided by 16.
                            p = m + k;
                            n = w + q;
                            // Each of the eight values is where an outline edge crosses this
                            // pixel's column (the y values) or row (the x values). The pixel is
                            // tested against them just below.
                            y12 = (int)(GainMaskBuffer[0].Y / 16f - k12 * (n - GainMaskBuffer[0].X / 16f));
                            y23 = (int)(GainMaskBuffer[1].Y / 16f - k23 * (n - GainMaskBuffer[1].X / 16f));
                            x68 = (int)(GainMaskBuffer[0].X / 16f - k68 * (p - GainMaskBuffer[0].Y / 16f));
                            x26 = (int)(GainMaskBuffer[2].X / 16f - k26 * (p - GainMaskBuffer[2].Y / 16f));
                            x58 = (int)(GainMaskBuffer[7].X / 16f - k58 * (p - GainMaskBuffer[7].Y / 16f));
                            y47 = (int)(GainMaskBuffer[6].Y / 16f - k47 * (n - GainMaskBuffer[6].X / 16f));
                            y56 = (int)(GainMaskBuffer[5].Y / 16f - k56 * (n - GainMaskBuffer[5].X / 16f));
                            x39 = (int)(GainMaskBuffer[3].X / 16f - k39 * (p - GainMaskBuffer[3].Y / 16f));
                            // Negative crossings are raised to 0, so an edge that runs off the top
                            // or left of the grid is treated as lying on row or column 0.
                            y12 = (y12 < 0) ? 0 : y12;
                            y23 = (y23 < 0) ? 0 : y23;
                            x68 = (x68 < 0) ? 0 : x68;
                            x26 = (x26 < 0) ? 0 : x26;
                            x58 = (x58 < 0) ? 0 : x58;
                            y47 = (y47 < 0) ? 0 : y47;
                            y56 = (y56 < 0) ? 0 : y56;
                            x39 = (x39 < 0) ? 0 : x39;
                            if ((p >= dTop) && (p <= dBottom) && (n >= dLeft) && (n <= dRight))
                            {
                                // The outline is split into four parts. Top-left: below edge 0 to
                                // 1, left of point 1, right of edge 0 to 7, above point 7.
                                // Top-right: mirrored about point 1, up to edge 2 to 3 and point
                                // 3. Bottom-left: right of edge 7 to 6, left of point 5, above
                                // edge 6 to 5. Bottom-right: mirrored about point 5. Each match
                                // records the outline width on this row, its left x0, and its
                                // height from dTop to the bottom edge at this column.
                                if (p >= y12 && n <= (GainMaskBuffer[1].X / 16) && n >= x68 && p <= (GainMaskBuffer[7].Y / 16))
                                {
                                    done = 1;
                                    new_xy.X = x26 - x68; x0 = x68; new_xy.Y = y47 - dTop;
                                }
                                else if (p >= y23 && n >= (GainMaskBuffer[1].X / 16) && n <= x26 && p <= (GainMaskBuffer[3].Y / 16))
                                {
                                    done = 1;
                                    new_xy.X = x26 - x68; x0 = x68; new_xy.Y = y56 - dTop;
                                }
                                else if ((p < (GainMaskBuffer[7].Y / 16)) && (p < (GainMaskBuffer[3].Y / 16)))
                                {
                                    // A pixel above both point 7 and point 3 that missed both top
                                    // parts lies outside the outline, so it is skipped.
                                    continue;
                                }
                                else if ((n <= (GainMaskBuffer[5].X / 16)) && (n >= x58) && (p <= y47))
                                {
                                    done = 1;
                                    // In the lower half the width and left edge come from the
                                    // lower side edges 7 to 6 and 3 to 4 instead of the upper
                                    // ones.
                                    new_xy.X = x39 - x58; x0 = x58; new_xy.Y = y47 - dTop;
                                }
                                else if ((n >= (GainMaskBuffer[5].X / 16)) && (n <= x39) && (p <= y56))
                                {
                                    done = 1;
                                    new_xy.X = x39 - x58; x0 = x58; new_xy.Y = y56 - dTop;
                                }
                                else
                                {
                                    // A continue here only skips this pixel; done keeps any match
                                    // from an earlier pixel of the same block.
                                    continue;
                                }
                            }
                            else
                            {
                                // Pixels outside the bounding box never set done, so a block
                                // wholly outside it ends with done still 0.
                                continue;
                            }
                        }
                    }
                    // When the loops end, the size and x0 come from the last matching pixel, since
                    // each match overwrites the one before. The loops also leave k and q at 8, so
                    // every (m + k) and (w + q) test below uses the point just past the block.
                    // Example: the block at m 16, w 40 is placed by row 24 and column 48.
                    System.Drawing.Point xyPoint = new_xy;
                    if (done == 0)
                    {
                        // A block with no pixel inside the outline gets gain 0.
                        DataArray[i++] = 0;
                    }
                    else
                    {
                        // Fractions of a quarter of the outline width, measured from x0, that end
                        // the six column bands. The bands are 0.5, 0.75, 0.75, 0.75, 0.75 and 0.5
                        // quarters wide, adding up to the full width.
                        float[] lrkmm = new float[] { 0.5f, 1.25f, 2f, 2.75f, 3.5f, 4f };
                        // Integer division, so a width of 403 gives lrx 100 and the bands stop at
                        // x0 + 400.
                        int lrx = xyPoint.X / 4;
                        int lry = xyPoint.Y / 4;
                        // Example with CMOSProjectorMode 0: dTop 20 and height 320 give lry 80, so
                        // the row bands end at 80, 160, 240 and 340. A test row of 200 falls in
                        // the third band, which uses entries 12 to 17.
                        if ((m + k) <= (dTop + (lry * lrkm[0])))
                        {
                            // Example: x0 100 and lrx 100 put the column band ends at 150, 225,
                            // 300, 375, 450 and 500. A test column of 232 lands in the third band,
                            // entry 2 of this row.
                            if ((w + q) <= (x0 + lrx * lrkmm[0]))
                            {
                                DataArray[i++] = tempArray[0];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[0])) && ((w + q) <= (x0 + lrx * lrkmm[1])))
                            {
                                DataArray[i++] = tempArray[1];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[1])) && ((w + q) <= (x0 + lrx * lrkmm[2])))
                            {
                                DataArray[i++] = tempArray[2];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[2])) && ((w + q) <= (x0 + lrx * lrkmm[3])))
                            {
                                DataArray[i++] = tempArray[3];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[3])) && ((w + q) <= (x0 + lrx * lrkmm[4])))
                            {
                                DataArray[i++] = tempArray[4];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[4])) && ((w + q) <= (x0 + lrx * lrkmm[5])))
                            {
                                DataArray[i++] = tempArray[5];
                            }
                            else
                            {
                                // Past the last column band, beyond x0 plus the full width, the
                                // block gets 0.
                                DataArray[i++] = (byte)0;
                            }
                        }
                        else if (((m + k) > (dTop + (lry * lrkm[0]))) && ((m + k) <= (dTop + (lry * lrkm[1]))))
                        {
                            if ((w + q) <= (x0 + lrx * lrkmm[0]))
                            {
                                DataArray[i++] = tempArray[6];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[0])) && ((w + q) <= (x0 + lrx * lrkmm[1])))
                            {
                                DataArray[i++] = tempArray[7];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[1])) && ((w + q) <= (x0 + lrx * lrkmm[2])))
                            {
                                DataArray[i++] = tempArray[8];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[2])) && ((w + q) <= (x0 + lrx * lrkmm[3])))
                            {
                                DataArray[i++] = tempArray[9];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[3])) && ((w + q) <= (x0 + lrx * lrkmm[4])))
                            {
                                DataArray[i++] = tempArray[10];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[4])) && ((w + q) <= (x0 + lrx * lrkmm[5])))
                            {
                                DataArray[i++] = tempArray[11];
                            }
                            else
                            {
                                DataArray[i++] = (byte)0;
                            }
                        }
                        else if (((m + k) > (dTop + (lry * lrkm[1]))) && ((m + k) <= (dTop + (lry * lrkm[2]))))
                        {
                            if ((w + q) <= (x0 + lrx * lrkmm[0]))
                            {
                                DataArray[i++] = tempArray[12];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[0])) && ((w + q) <= (x0 + lrx * lrkmm[1])))
                            {
                                DataArray[i++] = tempArray[13];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[1])) && ((w + q) <= (x0 + lrx * lrkmm[2])))
                            {
                                DataArray[i++] = tempArray[14];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[2])) && ((w + q) <= (x0 + lrx * lrkmm[3])))
                            {
                                DataArray[i++] = tempArray[15];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[3])) && ((w + q) <= (x0 + lrx * lrkmm[4])))
                            {
                                DataArray[i++] = tempArray[16];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[4])) && ((w + q) <= (x0 + lrx * lrkmm[5])))
                            {
                                DataArray[i++] = tempArray[17];
                            }
                            else
                            {
                                DataArray[i++] = (byte)0;
                            }
                        }
                        else if (((m + k) > (dTop + (lry * lrkm[2]))) && ((m + k) <= (dTop + (lry * lrkm[3]))))
                        {
                            if ((w + q) <= (x0 + lrx * lrkmm[0]))
                            {
                                DataArray[i++] = tempArray[18];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[0])) && ((w + q) <= (x0 + lrx * lrkmm[1])))
                            {
                                DataArray[i++] = tempArray[19];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[1])) && ((w + q) <= (x0 + lrx * lrkmm[2])))
                            {
                                DataArray[i++] = tempArray[20];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[2])) && ((w + q) <= (x0 + lrx * lrkmm[3])))
                            {
                                DataArray[i++] = tempArray[21];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[3])) && ((w + q) <= (x0 + lrx * lrkmm[4])))
                            {
                                DataArray[i++] = tempArray[22];
                            }
                            else if (((w + q) > (x0 + lrx * lrkmm[4])) && ((w + q) <= (x0 + lrx * lrkmm[5])))
                            {
                                DataArray[i++] = tempArray[23];
                            }
                            else
                            {
                                DataArray[i++] = (byte)0;
                            }
                        }
                        else
                        {
                            // Past the last row band, beyond dTop plus the full height, the block
                            // gets 0.
                            DataArray[i++] = (byte)0;
                        }
                    }

                    if (DataArray[i - 1] == 255)           //no Gain Number = 0xFF
                        done = 0;

                    // done is cleared for every block, so each block's gain depends only on its
                    // own pixels.
                    w += blockWidth;
                    done = 0;
                    k1 += 1;
                    // After 128 blocks the row is full: w goes back to 0 and m moves down one
                    // block.
                    if (k1 >= 128)
                    {
                        k1 = 0;
                        w = 0;
                        m += blockHeight;
                    }
                }
            }
            else
            {
                if (LaserType == 0)
                {
                    // 16 entries read as 4 row bands of 4 column bands, row-major, before the
                    // touch adjustment below.
                    tempArray = new byte[16] { 70, 50, 60, 80,
                                                 50, 30, 30, 50, 
                                                65, 55, 55, 60, 
                                                90, 75, 75, 75};

                    byte[] newtempArray = new byte[16];
                    for (i = 0; i < 16; i++)
                    {
                        // A cell is lowered only when its PArrayDown entry is 3. The cut depends
                        // on ArrayTouchDownTotal: 15 for exactly 1, 20 for 2 to 5, 30 for more
                        // than 5. Example: entry 30 with a total of 3 becomes 10.
                        if (PArrayDown[i + 1] == 3)
                        {
                            if (ArrayTouchDownTotal[i + 1] == 1)
                            {
                                // The subtraction is done on int and floored at 0 before the cast,
                                // so small entries do not wrap around as bytes.
                                newtempArray[i] = (byte)Math.Max(tempArray[i] - 15, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] >= 2 && ArrayTouchDownTotal[i + 1] <= 5)
                            {
                                newtempArray[i] = (byte)Math.Max(tempArray[i] - 20, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] > 5)
                            {
                                newtempArray[i] = (byte)Math.Max(tempArray[i] - 30, 0);
                            }
                            // Any cell that ends at 0 is raised to 15: a cut to or below zero, or
                            // a total of 0 or less, which leaves the fresh array's 0 in place.
                            // Example: entry 15 with a total above 5 gives max(-15, 0) = 0, then
                            // 15.
                            if (newtempArray[i] == 0)
                            {
                                newtempArray[i] = 15;
                            }
                        }
                        else
                        {
                            newtempArray[i] = tempArray[i];
                        }
                        // Copying back in place is safe because entry i is read only once, before
                        // it is overwritten.
                        tempArray[i] = newtempArray[i];
                    }

                    // With per at 1 the first column band ends at 256, the same width as the
                    // others.
                    per = 1f;
                }
                else
                {
                    tempArray = new byte[16] { 45, 15, 20, 45, 
                                                50, 20, 30, 55, 
                                                90, 45, 50, 90, 
                                                160, 90, 90, 160 };

                    byte[] newtempArray = new byte[16];
                    for (i = 0; i < 16; i++)
                    {
                        if (PArrayDown[i + 1] == 3)
                        {
                            if (ArrayTouchDownTotal[i + 1] == 1)
                            {
                                newtempArray[i] = (byte)Math.Max(tempArray[i] - 15, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] >= 2 && ArrayTouchDownTotal[i + 1] <= 5)
                            {
                                newtempArray[i] = (byte)Math.Max(tempArray[i] - 20, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] > 5)
                            {
                                newtempArray[i] = (byte)Math.Max(tempArray[i] - 30, 0);
                            }
                            if (newtempArray[i] == 0)
                            {
                                newtempArray[i] = 15;
                            }
                        }
                        else
                        {
                            newtempArray[i] = tempArray[i];
                        }
                        tempArray[i] = newtempArray[i];
                    }

                    per = 1f;
                }

                if (CMOSProjectorMode == 0)
                {
                    // In mode 0 the top is the higher of MaskBuffer points 0 and 1, moved up 36
                    // grid rows and then clamped at 0. The bottom is the lower of points 2 and 3.
                    if (MaskBuffer[0].Y < MaskBuffer[1].Y)
                        dTop = MaskBuffer[0].Y / 16 - 36;
                    else
                        dTop = MaskBuffer[1].Y / 16 - 36;

                    if (MaskBuffer[2].Y > MaskBuffer[3].Y)
                        dBottom = MaskBuffer[2].Y / 16;
                    else
                        dBottom = MaskBuffer[3].Y / 16;

                    if (dTop <= 0) dTop = 0;
                }
                else
                {
                    // In the other mode the top is not moved or clamped. If it ends below dBottom,
                    // no row passes the range test and the whole grid is set to 0.
                    if (MaskBuffer[0].Y < MaskBuffer[1].Y)
                        dTop = MaskBuffer[0].Y / 16;
                    else
                        dTop = MaskBuffer[1].Y / 16;

                    if (MaskBuffer[2].Y > MaskBuffer[3].Y)
                        dBottom = MaskBuffer[2].Y / 16;
                    else
                        dBottom = MaskBuffer[3].Y / 16;
                }

                dHeight = Math.Abs(dBottom - dTop);
                // There are four equal bands from dTop. Example: dTop 40 and dBottom 440 give
                // dUnitH 100 and bands starting at 40, 140, 240 and 340, with the last closed at
                // 440. The last band runs on to dBottom, so the rows a remainder from the division
                // leaves past dTop + 4 * dUnitH fall in it too.
                dUnitH = dHeight / 4;

                // z indexes block rows and x block columns. A cell's position on the grid is z * 8
                // down and x * 8 across.
                for (int z = 0; z < 64; z++)
                {
                    for (int x = 0; x < 128; x++)
                    {
                        // Cells outside dTop to dBottom become 0. Every cell inside lands in
                        // exactly one row band and one column band, so each call rewrites all 64
                        // by 128 entries.
                        if (((z * 8) >= dTop) && ((z * 8) <= dBottom) && ((x * 8) >= dLeft) && ((x * 8) <= dRight))
                        {
                            if ((z * 8) < (dTop + dUnitH))
                            {
                                // Column bands by x: 0 to 31 gives entry 0, 32 to 63 entry 1, 64
                                // to 95 entry 2 and 96 to 127 entry 3. Example: x 70 sits at 560,
                                // which falls in the third band.
                                if ((x * 8) < width * per)
                                {
                                    NewRegionGain[z, x] = tempArray[0];
                                }
                                else if (((x * 8) >= width * per) && ((x * 8) < (width * 2)))
                                {
                                    NewRegionGain[z, x] = tempArray[1];
                                }
                                else if (((x * 8) >= (width * 2)) && ((x * 8) < (width * 3)))
                                {
                                    NewRegionGain[z, x] = tempArray[2];
                                }
                                else if (((x * 8) >= (width * 3)) && ((x * 8) < (width * 4)))
                                {
                                    NewRegionGain[z, x] = tempArray[3];
                                }

                                // Columns 55 to 73 span x * 8 from 440 to 584, across the boundary
                                // at 512 between the second and third column bands. Only the upper
                                // half of the top row band is forced to 15 there.
                                if (((x > 54) && (x < 74)) && ((z * 8) < (dTop + dUnitH * 0.5)))  // avoid frame issue
                                {
                                    NewRegionGain[z, x] = 15;
                                }
                            }
                            else if (((z * 8) >= (dTop + dUnitH)) && ((z * 8) < (dTop + dUnitH * 2)))
                            {
                                if ((x * 8) < width * per)
                                {
                                    // The second row band starts exactly at dTop + dUnitH, so no
                                    // row is left between the first and second bands.
                                    NewRegionGain[z, x] = tempArray[4];
                                }
                                else if (((x * 8) >= width * per) && ((x * 8) < (width * 2)))
                                {
                                    NewRegionGain[z, x] = tempArray[5];
                                }
                                else if (((x * 8) >= (width * 2)) && ((x * 8) < (width * 3)))
                                {
                                    NewRegionGain[z, x] = tempArray[6];
                                }
                                else if (((x * 8) >= (width * 3)) && ((x * 8) < (width * 4)))
                                {
                                    NewRegionGain[z, x] = tempArray[7];
                                }
                            }
                            else if (((z * 8) >= (dTop + dUnitH * 2)) && ((z * 8) < (dTop + dUnitH * 3)))
                            {
                                if ((x * 8) < width * per)
                                {
                                    NewRegionGain[z, x] = tempArray[8];
                                }
                                else if (((x * 8) >= width * per) && ((x * 8) < (width * 2)))
                                {
                                    NewRegionGain[z, x] = tempArray[9];
                                }
                                else if (((x * 8) >= (width * 2)) && ((x * 8) < (width * 3)))
                                {
                                    NewRegionGain[z, x] = tempArray[10];
                                }
                                else if (((x * 8) >= (width * 3)) && ((x * 8) < (width * 4)))
                                {
                                    NewRegionGain[z, x] = tempArray[11];
                                }
                            }
                            else if (((z * 8) >= (dTop + dUnitH * 3)) && ((z * 8) <= dBottom))
                            {
                                if ((x * 8) < width * per)
                                {
                                    // The bottom band is closed at dBottom, so it also takes the
                                    // rows left over by the integer division of dHeight.
                                    NewRegionGain[z, x] = tempArray[12];
                                }
                                else if (((x * 8) >= width * per) && ((x * 8) < (width * 2)))
                                {
                                    NewRegionGain[z, x] = tempArray[13];
                                }
                                else if (((x * 8) >= (width * 2)) && ((x * 8) < (width * 3)))
                                {
                                    NewRegionGain[z, x] = tempArray[14];
                                }
                                else if (((x * 8) >= (width * 3)) && ((x * 8) < (width * 4)))
                                {
                                    NewRegionGain[z, x] = tempArray[15];
                                }
                            }
                        }
                        else
                        {
                            // Cells outside the vertical range get gain 0.
                            NewRegionGain[z, x] = 0;
                        }
                    }
                }
            }
            path.Dispose();
        }
    }
}
