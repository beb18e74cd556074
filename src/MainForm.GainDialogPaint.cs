/*
 * Paints a 6-by-4 colour grid for the gain dialog from state the form already holds: PArrayDown,
 * screenWidth, screenHeight and OutputResult are read here and never written. Control runs through
 * 24 independent if/else chains in index order, each making exactly one FillRectangle call, then
 * an optional block of 25 outlines, then disposal of the one pen the method creates. All geometry
 * comes from two divisions, by 6 across and by 4 down, so a zone's position depends only on its
 * index and the two screen sizes. Fills happen in a fixed order, and that order decides which zone
 * wins the pixels where neighbours overlap.
 */
using System.Drawing;
using System.Management;
using System.Resources;
using System.Windows.Forms;
using System.Reflection.Emit;
using AForge;
using AForge.Imaging;
using AForge.Imaging.Filters;
using AForge.Video;
using AForge.Video.DirectShow;
#pragma warning disable 0618
namespace HIDSP15
{
    public partial class MainForm : Form
    {
        #region Draw Rectangle
        /// <summary>
        /// Paints the 24 calibration zones from PArrayDown and, when OutputResult is set, outlines
        /// the screen and every zone. State is read only while painting, so a change to PArrayDown
        /// or OutputResult shows only after the dialog repaints. The grid is sized from screenWidth
        /// and screenHeight, not from the dialog's client size, so it covers the dialog only when
        /// the two agree. With screenWidth below 6 the plain columns are 0 wide, while the widened
        /// ones still fill 2 pixels.
        /// </summary>
        private void installGainDialog_Paint(object sender, PaintEventArgs e)
        {
            // g belongs to the paint event. The method draws through it but does not dispose it.
            Graphics g = e.Graphics;
            // These are shared system brushes from the Brushes class, so they must not be disposed
            // here.
            Brush SeaGreen = Brushes.SeaGreen;
            // Green is used for value 2 and has the same colour as the GreenP pen, so an outline
            // stroked over a value-2 zone stands out only where it crosses a neighbour of another
            // colour.
            Brush Green = Brushes.Green;
            // Gray is the fallback fill for any zone whose value is not 1, 2 or 3. An all-zero
            // PArrayDown therefore paints the whole grid gray.
            Brush Gray = Brushes.Gray;
            // DarkBlue is held as Dark and fills zones whose value is 3.
            Brush Dark = Brushes.DarkBlue;
            // The 5-pixel pen is centred on each outline, so about half its width falls outside
            // each rectangle. On the outer border, that half is clipped on every side.
            Pen GreenP = new Pen(Color.Green, 5);
            // PArrayDown[n] for n from 1 to 24 holds one zone, laid out row by row from the top
            // left: row (n - 1) / 6, column (n - 1) % 6, so index 10 is row 1, column 3. Index 0
            // is never read here, and the array must hold at least 25 entries. A value of 1 fills
            // SeaGreen, 2 Green and 3 DarkBlue. Zero, negatives and anything above 3 fall through
            // to Gray, so every zone gets exactly one fill on each paint.
            if (PArrayDown[1] == 1)
            {
                // The cast binds to screenWidth and screenHeight alone, so every position and size
                // in this method is integer arithmetic that truncates. Column 0 starts at 0 and is
                // screenWidth / 6 wide. At 1366 wide that is 227, which ends exactly where column
                // 1 starts.
                g.FillRectangle(SeaGreen, new Rectangle(0, 0, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[1] == 2)
            {
                // In every chain, all four branches build the same rectangle, and only the brush
                // differs. At 1366 by 768, zone 1 is the rectangle (0, 0, 227, 192).
                g.FillRectangle(Green, new Rectangle(0, 0, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[1] == 3)
            {
                // Value 3 for zone 1. The chain tests 1, 2 and 3 in turn, so exactly one branch
                // runs.
                g.FillRectangle(Dark, new Rectangle(0, 0, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                // Zero, negative and out-of-range values for zone 1 all end here.
                g.FillRectangle(Gray, new Rectangle(0, 0, (int)screenWidth/6, (int)screenHeight/4 ));
            }

            // Zone 2 is row 0, column 1, the first of the widened columns.
            if (PArrayDown[2] == 1)
            {
                // Columns 1, 2, 4 and 5 are filled 2 pixels wider than screenWidth / 6. Zones are
                // filled left to right, so the extra strip is painted over by the next column and
                // shows only where truncation leaves a gap. At 1366 wide the width is 227, and
                // column 2 starts at 455 (2732 / 6 truncated). Without the extra 2 pixels, column
                // 1 would stop at 454 and leave pixel column 454 unfilled.
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[2] == 2)
            {
                // At 1366 by 768 this is (227, 0, 229, 192), which covers pixel columns 227 to
                // 455. Column 2 starts at 455, so one pixel column overlaps, and zone 3 repaints
                // it because it is filled later.
                g.FillRectangle(Green, new Rectangle((int)screenWidth / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[2] == 3)
            {
                // Same rectangle as the other zone 2 branches, differing only in spacing.
                g.FillRectangle(Dark, new Rectangle((int)screenWidth / 6, 0, (int)screenWidth / 6+2, (int)screenHeight / 4 ));
            }
            else
            {
                // Fallback fill for zone 2.
                g.FillRectangle(Gray, new Rectangle((int)screenWidth / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 3 is row 0, column 2, also widened.
            if (PArrayDown[3] == 1)
            {
                // A column starts at (int)screenWidth * k / 6 rather than at k times the column
                // width, so each start truncates only once. At 1366 wide the columns start at 0,
                // 227, 455, 683, 910 and 1138.
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 2 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[3] == 2)
            {
                // At 1366 by 768 this is (455, 0, 229, 192), reaching pixel column 683, where
                // column 3 begins and paints over the shared pixel.
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 2 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[3] == 3)
            {
                // Value 3 for zone 3.
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 2 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else
            {
                // Fallback fill for zone 3.
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 2 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 4 is row 0, column 3.
            if (PArrayDown[4] == 1)
            {
                // Column 3 is not widened. At 1366 wide it spans 683 up to 910, and column 4
                // starts at 910, so nothing is left between them.
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 3 / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[4] == 2)
            {
                // At 1366 by 768 this is (683, 0, 227, 192), ending just before pixel column 910.
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 3 / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[4] == 3)
            {
                // Value 3 for zone 4. The width has no extra 2 pixels here either.
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 3 / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                // Fallback fill for zone 4.
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 3 / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }

            // Zone 5 is row 0, column 4, widened like columns 1 and 2.
            if (PArrayDown[5] == 1)
            {
                // At 1366 by 768 this is (910, 0, 229, 192), covering up to pixel column 1138,
                // where column 5 begins. The next fill repaints that pixel column.
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 4 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[5] == 2)
            {
                // Value 2 for zone 5.
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 4 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[5] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 4 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                // Fallback fill for zone 5.
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 4 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }

            // Zone 6 is row 0, column 5, the rightmost column.
            if (PArrayDown[6] == 1)
            {
                // The last column's extra 2 pixels reach past screenWidth. At 1366 wide it starts
                // at 1138, and the 227-pixel width alone would leave pixel column 1365 unfilled.
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 5 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[6] == 2)
            {
                // At 1366 by 768 this is (1138, 0, 229, 192), ending at pixel column 1366, one
                // past the last visible column of a 1366-wide area. Graphics clips that pixel
                // column.
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 5 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[6] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 5 / 6, 0, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else
            {
                // Fallback fill for zone 6. Only the spacing around the +2 differs from the other
                // branches.
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 5 / 6, 0, (int)screenWidth / 6+2, (int)screenHeight / 4));
            }

            // Zone 7 begins row 1. Indices 7 to 12 repeat the six column positions of row 0 at y =
            // screenHeight / 4.
            if (PArrayDown[7] == 1)
            {
                // Rows start at k * (int)screenHeight / 4 and are screenHeight / 4 tall, with no
                // extra height. At 768 high they start at 0, 192, 384 and 576.
                g.FillRectangle(SeaGreen, new Rectangle(0, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[7] == 2)
            {
                // At 1366 by 768 this is (0, 192, 227, 192).
                g.FillRectangle(Green, new Rectangle(0, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[7] == 3)
            {
                g.FillRectangle(Dark, new Rectangle(0, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                // Fallback fill for zone 7.
                g.FillRectangle(Gray, new Rectangle(0, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }

            // Zone 8 is row 1, column 1.
            if (PArrayDown[8] == 1)
            {
                // At 1366 by 768 this is (227, 192, 229, 192). The 2-pixel widening applies in
                // every row, not only row 0.
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[8] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[8] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else
            {
                // Fallback fill for zone 8. The same rectangle is written without spaces.
                g.FillRectangle(Gray, new Rectangle((int)screenWidth / 6,(int)screenHeight/4,(int)screenWidth / 6 + 2,(int)screenHeight/4));
            }

            // Zone 9 is row 1, column 2.
            if (PArrayDown[9] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 2 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[9] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 2 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[9] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 2 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 2 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 10 is row 1, column 3, not widened.
            if (PArrayDown[10] == 1)
            {
                // At 1366 by 768 this is (683, 192, 227, 192).
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 3 / 6, (int)screenHeight / 4, (int)screenWidth / 6,(int) screenHeight / 4 ));
            }
            else if (PArrayDown[10] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 3 / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[10] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 3 / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 3 / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }

            // Zone 11 is row 1, column 4.
            if (PArrayDown[11] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 4 / 6,(int) screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[11] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 4 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[11] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 4 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 4 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 12 is row 1, column 5, the last zone of row 1.
            if (PArrayDown[12] == 1)
            {
                // At 1366 by 768 this is (1138, 192, 229, 192).
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 5 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[12] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 5 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[12] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 5 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 5 / 6, (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 13 begins row 2 at y = 2 * screenHeight / 4, which is 384 at 768 high.
            if (PArrayDown[13] == 1)
            {
                // Here the factor comes before the cast. The cast still applies to screenHeight
                // alone, so the result is the same integer product divided by 4 as in the column
                // formulas.
                g.FillRectangle(SeaGreen, new Rectangle(0, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[13] == 2)
            {
                g.FillRectangle(Green, new Rectangle(0, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[13] == 3)
            {
                g.FillRectangle(Dark, new Rectangle(0, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle(0, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }

            // Zone 14 is row 2, column 1.
            if (PArrayDown[14] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[14] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[14] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 15 is row 2, column 2.
            if (PArrayDown[15] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 2 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[15] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 2 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[15] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 2 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 2 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 16 is row 2, column 3.
            if (PArrayDown[16] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 3 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[16] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 3 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[16] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 3 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 3 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }

            // Zone 17 is row 2, column 4.
            if (PArrayDown[17] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 4 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[17] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 4 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[17] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 4 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 4 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 18 is row 2, column 5.
            if (PArrayDown[18] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 5 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[18] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 5 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[18] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 5 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 5 / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 19 begins the bottom row. Row heights are never widened, so a height not
            // divisible by 4 can leave unfilled pixel rows. At 1050 high, rows start at 0, 262,
            // 525 and 787 and are each 262 tall, so pixel rows 524 and 1049 get no fill from this
            // method.
            if (PArrayDown[19] == 1)
            {
                // At 1366 by 768 this is (0, 576, 227, 192), whose bottom edge lands exactly on y
                // = 768.
                g.FillRectangle(SeaGreen, new Rectangle(0, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[19] == 2)
            {
                g.FillRectangle(Green, new Rectangle(0, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[19] == 3)
            {
                g.FillRectangle(Dark, new Rectangle(0, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle(0, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }

            // Zone 20 is row 3, column 1.
            if (PArrayDown[20] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[20] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[20] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 21 is row 3, column 2.
            if (PArrayDown[21] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 2 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[21] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 2 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[21] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 2 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 2 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 22 is row 3, column 3.
            if (PArrayDown[22] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 3 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[22] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 3 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4));
            }
            else if (PArrayDown[22] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 3 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }
            else
            {
                // Fallback fill for zone 22. "3*" without a space gives the same value as the
                // other branches.
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 3 / 6, 3* (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4 ));
            }

            // Zone 23 is row 3, column 4.
            if (PArrayDown[23] == 1)
            {
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 4 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[23] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 4 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[23] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 4 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 4 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Zone 24 is the bottom-right zone and the highest index this method reads.
            if (PArrayDown[24] == 1)
            {
                // At 1366 by 768 this is (1138, 576, 229, 192), the last fill. Nothing paints over
                // its extra right-hand pixels.
                g.FillRectangle(SeaGreen, new Rectangle((int)screenWidth * 5 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else if (PArrayDown[24] == 2)
            {
                g.FillRectangle(Green, new Rectangle((int)screenWidth * 5 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4));
            }
            else if (PArrayDown[24] == 3)
            {
                g.FillRectangle(Dark, new Rectangle((int)screenWidth * 5 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }
            else
            {
                g.FillRectangle(Gray, new Rectangle((int)screenWidth * 5 / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6 + 2, (int)screenHeight / 4 ));
            }

            // Outlines are drawn after every fill so that no zone paints over them. They use the
            // plain screenWidth / 6 width without the extra 2 pixels, so each outline sits on the
            // truncated zone bounds. Neighbouring outlines share or nearly share an edge, and that
            // edge is stroked twice.
            if (OutputResult)
            {
                // DrawRectangle strokes a width + 1 by height + 1 outline. The right and bottom
                // edges of this border therefore lie on x = screenWidth and y = screenHeight, one
                // pixel past the last drawable pixel.
                Rectangle rect = new Rectangle(0, 0, (int)screenWidth, (int)screenHeight);
                // The border is stroked before the 24 zone outlines, so where they coincide along
                // the left and top edges, the zone outlines are drawn over it.
                g.DrawRectangle(GreenP, rect);
                // The six outlines of row 0. The same x positions repeat for rows 1 to 3 below,
                // with y at k * screenHeight / 4 truncated.
                g.DrawRectangle(GreenP, 0, 0, (int)screenWidth / 6, (int)screenHeight / 4);
                // At 1366 wide this outline runs from x 227 to 454, while column 2's outline
                // starts at 455. These are the nearly shared edges, two strokes one pixel apart,
                // which the 5-pixel pen merges into one thicker line.
                g.DrawRectangle(GreenP, (int)screenWidth / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4);
                // 2 * (int)screenWidth / 6 is the same integer as (int)screenWidth * 2 / 6 used
                // for the fills, 455 at 1366 wide.
                g.DrawRectangle(GreenP, 2 * (int)screenWidth / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4);
                // At 1366 wide this starts at 683 and its right edge is at 910, the same x as
                // column 4's left edge, so that edge is stroked twice in place.
                g.DrawRectangle(GreenP, 3 * (int)screenWidth / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4);
                // At 1366 wide this spans 910 to 1137, one pixel short of column 5's left edge at
                // 1138.
                g.DrawRectangle(GreenP, 4 * (int)screenWidth / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4);
                // At 1366 wide this spans 1138 to 1365, one pixel inside the border's right edge
                // at 1366.
                g.DrawRectangle(GreenP, 5 * (int)screenWidth / 6, 0, (int)screenWidth / 6, (int)screenHeight / 4);

                // Row 1 outlines start at y = 192 for 768 high. This is the bottom edge of the row
                // 0 outlines, so every horizontal row line is stroked twice.
                g.DrawRectangle(GreenP, 0, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                // Row 1, column 1 outline. It uses the same x and width as row 0.
                g.DrawRectangle(GreenP, (int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 2 * (int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 3 * (int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 4 * (int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 5 * (int)screenWidth / 6, (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);

                // Row 2 outlines start at y = 2 * screenHeight / 4, 384 at 768 high.
                g.DrawRectangle(GreenP, 0, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, (int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 2 * (int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 3 * (int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 4 * (int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 5 * (int)screenWidth / 6, 2 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);

                // Row 3 outlines start at y = 576 for 768 high, and their bottom edge at 768 falls
                // on the border's bottom edge.
                g.DrawRectangle(GreenP, 0, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, (int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 2 * (int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 3 * (int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                g.DrawRectangle(GreenP, 4 * (int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
                // The bottom-right outline is drawn last, so it sits on top of every other stroke
                // it touches.
                g.DrawRectangle(GreenP, 5 * (int)screenWidth / 6, 3 * (int)screenHeight / 4, (int)screenWidth / 6, (int)screenHeight / 4);
            }
            // The pen is created on every paint, even when OutputResult is false and it is never
            // used. Disposing it here releases its GDI+ handle now instead of leaving that to the
            // finalizer. The shared brushes are left alone.
            GreenP.Dispose();
        }
        #endregion
    }
}
