using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Security.Permissions;
using System.Windows.Forms;
namespace HIDSP15
{
    public partial class MainForm : Form
    {

        #region "Browse Port"
        /// <summary>
        /// The 24 targets are laid out as a 6 by 4 grid. Columns sit at odd twelfths of the width
        /// (1/12, 3/12 … 11/12) and rows at odd eighths of the height (1/8, 3/8, 5/8, 7/8). Each
        /// target's centre lands on those fractions, less the 25-pixel offset.
        /// </summary>
        private void installGainDialog_Load(object sender, EventArgs e)
        {           
            installGainDialog.pictureBox1G.Location = new Point((int)screenWidth / 8, 2 * (int)screenHeight / 8 + 30);

            // Cancel is centred on the horizontal midline at three quarters of the screen height.
            // For example, on a 1920×1080 screen its centre is at (960, 810).
            installGainDialog.buttonPCancel.Location = new Point((int)screenWidth / 2 - installGainDialog.buttonPCancel.Width / 2, 3 * (int)screenHeight / 4 - installGainDialog.buttonPCancel.Height / 2);
            installGainDialog.buttonPCancel.Text = CancelStr;
            // Save uses Cancel's width for its X position, so both buttons share the same left
            // edge, and it sits two Save-heights above Cancel. Cancel must therefore be placed
            // first.
            installGainDialog.buttonPSave.Location = new Point((int)screenWidth / 2 - installGainDialog.buttonPCancel.Width / 2, installGainDialog.buttonPCancel.Location.Y - installGainDialog.buttonPSave.Height * 2);
            installGainDialog.buttonPSave.Text = OKStr;

  
            // The raw count string sits 30 pixels above the bottom edge, aligned with the left
            // edge of Cancel.
            installGainDialog.labelAllData.Location = new Point(installGainDialog.buttonPCancel.Location.X, (int)screenHeight - 30);

            installGainDialog.labelGText.Location = new Point(installGainDialog.buttonPCancel.Location.X, installGainDialog.buttonPCancel.Location.Y
                                                            + installGainDialog.buttonPCancel.Height + 10);

            installGainDialog.labelGText.Location = new Point((int)screenWidth / 12, 2 * (int)screenHeight / 8 + 10);
            installGainDialog.pictureBox1G.Location = new Point((int)screenWidth / 12, 2 * (int)screenHeight / 8 + 30);



            // d1 is subtracted from both coordinates so that the grid point becomes the button's
            // centre rather than its top-left corner. This assumes the target buttons are about 50
            // pixels square.
            int d1 = 25;
            //button
            installGainDialog.buttonGP1S.Location = new System.Drawing.Point((int)screenWidth / 12 - d1, (int)screenHeight / 8 - d1);
            // Multiplying before dividing keeps the odd twelfths exact. For example, a width of
            // 1366 gives 3×1366/12 = 341, so X = 316.
            installGainDialog.buttonGP2S.Location = new System.Drawing.Point(3 * (int)screenWidth / 12 - d1, (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP3S.Location = new System.Drawing.Point(5 * (int)screenWidth / 12 - d1, (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP4S.Location = new System.Drawing.Point(7 * (int)screenWidth / 12 - d1, (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP5S.Location = new System.Drawing.Point(9 * (int)screenWidth / 12 - d1, (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP6S.Location = new System.Drawing.Point(11 * (int)screenWidth / 12 - d1, (int)screenHeight / 8 - d1);
            //labs
            installGainDialog.labelV1.Location = new System.Drawing.Point(installGainDialog.buttonGP1S.Location.X, installGainDialog.buttonGP1S.Location.Y - 20);
            installGainDialog.labelV2.Location = new System.Drawing.Point(installGainDialog.buttonGP2S.Location.X, installGainDialog.buttonGP2S.Location.Y - 20);
            installGainDialog.labelV3.Location = new System.Drawing.Point(installGainDialog.buttonGP3S.Location.X, installGainDialog.buttonGP3S.Location.Y - 20);
            installGainDialog.labelV4.Location = new System.Drawing.Point(installGainDialog.buttonGP4S.Location.X, installGainDialog.buttonGP4S.Location.Y - 20);
            installGainDialog.labelV5.Location = new System.Drawing.Point(installGainDialog.buttonGP5S.Location.X, installGainDialog.buttonGP5S.Location.Y - 20);
            installGainDialog.labelV6.Location = new System.Drawing.Point(installGainDialog.buttonGP6S.Location.X, installGainDialog.buttonGP6S.Location.Y - 20);

            //button
            installGainDialog.buttonGP7S.Location = new System.Drawing.Point((int)screenWidth / 12 - d1, 3 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP8S.Location = new System.Drawing.Point(3 * (int)screenWidth / 12 - d1, 3 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP9S.Location = new System.Drawing.Point(5 * (int)screenWidth / 12 - d1, 3 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP10S.Location = new System.Drawing.Point(7 * (int)screenWidth / 12 - d1, 3 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP11S.Location = new System.Drawing.Point(9 * (int)screenWidth / 12 - d1, 3 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP12S.Location = new System.Drawing.Point(11 * (int)screenWidth / 12 - d1, 3 * (int)screenHeight / 8 - d1);
            //lab
            installGainDialog.labelV7.Location = new System.Drawing.Point(installGainDialog.buttonGP7S.Location.X, installGainDialog.buttonGP7S.Location.Y - 20);
            installGainDialog.labelV8.Location = new System.Drawing.Point(installGainDialog.buttonGP8S.Location.X, installGainDialog.buttonGP8S.Location.Y - 20);
            installGainDialog.labelV9.Location = new System.Drawing.Point(installGainDialog.buttonGP9S.Location.X, installGainDialog.buttonGP9S.Location.Y - 20);
            installGainDialog.labelV10.Location = new System.Drawing.Point(installGainDialog.buttonGP10S.Location.X, installGainDialog.buttonGP10S.Location.Y - 20);
            installGainDialog.labelV11.Location = new System.Drawing.Point(installGainDialog.buttonGP11S.Location.X, installGainDialog.buttonGP11S.Location.Y - 20);
            installGainDialog.labelV12.Location = new System.Drawing.Point(installGainDialog.buttonGP12S.Location.X, installGainDialog.buttonGP12S.Location.Y - 20);


            //button
            installGainDialog.buttonGP13S.Location = new System.Drawing.Point((int)screenWidth / 12 - d1, 5 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP14S.Location = new System.Drawing.Point(3 * (int)screenWidth / 12 - d1, 5 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP15S.Location = new System.Drawing.Point(5 * (int)screenWidth / 12 - d1, 5 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP16S.Location = new System.Drawing.Point(7 * (int)screenWidth / 12 - d1, 5 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP17S.Location = new System.Drawing.Point(9 * (int)screenWidth / 12 - d1, 5 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP18S.Location = new System.Drawing.Point(11 * (int)screenWidth / 12 - d1, 5 * (int)screenHeight / 8 - d1);
            //lab
            installGainDialog.labelV13.Location = new System.Drawing.Point(installGainDialog.buttonGP13S.Location.X, installGainDialog.buttonGP13S.Location.Y - 20);
            installGainDialog.labelV14.Location = new System.Drawing.Point(installGainDialog.buttonGP14S.Location.X, installGainDialog.buttonGP13S.Location.Y - 20);
            installGainDialog.labelV15.Location = new System.Drawing.Point(installGainDialog.buttonGP15S.Location.X, installGainDialog.buttonGP14S.Location.Y - 20);
            installGainDialog.labelV16.Location = new System.Drawing.Point(installGainDialog.buttonGP16S.Location.X, installGainDialog.buttonGP15S.Location.Y - 20);
            installGainDialog.labelV17.Location = new System.Drawing.Point(installGainDialog.buttonGP17S.Location.X, installGainDialog.buttonGP16S.Location.Y - 20);
            installGainDialog.labelV18.Location = new System.Drawing.Point(installGainDialog.buttonGP18S.Location.X, installGainDialog.buttonGP17S.Location.Y - 20);

            //button
            installGainDialog.buttonGP19S.Location = new System.Drawing.Point((int)screenWidth / 12 - d1, 7 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP20S.Location = new System.Drawing.Point(3 * (int)screenWidth / 12 - d1, 7 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP21S.Location = new System.Drawing.Point(5 * (int)screenWidth / 12 - d1, 7 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP22S.Location = new System.Drawing.Point(7 * (int)screenWidth / 12 - d1, 7 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP23S.Location = new System.Drawing.Point(9 * (int)screenWidth / 12 - d1, 7 * (int)screenHeight / 8 - d1);
            installGainDialog.buttonGP24S.Location = new System.Drawing.Point(11 * (int)screenWidth / 12 - d1, 7 * (int)screenHeight / 8 - d1);
            //labs
            installGainDialog.labelV19.Location = new System.Drawing.Point(installGainDialog.buttonGP19S.Location.X, installGainDialog.buttonGP19S.Location.Y - 20);
            installGainDialog.labelV20.Location = new System.Drawing.Point(installGainDialog.buttonGP20S.Location.X, installGainDialog.buttonGP20S.Location.Y - 20);
            installGainDialog.labelV21.Location = new System.Drawing.Point(installGainDialog.buttonGP21S.Location.X, installGainDialog.buttonGP21S.Location.Y - 20);
            installGainDialog.labelV22.Location = new System.Drawing.Point(installGainDialog.buttonGP22S.Location.X, installGainDialog.buttonGP22S.Location.Y - 20);
            installGainDialog.labelV23.Location = new System.Drawing.Point(installGainDialog.buttonGP23S.Location.X, installGainDialog.buttonGP23S.Location.Y - 20);
            installGainDialog.labelV24.Location = new System.Drawing.Point(installGainDialog.buttonGP24S.Location.X, installGainDialog.buttonGP24S.Location.Y - 20);
        }

        #endregion
        #region "Gain Dialog setting"

        /// <summary>
        /// Each target press toggles between two phases. The first press starts recording touches
        /// for this target. The second press scores what was recorded and leaves the target in a
        /// final state of 2 or 3. TouchDown is shared by all 24 targets, so a press on another
        /// target while one is recording is not taken; the recording target's own press ends it.
        /// </summary>
        private void buttonGP1S_MouseDown(object sender, MouseEventArgs e)
        {
            int ib;          
            if (TouchDown && DownPintIndex != 1)
                return;
                // State 1 is written on both presses, before the branch. This means the target is
                // in state 1 during recording and also for the short time before the second press
                // sets 2 or 3.
                PArrayDown[1] = 1;
                
                // The dialog is redrawn at once so the state 1 mark is visible before the branch
                // runs and before the modal message box on the second press.
                installGainDialog.Refresh();

            if (!TouchDown)
            {             
               // The timer loop records which target is running through DownPintIndex. That is how
               // ArrayTouchDownTotal and PArrayDown end up at this target's 1-based slot.
               DownPintIndex = 1;
                // The cursor position at the moment of the press is kept as the reference point
                // for the recording that follows.
                last_Point = Cursor.Position;
                

                 // The per-slot counters use indices 1 to 10, and index 0 is never read or cleared
                 // here. They are cleared before recording starts so counts from an earlier target
                 // cannot add to this one.
                 for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }

                    this.installGainDialog.buttonGP1S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                // TouchDown is set only after the counters are cleared. The next press then takes
                // the scoring branch.
                TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                // The timer starts last, after DownPintIndex, the cleared counters and both flags
                // are in place. It therefore never sees the state of a half-set-up target.
                timerCheckDownLoop.Start();

            }
            else
            {
                // The label reads "100%" whether or not any touch was detected. The pass or fail
                // result is held only in PArrayDown.
                installGainDialog.labelV1.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                // A slot counts as detected only when its count is above 1, so a single hit in a
                // slot is not enough. For example, counts 0,3,1,0,… give Tempb = 1, because only
                // the slot with 3 qualifies.
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    // All ten counts are listed, including zeros, and each is followed by "-". For
                    // example, counts 0,3,1,0,0,0,0,0,0,0 give "0-3-1-0-0-0-0-0-0-0-", with a
                    // trailing dash.
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP1S.Image = HIDSP15.Properties.Resources.ins_ico_chk;

             

                // The message box is shown before the result is stored. PArrayDown stays at 1 and
                // TouchDown stays true until the box returns.
                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                // When the result is stored, the total holds the number of detected slots, from 1
                // to 10, and the state becomes 3. When no slot is detected, the total keeps
                // whatever value it had before and the state becomes 2.
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[1] = (Tempb);
                    PArrayDown[1] = 3;
                }
                else
                {
                    PArrayDown[1] = 2;
                }
                
                installGainDialog.Refresh();
                // TouchDown is cleared last, so a press that arrives while the message box is open
                // still sees the recording as active.
                TouchDown = false;                
            }
          }
        /// <summary>
        /// This handler follows the same two-press cycle as target 1, using slot 24 in PArrayDown
        /// and ArrayTouchDownTotal. Target numbers run left to right, then top to bottom, so 24 is
        /// the bottom-right target.
        /// </summary>
        private void buttonGP24S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 24)
                return;
            // This is marked as state 1 before the branch, for the same reason as target 1.
            PArrayDown[24] = 1;

            installGainDialog.Refresh();

            if (!TouchDown)
            {
                DownPintIndex = 24;
                last_Point = Cursor.Position;


                // The ten per-slot counters are cleared, while the 24 per-target entries are left
                // alone.
                for (ib = 1; ib < 11; ib++)
                {
                    ArrayTouchDownCount[ib] = 0;
                }

                    this.installGainDialog.buttonGP24S.Image = HIDSP15.Properties.Resources.S4_2_1;

                TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
            }
            else
            {
                installGainDialog.labelV24.Text = "100%";

                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    // Only counts above 1 count as detected.
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP24S.Image = HIDSP15.Properties.Resources.ins_ico_chk;



                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                // Either 3 with the total stored, or 2 with the total left unchanged.
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[24] = (Tempb);
                    PArrayDown[24] = 3;
                }
                else
                {
                    PArrayDown[24] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
          /// <summary>
          /// This is target 23: bottom row, fifth column. It has the same cycle as target 1.
          /// </summary>
          private void buttonGP23S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 23)
                return;
                PArrayDown[23] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {             
               DownPintIndex = 23;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP23S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
  
            }
            else
            {
                installGainDialog.labelV23.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP23S.Image = HIDSP15.Properties.Resources.ins_ico_chk;

                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[23] = (Tempb);
                    PArrayDown[23] = 3;
                }
                else
                {
                    PArrayDown[23] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }

        /// <summary>
        /// This is target 22: bottom row, fourth column. It has the same cycle as target 1.
        /// </summary>
        private void buttonGP22S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 22)
                return;
                PArrayDown[22] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
            

                DownPintIndex = 22;
                last_Point = Cursor.Position;


                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP22S.Image = HIDSP15.Properties.Resources.S4_2_1;

                TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
       
            }
            else
            {
                installGainDialog.labelV22.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP22S.Image = HIDSP15.Properties.Resources.ins_ico_chk;



                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[22] = (Tempb);
                    PArrayDown[22] = 3;
                }
                else
                {
                    PArrayDown[22] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
        /// <summary>
        /// This is target 21: bottom row, third column. It has the same cycle as target 1.
        /// </summary>
        private void buttonGP21S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 21)
                return;
                PArrayDown[21] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
              


                DownPintIndex = 21;
                last_Point = Cursor.Position;



                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }

                    this.installGainDialog.buttonGP21S.Image = HIDSP15.Properties.Resources.S4_2_1;

                TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
   
            }
            else
            {
                installGainDialog.labelV21.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP21S.Image = HIDSP15.Properties.Resources.ins_ico_chk;


                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[21] = (Tempb);
                    PArrayDown[21] = 3;
                }
                else
                {
                    PArrayDown[21] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
          /// <summary>
          /// This is target 20: bottom row, second column. It has the same cycle as target 1.
          /// </summary>
          private void buttonGP20S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 20)
                return;
                PArrayDown[20] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
               


                DownPintIndex = 20;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                  this.installGainDialog.buttonGP20S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
  
    
            }
            else
            {
                installGainDialog.labelV20.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP20S.Image = HIDSP15.Properties.Resources.ins_ico_chk;

                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[20] = (Tempb);
                    PArrayDown[20] = 3;
                }
                else
                {
                    PArrayDown[20] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
          /// <summary>
          /// This is target 19: bottom row, first column. It has the same cycle as target 1.
          /// </summary>
          private void buttonGP19S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 19)
                return;
                PArrayDown[19] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
           


                DownPintIndex = 19;
                last_Point = Cursor.Position;
               

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP19S.Image = HIDSP15.Properties.Resources.S4_2_1;

                TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
 
            }
            else
            {
                installGainDialog.labelV19.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP19S.Image = HIDSP15.Properties.Resources.ins_ico_chk;


                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[19] = (Tempb);
                    PArrayDown[19] = 3;
                }
                else
                {
                    PArrayDown[19] = 2;
                }
                
                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
          /// <summary>
          /// This is target 18: third row, last column. It has the same cycle as target 1.
          /// </summary>
          private void buttonGP18S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 18)
                return;
                PArrayDown[18] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
           


                DownPintIndex = 18;
                last_Point = Cursor.Position;


                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }

                    this.installGainDialog.buttonGP18S.Image = HIDSP15.Properties.Resources.S4_2_1;

                TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
       
            }
            else
            {
                installGainDialog.labelV18.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;

                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP18S.Image = HIDSP15.Properties.Resources.ins_ico_chk;


                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[18] = (Tempb);
                    PArrayDown[18] = 3;
                }
                else
                {
                    PArrayDown[18] = 2;
                }


                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
         /// <summary>
         /// This is target 17: third row, fifth column. It has the same cycle as target 1.
         /// </summary>
         private void buttonGP17S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 17)
                return;
                PArrayDown[17] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {


                DownPintIndex = 17;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP17S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
  
            }
            else
            {
                installGainDialog.labelV17.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;

                this.installGainDialog.buttonGP17S.Image = HIDSP15.Properties.Resources.ins_ico_chk;


                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[17] = (Tempb);
                    PArrayDown[17] = 3;
                }
                else
                {
                    PArrayDown[17] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
        /// <summary>
        /// This is target 16: third row, fourth column. It has the same cycle as target 1.
        /// </summary>
        private void buttonGP16S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 16)
                return;
                PArrayDown[16] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
           


                DownPintIndex = 16;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP16S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
       
            }
            else
            {
                installGainDialog.labelV16.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP16S.Image = HIDSP15.Properties.Resources.ins_ico_chk;


                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[16] = (Tempb);
                    PArrayDown[16] = 3;
                }
                else
                {
                    PArrayDown[16] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
        /// <summary>
        /// This is target 15: third row, third column. It has the same cycle as target 1.
        /// </summary>
        private void buttonGP15S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 15)
                return;
                PArrayDown[15] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
        


                DownPintIndex = 15;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP15S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
 
            }
            else
            {
                installGainDialog.labelV15.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP15S.Image = HIDSP15.Properties.Resources.ins_ico_chk;

                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[15] = (Tempb);
                    PArrayDown[15] = 3;
                }
                else
                {
                    PArrayDown[15] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
           /// <summary>
           /// This is target 14: third row, second column. It has the same cycle as target 1.
           /// </summary>
           private void buttonGP14S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 14)
                return;
                PArrayDown[14] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {


                DownPintIndex = 14;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP14S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
      
            }
            else
            {
                installGainDialog.labelV14.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP14S.Image = HIDSP15.Properties.Resources.ins_ico_chk;

                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[14] = (Tempb);
                    PArrayDown[14] = 3;
                }
                else
                {
                    PArrayDown[14] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
           /// <summary>
           /// This is target 13: third row, first column. It has the same cycle as target 1.
           /// </summary>
           private void buttonGP13S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 13)
                return;
                PArrayDown[13] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
               

                DownPintIndex = 13;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }

                    this.installGainDialog.buttonGP13S.Image = HIDSP15.Properties.Resources.S4_2_1;

                TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
       
            }
            else
            {
                installGainDialog.labelV13.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;

                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;


                this.installGainDialog.buttonGP13S.Image = HIDSP15.Properties.Resources.ins_ico_chk;


                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[13] = (Tempb);
                    PArrayDown[13] = 3;
                }
                else
                {
                    PArrayDown[13] = 2;
                }

                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
          /// <summary>
          /// This is target 12: second row, last column. It has the same cycle as target 1.
          /// </summary>
          private void buttonGP12S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;
            if (TouchDown && DownPintIndex != 12)
                return;
                PArrayDown[12] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
                

                DownPintIndex = 12;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP12S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();

            }
            else
            {
                installGainDialog.labelV12.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;

                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;

                this.installGainDialog.buttonGP12S.Image = HIDSP15.Properties.Resources.ins_ico_chk;

               

                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[12] = (Tempb);
                    PArrayDown[12] = 3;
                }
                else
                {
                    PArrayDown[12] = 2;
                }
                
                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
        /// <summary>
        /// This is target 11: second row, fifth column. It has the same cycle as target 1. The
        /// counter loop below stops at index 10, which is the number of counter slots rather than
        /// this target's number.
        /// </summary>
        private void buttonGP11S_MouseDown(object sender, MouseEventArgs e )
        {
            int ib;           
            if (TouchDown && DownPintIndex != 11)
                return;
                PArrayDown[11] = 1;
                
                installGainDialog.Refresh();

            if (!TouchDown)
            {
              

                DownPintIndex = 11;
                last_Point = Cursor.Position;

                for (ib = 1; ib < 11; ib++)
                    {
                    ArrayTouchDownCount[ib] = 0;
                }


                    this.installGainDialog.buttonGP11S.Image = HIDSP15.Properties.Resources.S4_2_1;
 

                    TouchDown = true;
                SetTargrtPointMode(true);

                InProcess = true;
                timerCheckDownLoop.Start();
  
            }
            else
            {
                installGainDialog.labelV11.Text = "100%";
              
                string a1 = "";
                int Tempb = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (ArrayTouchDownCount[i] > 1)
                        Tempb++;
                    a1 += ArrayTouchDownCount[i].ToString() + "-";
                }

                installGainDialog.labelAllData.Text = a1;

                this.installGainDialog.buttonGP11S.Image = HIDSP15.Properties.Resources.ins_ico_chk;


                UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr,  CancelStr, false, Language);
                if (Tempb > 0)
                {
                    ArrayTouchDownTotal[11] = (Tempb);
                    PArrayDown[11] = 3;
                }
                else
                {
                    PArrayDown[11] = 2;
                }
                
                installGainDialog.Refresh();
                TouchDown = false;
            }
        }
        #endregion
    }


}
