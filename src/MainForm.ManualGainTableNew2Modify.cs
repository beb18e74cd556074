/*
 * Builds a gain table for a projected image from mask corner points, in one of two layouts chosen
 * by SPModleType. For any value other than 12, it runs MaskBuffer through DistortionCorrection
 * into GainMaskBuffer and reads those eight points as an outline. It then fills DataArray with
 * 8192 bytes, one per 8×8 block of a grid 128 blocks wide and 64 high, choosing among 24 gain
 * bytes by the block's quarter-height band and one of six width bins. For 12, it picks a 16-entry
 * table by LaserType and lowers entries flagged in PArrayDown by ArrayTouchDownTotal. It then
 * fills the 64×128 NewRegionGain grid in four row bands and four column bands, bounded by
 * MaskBuffer points 0 to 3.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Drawing.Drawing2D;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        #region Gain本地测试
        /// <summary>
        /// 获得实际图像的Gain值，3颗点条件下
        /// </summary>
        private void SetManualGainTable_New2Modify(int LaserType, int ProjectorType, int SPModleType)
        {
            // offsetenddown has two roles: in the outline path it is the running column of the
            // current block, and in the SPModleType 12 path it is the left column bound (0) paired
            // with offsetstart (1024) as the right bound.
            int offsetStartbtm = 0, offsetendtop = 0, offsetenddown = 0, offsetstart = 1024;
            // In the outline path YSpace is the running row of the current block row and xtimes
            // counts blocks within that row; in the SPModleType 12 path YSpace is reused as the
            // height between the start and end rows.
            int YSpace = 0, xtimes = 0;
            int interval = 0;//体现在横切的4个区域是均匀划分的，纵切按照12个区域根据节点划分的
            // Width of one column band in the SPModleType 12 path: four bands of 256 cover columns
            // 0 to 1023.
            int limit = 256;
            // Set to 1 when any pixel tested for the current block lands inside one of the four
            // outline quadrants; reset after every block.
            int yuzhi = 0;
            float VG = 0;
            // Read as four row bands of six column bins: band b, bin c uses entry 6*b + c. The
            // SPModleType 12 path replaces it with a 16-entry table.
            byte[] gainArrayP1 = { 160, 64, 15, 15, 64, 160, 110, 48, 32, 32, 48, 110, 160, 96, 64, 64, 96, 160, 192, 128, 128, 128, 128, 192 };

            // Multipliers 1 to 4 for the quarter-height row band boundaries in the outline path.
            double[] GainRegion = { 1, 2, 3, 4 };      //Gain区域标记
            GraphicsPath myPath = new GraphicsPath();

            // Each DataArray entry covers an 8-row by 8-column block of the grid.
            int YgainWidth = 8, XgainHeight = 8; //Gain表中Gain区域的长宽
            int YgController = 0, XgController = 0; //Gain计算中标记x，y轴的点数
            // 8192 blocks = 64 block rows × 128 block columns, matching the wrap at 128 blocks
            // below.
            int qian = 8192;    //Gain表的大小
            int initY = 0, initX = 0, NumY = 0, changeY = 0; //高度和宽度的初始值

            if (SPModleType != 12)
            {
                // Reversing the 24 entries flips both axes at once: entry 6*b + c moves to band 3
                // - b, bin 5 - c, so new entry 0 is old entry 23.
                if (CMOSProjectorMode == 0) //镜面翻转后gain表倒序
                {
                    byte[] newGainArray = new byte[24];
                    for (int k = 0; k < 24; k++)
                    {
                        newGainArray[k] = gainArrayP1[23 - k];
                    }
                    gainArrayP1 = newGainArray;
                }

                // MaskBuffer is indexed with the same counter, so it must hold at least as many
                // points as GainMaskBuffer.
                for (int sum = 0; sum < GainMaskBuffer.Length; sum++) //梯形矫正点获得，和以前一样
                {
                    float newx = 0, newy = 0;
                    int alp = 10;

                    // SPType 15 selects a 10240 width for the correction, every other SPType uses
                    // 20480; the height is 7680 in both cases and the strength is -10.
                    if (SPType == 15)
                        DistortionCorrection(10240, 7680, 0, 0, MaskBuffer[sum].X, MaskBuffer[sum].Y, -alp, ref newx, ref newy);
                    else
                        DistortionCorrection(20480, 7680, 0, 0, MaskBuffer[sum].X, MaskBuffer[sum].Y, -alp, ref newx, ref newy);

                    // The cast truncates toward zero, so corrected coordinates lose their
                    // fractional part before the /16 scaling used below.
                    GainMaskBuffer[sum].X = (int)newx;
                    GainMaskBuffer[sum].Y = (int)newy;
                }

                //注意底部区域标志，上下左右，8个节点，16各区域，每个节点中以下找最大，之后纵向中间值，除以16
                initY = Math.Min(GainMaskBuffer[0].Y, GainMaskBuffer[1].Y) < GainMaskBuffer[2].Y ?
                    Math.Min(GainMaskBuffer[0].Y, GainMaskBuffer[1].Y) / 16 : GainMaskBuffer[2].Y / 16; //纵轴开始值// 0  1     2   //7   6   5   4
                // Together with the lines around it, this forms the outline's bounding box in grid
                // units (/16): the top is the smallest Y of points 0, 1 and 2, the bottom the
                // largest Y of 4, 5 and 6, the left the smallest X of 0, 7 and 6, and the right
                // the largest X of 2, 3 and 4. So 0-1-2 is the top edge, 2-3-4 the right, 4-5-6
                // the bottom and 6-7-0 the left.
                changeY = Math.Max(GainMaskBuffer[4].Y, GainMaskBuffer[5].Y) > GainMaskBuffer[6].Y ?
                    Math.Max(GainMaskBuffer[4].Y, GainMaskBuffer[5].Y) / 16 : GainMaskBuffer[6].Y / 16; ///纵轴结束值
                initX = Math.Min(GainMaskBuffer[0].X, GainMaskBuffer[7].X) < GainMaskBuffer[6].X ?
                       Math.Min(GainMaskBuffer[0].X, GainMaskBuffer[7].X) / 16 : GainMaskBuffer[6].X / 16;         //横轴开始值
                NumY = Math.Max(GainMaskBuffer[2].X, GainMaskBuffer[3].X) > GainMaskBuffer[4].X ?
                       Math.Max(GainMaskBuffer[2].X, GainMaskBuffer[3].X) / 16 : GainMaskBuffer[4].X / 16;         //横轴结束值
                // Only the start values are clamped to 0; changeY and NumY keep whatever the
                // points give.
                initX = initX > 0 ? initX : 0;
                initY = initY > 0 ? initY : 0;    //如果小于0从0 开始

                // Each value is the negated slope of one outline edge, so the edge is evaluated as
                // y = y0 - k*(x - x0) or x = x0 - k*(y - y0). The yb values give Y from X (top
                // edges 0-1 and 1-2, bottom edges 6-5 and 5-4). The zb/ze values give X from Y
                // (left edges 0-7 and 7-6, right edges 2-3 and 3-4). A ratio is unchanged by the
                // /16 scaling, so it is used directly on grid coordinates.
                double yb1 = (float)(GainMaskBuffer[0].Y - GainMaskBuffer[1].Y) / (float)(GainMaskBuffer[1].X - GainMaskBuffer[0].X),
                 yb2 = (float)(GainMaskBuffer[1].Y - GainMaskBuffer[2].Y) / (float)(GainMaskBuffer[2].X - GainMaskBuffer[1].X),
                 zb1 = (float)(GainMaskBuffer[0].X - GainMaskBuffer[7].X) / (float)(GainMaskBuffer[7].Y - GainMaskBuffer[0].Y),
                 zb2 = (float)(GainMaskBuffer[6].X - GainMaskBuffer[7].X) / (float)(GainMaskBuffer[7].Y - GainMaskBuffer[6].Y),
                 ze2 = (float)(GainMaskBuffer[2].X - GainMaskBuffer[3].X) / (float)(GainMaskBuffer[3].Y - GainMaskBuffer[2].Y),
                 ze1 = (float)(GainMaskBuffer[3].X - GainMaskBuffer[4].X) / (float)(GainMaskBuffer[4].Y - GainMaskBuffer[3].Y),
                 yb3 = (float)(GainMaskBuffer[6].Y - GainMaskBuffer[5].Y) / (float)(GainMaskBuffer[5].X - GainMaskBuffer[6].X),
                 yb4 = (float)(GainMaskBuffer[5].Y - GainMaskBuffer[4].Y) / (float)(GainMaskBuffer[4].X - GainMaskBuffer[5].X);

                //注意横轴一般是长度，固定分成4段，但是纵轴是按照节点分成12段。解决一半太亮，一半太暗的情况，处理P卡
                Point gainSize = new Point(NumY - initX, changeY - initY);//点之间切换的时候，gain和位置是同时切换的，两者同时改变才行
                // Left edge column of the quadrant that last matched; the width bins are measured
                // from here.
                int currentx = 0;
                int gainwidth = 0, gainheight, gainxtimes = 0;
                // gainheight is the DataArray index, row-major: index = blockRow * 128 +
                // blockColumn.
                for (gainheight = 0; gainheight < qian; gainheight++)
                {
                    for (gainwidth = 0; gainwidth < YgainWidth; gainwidth++)
                    {
                        for (gainxtimes = 0; gainxtimes < XgainHeight; gainxtimes++)
                        {
                            // Pixel row and column inside the current 8×8 block.
                            YgController = YSpace + gainwidth;   //高度
                            XgController = offsetenddown + gainxtimes;  //宽度

                            int ydata = 0, ztop = 0;
                            // Top edge Y at this column, from the 0-1 edge (ydata) and the 1-2
                            // edge (enddta); the next two lines give the left (0-7) and right
                            // (2-3) edge X at this row for the upper half.
                            ydata = (int)(GainMaskBuffer[0].Y / 16f - yb1 * (XgController - GainMaskBuffer[0].X / 16f));
                            int enddta = (int)(GainMaskBuffer[1].Y / 16f - yb2 * (XgController - GainMaskBuffer[1].X / 16f));
                            ztop = (int)(GainMaskBuffer[0].X / 16f - zb1 * (YgController - GainMaskBuffer[0].Y / 16f));
                            int startdata = (int)(GainMaskBuffer[2].X / 16f - ze2 * (YgController - GainMaskBuffer[2].Y / 16f));

                            // Lower-half edges: left X from 7-6, bottom Y from 6-5 and 5-4, right
                            // X from 3-4.
                            int enddown = (int)(GainMaskBuffer[7].X / 16f - zb2 * (YgController - GainMaskBuffer[7].Y / 16f));
                            int start = (int)(GainMaskBuffer[6].Y / 16f - yb3 * (XgController - GainMaskBuffer[6].X / 16f));
                            int havedta = (int)(GainMaskBuffer[5].Y / 16f - yb4 * (XgController - GainMaskBuffer[5].X / 16f));
                            int endstar = (int)(GainMaskBuffer[3].X / 16f - ze1 * (YgController - GainMaskBuffer[3].Y / 16f));

                            // Negative edge positions are clamped to 0, so an edge that lies above
                            // or left of the grid becomes the grid border.
                            ydata = ydata < 0 ? 0 : ydata;
                            enddta = enddta < 0 ? 0 : enddta;
                            ztop = ztop < 0 ? 0 : ztop;
                            startdata = startdata < 0 ? 0 : startdata;
                            enddown = enddown < 0 ? 0 : enddown;
                            start = start < 0 ? 0 : start;
                            havedta = havedta < 0 ? 0 : havedta;
                            endstar = endstar < 0 ? 0 : endstar;

                            // Only pixels inside the bounding box are classified; blocks with no
                            // such pixel keep yuzhi at 0 and get gain 0.
                            if (YgController >= initY && YgController <= changeY && XgController >= initX && XgController <= NumY)
                            {
                                // Upper-left quadrant: below the 0-1 top edge, left of point 1,
                                // right of the 0-7 left edge and above point 7. Width is taken
                                // between the upper right and left edges at this row, and height
                                // from initY down to the 6-5 bottom edge at this column. A later
                                // matching pixel in the block overwrites these values.
                                if (YgController >= ydata && XgController <= GainMaskBuffer[1].X / 16 && XgController >= ztop && YgController <= GainMaskBuffer[7].Y / 16)
                                {
                                    yuzhi = 1;
                                    gainSize.X = startdata - ztop;
                                    currentx = ztop;
                                    gainSize.Y = start - initY;
                                }
                                else if (YgController >= enddta && XgController >= GainMaskBuffer[1].X / 16 && XgController <= startdata && YgController <= GainMaskBuffer[3].Y / 16)
                                {
                                    // Upper-right quadrant, bounded by the 1-2 top edge and the
                                    // 2-3 right edge; its height runs to the 5-4 bottom edge.
                                    yuzhi = 1;
                                    gainSize.X = startdata - ztop;
                                    currentx = ztop;
                                    gainSize.Y = havedta - initY;
                                }
                                else if ((YgController >= GainMaskBuffer[7].Y / 16 || YgController >= GainMaskBuffer[3].Y / 16) && (XgController <= GainMaskBuffer[5].X / 16 && XgController >= enddown && YgController <= start))
                                {
                                    // Lower-left quadrant: below point 7 or point 3, right of the
                                    // 7-6 left edge, left of point 5 and above the 6-5 bottom
                                    // edge; width uses the lower edges 3-4 and 7-6.
                                    yuzhi = 1;
                                    gainSize.X = endstar - enddown;
                                    currentx = enddown;
                                    gainSize.Y = start - initY;
                                }
                                else if ((YgController >= GainMaskBuffer[7].Y / 16 || YgController >= GainMaskBuffer[3].Y / 16) && (XgController >= GainMaskBuffer[5].X / 16 && XgController <= endstar && YgController <= havedta))
                                {
                                    // Lower-right quadrant, mirroring the previous case against
                                    // the 5-4 bottom edge and the 3-4 right edge.
                                    yuzhi = 1;
                                    gainSize.X = endstar - enddown;
                                    currentx = enddown;
                                    gainSize.Y = havedta - initY;
                                }
                            }
                        }
                    }

                    //调用Gain的益智参数
                    gainSize = new Point(gainSize.X, gainSize.Y);
                    // After the pixel loops, gainwidth and gainxtimes both hold 8, so the band
                    // tests below use row YSpace + 8 and column offsetenddown + 8.
                    if (yuzhi == 0)//标门函数
                        DataArray[gainheight] = 0;
                    else
                    {
                        // Bin edges in quarters of the quadrant width: a width of 400 with
                        // currentx 100 gives a quarter of 100 and edges at 150, 225, 300, 375, 450
                        // and 500. Column 320 then falls in bin 3, and anything past 500 gets 0.
                        float[] gainlevel = { 0.5f, 1.25f, 2.0f, 2.75f, 3.5f, 4f };
                        // Integer division, so widths or heights under 4 give a quarter of 0 and
                        // collapse every edge onto currentx or initY.
                        int intevalx = gainSize.X / 4;//四等分
                        int intevaly = gainSize.Y / 4;//四等分
                        // Row band 0 runs up to initY plus one quarter of the height; with initY
                        // 10 and height 200 the band edges are 60, 110, 160 and 210, so row 70
                        // lands in band 1.
                        if (YSpace + gainwidth <= initY + intevaly * GainRegion[0])
                        {
                            // The first bin has no lower bound, so columns left of currentx also
                            // take entry 0 of the band.
                            if (offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[0])
                            {
                                DataArray[gainheight] = gainArrayP1[0];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[0] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[1])
                            {
                                DataArray[gainheight] = gainArrayP1[1];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[1] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[2])
                            {
                                DataArray[gainheight] = gainArrayP1[2];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[2] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[3])
                            {
                                DataArray[gainheight] = gainArrayP1[3];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[3] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[4])
                            {
                                DataArray[gainheight] = gainArrayP1[4];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[4] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[5])
                            {
                                DataArray[gainheight] = gainArrayP1[5];
                            }
                            else
                            {
                                // Columns beyond four quarters of the width get 0.
                                DataArray[gainheight] = 0;
                            }

                        }


                        else if (YSpace + gainwidth > initY + intevaly * GainRegion[0] && YSpace + gainwidth <= initY + intevaly * GainRegion[1])
                        {
                            // Band 1 uses entries 6 to 11 with the same six column bins.
                            if (offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[0])
                            {
                                DataArray[gainheight] = gainArrayP1[6];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[0] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[1])
                            {
                                DataArray[gainheight] = gainArrayP1[7];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[1] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[2])
                            {
                                DataArray[gainheight] = gainArrayP1[8];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[2] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[3])
                            {
                                DataArray[gainheight] = gainArrayP1[9];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[3] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[4])
                            {
                                DataArray[gainheight] = gainArrayP1[10];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[4] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[5])
                            {
                                DataArray[gainheight] = gainArrayP1[11];
                            }
                            else
                            {
                                DataArray[gainheight] = 0;
                            }
                        }


                        else if (YSpace + gainwidth > initY + intevaly * GainRegion[1] && YSpace + gainwidth <= initY + intevaly * GainRegion[2])
                        {
                            // Band 2 uses entries 12 to 17.
                            if (offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[0])
                            {
                                DataArray[gainheight] = gainArrayP1[12];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[0] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[1])
                            {
                                DataArray[gainheight] = gainArrayP1[13];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[1] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[2])
                            {
                                DataArray[gainheight] = gainArrayP1[14];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[2] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[3])
                            {
                                DataArray[gainheight] = gainArrayP1[15];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[3] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[4])
                            {
                                DataArray[gainheight] = gainArrayP1[16];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[4] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[5])
                            {
                                DataArray[gainheight] = gainArrayP1[17];
                            }
                            else
                            {
                                DataArray[gainheight] = 0;
                            }
                        }
                        else if (YSpace + gainwidth > initY + intevaly * GainRegion[2] && YSpace + gainwidth <= initY + intevaly * GainRegion[3])
                        {
                            // Band 3 uses entries 18 to 23; rows below it fall through to gain 0.
                            if (offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[0])
                            {
                                DataArray[gainheight] = gainArrayP1[18];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[0] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[1])
                            {
                                DataArray[gainheight] = gainArrayP1[19];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[1] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[2])
                            {
                                DataArray[gainheight] = gainArrayP1[20];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[2] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[3])
                            {
                                DataArray[gainheight] = gainArrayP1[21];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[3] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[4])
                            {
                                DataArray[gainheight] = gainArrayP1[22];
                            }
                            else if (offsetenddown + gainxtimes > currentx + intevalx * gainlevel[4] && offsetenddown + gainxtimes <= currentx + intevalx * gainlevel[5])
                            {
                                DataArray[gainheight] = gainArrayP1[23];
                            }
                            else
                            {
                                DataArray[gainheight] = 0;
                            }
                        }
                        else
                            DataArray[gainheight] = 0;

                    }
                    // Since yuzhi is cleared for every block just below, this check does not
                    // change the result.
                    if (DataArray[gainheight] == 255) //为万条件
                        yuzhi = 0;

                    // Advance one block (8 columns) to the right.
                    offsetenddown = offsetenddown + XgainHeight;//gain区域值+起始值

                    // Clearing the flag makes each block's classification depend only on its own
                    // pixels.
                    yuzhi = 0;
                    xtimes = xtimes + 1;//点值
                    // After 128 blocks (1024 columns) wrap to column 0 and move 8 rows down to the
                    // next block row.
                    if (xtimes >= 128)
                    {
                        xtimes = 0;
                        offsetenddown = 0;
                        YSpace = YSpace + YgainWidth; //gain区位或+
                    }
                }
            }
            else
            {
                #region  数据加载
                // LaserType 0 selects the first 16-entry table; any other value selects the
                // second. Both are read as four rows of four.
                if (LaserType == 0) // gain 数值, 4*4的分块, LaserType: 0 = RGB , others  = IR 850NM
                {
                    gainArrayP1 = new byte[16]{ 70, 50, 60, 80,
                                                50, 30, 30, 50,
                                                65, 55, 55, 60,
                                                90, 75,75, 75 };

                    #region
                    // Entry i is tested through PArrayDown[i + 1] and ArrayTouchDownTotal[i + 1],
                    // so both need at least 17 elements.
                    byte[] gainArrayP = new byte[16];
                    for (int i = 0; i < 16; i++)
                    {
                        // Only entries whose flag is 3 are lowered: by 15 for a count of 1, 20 for
                        // counts of 2 to 5, and 30 above 5, floored at 0. An entry of 30 with
                        // count 3 becomes 10.
                        if (PArrayDown[i + 1] == 3)
                        {
                            if (ArrayTouchDownTotal[i + 1] == 1)
                            {
                                gainArrayP[i] = (byte)Math.Max(gainArrayP1[i] - 15, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] >= 2 && ArrayTouchDownTotal[i + 1] <= 5)
                            {
                                gainArrayP[i] = (byte)Math.Max(gainArrayP1[i] - 20, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] > 5)
                            {
                                gainArrayP[i] = (byte)Math.Max(gainArrayP1[i] - 30, 0);
                            }

                            // A result of 0 is raised to 15. This also covers a flagged entry with
                            // a count of 0 or less, where no branch writes and the new array's
                            // default 0 remains. Entry 15 with count 7 gives max(-15, 0) = 0, then
                            // 15.
                            if (gainArrayP[i] == 0)
                            {
                                gainArrayP[i] = 15;
                            }
                        }
                        else
                        {
                            gainArrayP[i] = gainArrayP1[i];
                        }

                        // The adjusted value overwrites the table entry used below to fill the
                        // grid.
                        gainArrayP1[i] = gainArrayP[i];
                    }
                    #endregion
                    // With VG 1, the first column band ends at limit * VG = 256, the same width as
                    // the others.
                    VG = 1.0f;

                }
                else
                {
                    // Second table, adjusted with the same flag and count rules as the first.
                    gainArrayP1 = new byte[16] { 45, 15, 20, 45,
                                                 50, 20, 30, 55,
                                                 90, 45, 50, 90,
                                                 160, 90, 90, 160 };

                    #region
                    byte[] gainArrayP = new byte[16];
                    for (int i = 0; i < 16; i++)
                    {
                        if (PArrayDown[i + 1] == 3)
                        {
                            if (ArrayTouchDownTotal[i + 1] == 1)
                            {
                                gainArrayP[i] = (byte)Math.Max(gainArrayP1[i] - 15, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] >= 2 && ArrayTouchDownTotal[i + 1] <= 5)
                            {
                                gainArrayP[i] = (byte)Math.Max(gainArrayP1[i] - 20, 0);
                            }
                            else if (ArrayTouchDownTotal[i + 1] > 5)
                            {
                                gainArrayP[i] = (byte)Math.Max(gainArrayP1[i] - 30, 0);
                            }

                            if (gainArrayP[i] == 0)
                            {
                                gainArrayP[i] = 15;
                            }
                        }
                        else
                        {
                            gainArrayP[i] = gainArrayP1[i];
                        }

                        gainArrayP1[i] = gainArrayP[i];
                    }
                    #endregion
                    VG = 1.0f;
                }
                #endregion
                // Start row is the smaller Y of MaskBuffer points 0 and 1, and end row the larger
                // Y of points 2 and 3, both /16. In mode 0 the start is also moved up 36 rows and
                // clamped at 0.
                if (CMOSProjectorMode == 0) //箭头，若CMOS经过镜面翻转后，箭头和梯形矫正不一致，调换偏置区的值就行（同constant）
                {
                    if (MaskBuffer[0].Y < MaskBuffer[1].Y)
                    {
                        offsetStartbtm = MaskBuffer[0].Y / 16 - 36;//延续1.2i的偏移值
                    }
                    else
                    {
                        offsetStartbtm = MaskBuffer[1].Y / 16 - 36;
                    }

                    if (MaskBuffer[2].Y > MaskBuffer[3].Y)
                    {
                        offsetendtop = MaskBuffer[2].Y / 16;
                    }
                    else
                    {
                        offsetendtop = MaskBuffer[3].Y / 16;
                    }

                    if (offsetStartbtm <= 0)
                    {
                        offsetStartbtm = 0;
                    }
                }
                else
                {
                    // In the other mode the start row is used without the shift and without
                    // clamping.
                    if (MaskBuffer[0].Y < MaskBuffer[1].Y)
                    {
                        offsetStartbtm = MaskBuffer[0].Y / 16;
                    }
                    else
                    {
                        offsetStartbtm = MaskBuffer[1].Y / 16;
                    }

                    if (MaskBuffer[2].Y > MaskBuffer[3].Y)
                    {
                        offsetendtop = MaskBuffer[2].Y / 16;
                    }
                    else
                    {
                        offsetendtop = MaskBuffer[3].Y / 16;
                    }
                }

                // Example: start 40 and end 440 give a height of 400 and an interval of 100, so
                // the row bands begin at 40, 140, 240 and 340.
                YSpace = Math.Abs(offsetendtop - offsetStartbtm);//抢出梯形的长度
                interval = YSpace / 4;
                // Cell (i, j) sits at row i*8 and column j*8, filling a 64 × 128 NewRegionGain
                // grid.
                for (int i = 0; i < 64; i++)
                {
                    for (int j = 0; j < 128; j++)//生成的Gain表
                    {
                        // j*8 runs from 0 to 1016, so the column test passes for every j; only the
                        // row range matters. If the end row is above the start row, every cell
                        // gets 0.
                        if (i * 8 >= offsetStartbtm && i * 8 <= offsetendtop && j * 8 >= offsetenddown && j * 8 <= offsetstart)
                        {
                            // Row band 0 uses entries 0 to 3. Column bands split at 256, 512 and
                            // 768, so with the band starts above, cell (20, 70), row 160 and
                            // column 560, takes entry 6.
                            if (i * 8 < offsetStartbtm + interval)
                            {
                                if (j * 8 < limit * VG)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[0];
                                }
                                else if (j * 8 >= limit * VG && j * 8 < limit * 2)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[1];
                                }
                                else if (j * 8 >= limit * 2 && j * 8 < limit * 3)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[2];
                                }
                                else if (j * 8 >= limit * 3 && j * 8 < limit * 4)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[3];
                                }

                                // In the upper half of the first band, columns 55 to 73
                                // are forced to 15, overriding the grid value.
                                if (j > 54 && j < 74 && i * 8 < offsetStartbtm + interval * 0.5f)
                                {
                                    NewRegionGain[i, j] = 15;
                                }
                            }
                            else if (i * 8 >= offsetStartbtm + interval && i * 8 < offsetStartbtm + interval * 2)
                            {
                                // Row band 1 uses entries 4 to 7.
                                if (j * 8 < limit * VG)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[4];
                                }
                                else if (j * 8 >= limit * VG && j * 8 < limit * 2)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[5];
                                }
                                else if (j * 8 >= limit * 2 && j * 8 < limit * 3)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[6];
                                }
                                else if (j * 8 >= limit * 3 && j * 8 < limit * 4)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[7];
                                }
                            }
                            else if (i * 8 >= offsetStartbtm + interval * 2 && i * 8 < offsetStartbtm + interval * 3)
                            {
                                // Row band 2 uses entries 8 to 11.
                                if (j * 8 < limit * VG)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[8];
                                }
                                else if (j * 8 >= limit * VG && j * 8 < limit * 2)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[9];
                                }
                                else if (j * 8 >= limit * 2 && j * 8 < limit * 3)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[10];
                                }
                                else if (j * 8 >= limit * 3 && j * 8 < limit * 4)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[11];
                                }
                            }
                            else if (i * 8 >= offsetStartbtm + interval * 3 && i * 8 <= offsetendtop)
                            {
                                // Row band 3 runs to the end row inclusive, so it also absorbs the
                                // remainder of the interval division: a height of 402 still gives
                                // an interval of 100, and band 3 covers 340 to 442.
                                if (j * 8 < limit * VG)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[12];
                                }
                                else if (j * 8 >= limit * VG && j * 8 < limit * 2)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[13];
                                }
                                else if (j * 8 >= limit * 2 && j * 8 < limit * 3)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[14];
                                }
                                else if (j * 8 >= limit * 3 && j * 8 < limit * 4)
                                {
                                    NewRegionGain[i, j] = gainArrayP1[15];
                                }
                            }

                        }
                        else
                        {
                            // Cells outside the row range get 0.
                            NewRegionGain[i, j] = 0;
                        }
                    }
                }
            }
            // Releases the GraphicsPath created at the start of the method.
            myPath.Dispose();
        }
        #endregion
    }
}
