/*
 * Turns raw device reports into on-screen actions. ShowHIDData reads the report kind from
 * buffer[1], decodes little-endian point coordinates from fixed offsets and logs them to listBox2.
 * For 0x01 reports it then either records calibration samples or prepares mouse input through
 * warper; for 0x32 reports it scales up to five points to screen pixels and hands them to the
 * SendLight methods. Those senders format the points as comma-separated text and pass it by
 * WM_COPYDATA to a window found by its title. Contact state lives in form fields kept between
 * calls, chiefly cursorControl, buttonDown, Trigerflag, pointindex and NewPoint: a nonzero count
 * at buffer[4] opens or continues a contact, and a later zero count closes it.
 */
using AForge.Video.DirectShow;
using AForge.Video;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO.Ports;
using Microsoft.VisualBasic;
using System.Linq;

namespace HIDSP15
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class MainForm : Form
    {
        /// <summary>
        /// Expects a report of at least 65 bytes, since point fields are read up to buffer[64]
        /// whenever buffer[4] is nonzero; buffer[1] picks the branch and buffer[4] holds the
        /// contact count. In the 0x01 and 0x32 branches, a nonzero count byte is overwritten in the
        /// caller's own array with the capped count, so later code sees the capped value. Reports
        /// of any other kind fall through without effect.
        /// </summary>
        public void ShowHIDData(byte[] buffer)
        {
            string HIDStr = string.Empty;
            byte PointCount = 0;

            // Point is a value type, so both arrays start as ten (0,0) entries; FilterPoint
            // receives the kept contacts in report order, and the logging loops read only its
            // first PointCount entries.
            Point[] OriginalPoint = new Point[10];
            Point[] FilterPoint = new Point[10];

            // Screen positions for up to five contacts, filled by warper in the 0x01 branch or by
            // scaling in the 0x32 branch. They start at zero, so a path that sets only the first
            // pair passes zeros for the rest.
            float trueX = 0, trueY = 0;
            float trueX2 = 0, trueY2 = 0;
            float trueX3 = 0, trueY3 = 0;
            float trueX4 = 0, trueY4 = 0;
            float trueX5 = 0, trueY5 = 0;

            
            DateTime now = DateTime.Now;
            int sswp = now.Millisecond;

            string timewp = sswp.ToString();

            // Contact report: a nonzero buffer[4] starts or continues a contact, and a zero count
            // ends it.
            if (buffer[1] == 0x01)
            {
                // The tray icon is replaced on every 0x01 report to match PenMode; the one it
                // replaces is disposed.
                notifyIcon1.Icon.Dispose();
                if (PenMode == 0)
                {
                    notifyIcon1.Icon = new Icon(GetType(), "ConnectPen.ico");
                }
                else
                {
                    notifyIcon1.Icon = new Icon(GetType(), "ConnectTouch.ico");
                }

                // The ten X,Y pairs sit six bytes apart, with X at 7, 13, ..., 61 and Y two bytes
                // after it, low byte first; for example bytes 0x34 then 0x12 at buffer[7] and
                // buffer[8] give X = 0x34 + 0x12 * 256 = 4660. All ten slots are decoded whatever
                // the count, and the loop below keeps only the first buffer[4] of them.
                if (buffer[4] > 0)
                {
                    OriginalPoint[0].X = buffer[7] + buffer[8] * 256;
                    OriginalPoint[0].Y = buffer[9] + buffer[10] * 256;

                    OriginalPoint[1].X = buffer[13] + buffer[14] * 256;
                    OriginalPoint[1].Y = buffer[15] + buffer[16] * 256;

                    OriginalPoint[2].X = buffer[19] + buffer[20] * 256;
                    OriginalPoint[2].Y = buffer[21] + buffer[22] * 256;

                    OriginalPoint[3].X = buffer[25] + buffer[26] * 256;
                    OriginalPoint[3].Y = buffer[27] + buffer[28] * 256;

                    OriginalPoint[4].X = buffer[31] + buffer[32] * 256;
                    OriginalPoint[4].Y = buffer[33] + buffer[34] * 256;

                    OriginalPoint[5].X = buffer[37] + buffer[38] * 256;
                    OriginalPoint[5].Y = buffer[39] + buffer[40] * 256;

                    OriginalPoint[6].X = buffer[43] + buffer[44] * 256;
                    OriginalPoint[6].Y = buffer[45] + buffer[46] * 256;

                    OriginalPoint[7].X = buffer[49] + buffer[50] * 256;
                    OriginalPoint[7].Y = buffer[51] + buffer[52] * 256;

                    OriginalPoint[8].X = buffer[55] + buffer[56] * 256;
                    OriginalPoint[8].Y = buffer[57] + buffer[58] * 256;

                    OriginalPoint[9].X = buffer[61] + buffer[62] * 256;
                    OriginalPoint[9].Y = buffer[63] + buffer[64] * 256;

                    // Copies contacts in report order and stops at ten, so a count byte of 12
                    // yields PointCount 10. The count byte does not change inside the loop,
                    // although it is converted again on each pass.
                    for (int i = 0; i < Convert.ToInt32(buffer[4]); i++)
                    {
                        FilterPoint[PointCount].X = OriginalPoint[i].X;
                        FilterPoint[PointCount].Y = OriginalPoint[i].Y;

                        OriginalPoint[i].X = 0;
                        OriginalPoint[i].Y = 0;

                        PointCount++;

                        if (PointCount >= 10)
                            break;
                    }

                    // Writes the capped count back so the logging below agrees with what
                    // FilterPoint holds.
                    buffer[4] = PointCount;

                    // Builds a line such as "0037    2 points   __512__100 ,200   300 ,400   "
                    // (list position, count, current millisecond, then each X ,Y pair) and inserts
                    // it at the top of the list, so the newest report appears first.
                    if (displayuiflag)
                    {
                        HIDStr = HIDStr + ((Convert.ToInt32(buffer[4]) & 0xff).ToString() + " points" + "   __" + DateTime.Now.Millisecond.ToString() + "__");

                        for (int i = 0; i < Convert.ToInt32(buffer[4]); i++)
                        {
                            HIDStr = HIDStr + FilterPoint[i].X.ToString() + " ,";

                            HIDStr = HIDStr + FilterPoint[i].Y.ToString() + "   ";
                        }

                        // At 500 entries the list is emptied before the insert, so the prefix
                        // restarts at "0000". {0:0000} zero-pads the item count to four digits, so
                        // 37 becomes "0037".
                        if (listBox2.Items.Count >= 500)
                        {
                            listBox2.Items.Clear();
                            HIDStr = String.Format("{0:0000}    ", listBox2.Items.Count) + HIDStr;
                            listBox2.Items.Insert(0, HIDStr);
                        }
                        else
                        {
                            HIDStr = String.Format("{0:0000}    ", listBox2.Items.Count) + HIDStr;
                            listBox2.Items.Insert(0, HIDStr);
                        }
                    }

                    /* for Calibration */
                    FirstX = FilterPoint[0].X;
                    FirstY = FilterPoint[0].Y;
                    

                    // Samples are taken only while no contact is driving the cursor. A contact
                    // that already had cursorControl set when calibration began is not sampled
                    // here, and its release still takes the buttonDown path below unless
                    // Trigerflag is set.
                    if (IntoCalibration && cursorControl == false)
                    {
                        // On the first sample of a touch, and only while timerdelaytriger is not
                        // running, Trigerflag latches so later samples of the same touch skip this
                        // block. Filtertimer is started, and in PenMode 0 past the first
                        // calibration state the target shows the down image.
                        if (!Trigerflag && !timerdelaytriger.Enabled)       //GG touch value
                        {             
                            Trigerflag = true;
                            Filtertimer.Enabled=true;
                            if(calibrationState>0&&PenMode == 0)
                             CalibrationForm.target.Image = this.bmpDOWN;
                        }
                        // Each sample of the first contact goes into NewPoint, used as a ring of
                        // 29 slots (indices 0 to 28), so NewPoint must hold at least 29 entries.
                        // After slot 28 is written, pointindex returns to 0 and a long touch
                        // overwrites its oldest samples; for example, the 30th sample lands in
                        // slot 0.
                        NewPoint[pointindex] = new Point(FirstX, FirstY);
                        pointindex++;

                        if (pointindex == 29)
                        {
                            pointindex = 0;
                        }
                    }
                    else if (IntoCalibration == false)			//Return Gesture 
                    {
                        // Outside calibration, the first contact's raw position is mapped to
                        // screen pixels by warper, which writes the result into trueX and trueY
                        // through the ref arguments.
                        warper.warp(FirstX, FirstY, ref trueX, ref trueY);

                        // The first report of a contact prepares an absolute move followed by a
                        // left-button press and sets cursorControl and buttonDown. Later reports
                        // of the same contact prepare only the move, and the zero-count branch
                        // below prepares the release and clears both flags.
                        if (cursorControl == false)
                        {
                            //Mouse move
                            INPUT[] CB = new INPUT[2];
                            CB[0].type = InputType.INPUT_MOUSE;
                            CB[0].mi.mouseData = 0;
                            // dx and dy use the 0 to 65535 scale of MOUSEEVENTF_ABSOLUTE; with
                            // screenWidth 1920, trueX 960 gives 960 * 65535 / 1920 = 32767.5, and
                            // the int cast truncates it to 32767.
                            CB[0].mi.dx = (int)(trueX * 65535 / screenWidth);
                            CB[0].mi.dy = (int)(trueY * 65535 / screenHeight);
                            CB[0].mi.dwFlags = MouseFlag.MOUSEEVENTF_MOVE | MouseFlag.MOUSEEVENTF_ABSOLUTE; //32769
                            CB[0].mi.time = 0;
                            CB[0].mi.dwExtraInfo = (IntPtr)0;

                            CB[1].type = InputType.INPUT_MOUSE;
                            CB[1].mi.dx = 0;
                            CB[1].mi.dy = 0;
                            CB[1].mi.mouseData = 0;
                            CB[1].mi.dwFlags = MouseFlag.MOUSEEVENTF_LEFTDOWN;
                            CB[1].mi.time = 0;
                            CB[1].mi.dwExtraInfo = (IntPtr)0;
                            // Setting cursorControl here means the next nonzero report goes to the
                            // move-only branch and is no longer sampled if calibration starts.
                            cursorControl = true;
                            buttonDown = true;
                        }
                        else
                        {
                            //Mouse Move
                            INPUT[] CB = new INPUT[1];
                            CB[0].type = InputType.INPUT_MOUSE;
                            CB[0].mi.mouseData = 0;
                            // Same absolute scaling as the first report, so the pointer follows
                            // the contact without a further press.
                            CB[0].mi.dx = (int)(trueX * 65535 / screenWidth);
                            CB[0].mi.dy = (int)(trueY * 65535 / screenHeight);
                            CB[0].mi.dwFlags = MouseFlag.MOUSEEVENTF_MOVE | MouseFlag.MOUSEEVENTF_ABSOLUTE;
                            CB[0].mi.time = 0;
                            CB[0].mi.dwExtraInfo = (IntPtr)0;
                        }
                    }
                }
                else
                { 
                    // Zero-count report, which ends the current contact.
                    if (IntoCalibration && Trigerflag)
                    {
                        if (PenMode == 0)  //PenMode==0 --> go for HID value
                        {
                            // The sample passed is the last one written, the slot before the
                            // current ring position; at position 0 (the ring just wrapped, or
                            // this touch was already taken) it is slot 0, still of this touch.
                            // Collection for the next target then starts again at slot 0.
                            calibrationstateNew(NewPoint[Math.Max(pointindex - 1, 0)]);                                 
                            pointindex = 0;

                            // The timer start and the sound happen only when timerdelaytriger is
                            // idle; while it runs, the sampling block above will not latch a new
                            // touch.
                            if (!timerdelaytriger.Enabled)
                            {
                                timerdelaytriger.Enabled = true;
                                System.Media.SoundPlayer objplayer;
                                  objplayer = new System.Media.SoundPlayer("c:\\Windows\\Media\\chimes.wav");
                                objplayer.Play();                              
                                objplayer.Dispose();
                            }

                            // Shows the up image once the release is handled, provided calibration
                            // is past its first state.
                            if (calibrationState > 0)
                                CalibrationForm.target.Image = this.bmpUP;
                        }
                        else           //PenMode==1   TouchMode------------------>Touch down 
                        {
                            // In PenMode 1, each zero-count report during a triggered calibration
                            // clears DoCheckit, stops touchdelaytimer2 and advances
                            // calibrationPencount. With the thresholds below, the 13th such report
                            // shows the down image, and every report from the 16th on restarts
                            // touchdelaytimer.
                            DoCheckit = false;
                            touchdelaytimer2.Enabled = false;
                          
                                calibrationPencount++;
                                if (calibrationPencount >= 13)
                                    CalibrationForm.target.Image = this.bmpDOWN;

                                if (calibrationPencount > 15)
                                {
                                    // Disabling and then enabling the timer restarts its
                                    // countdown, so each report past the 15th pushes
                                    // touchdelaytimer's expiry back by a full interval.
                                    if (touchdelaytimer.Enabled)
                                    {
                                        touchdelaytimer.Enabled = false;
                                    }

                                    touchdelaytimer.Enabled = true;
                                }
                            
                        }
                    }
                    else if (buttonDown)
                    {
                        // Outside a triggered calibration, a lift after a pressed contact prepares
                        // a single left-button release. It clears cursorControl and buttonDown, so
                        // the next contact starts again with a move and press.
                        INPUT[] CB = new INPUT[1];
                        CB[0].type = InputType.INPUT_MOUSE;
                        CB[0].mi.dx = 0;
                        CB[0].mi.dy = 0;
                        CB[0].mi.mouseData = 0;
                        CB[0].mi.dwFlags = MouseFlag.MOUSEEVENTF_LEFTUP;
                        CB[0].mi.time = 0;
                        CB[0].mi.dwExtraInfo = (IntPtr)0;
                        cursorControl = false;
                        buttonDown = false;
                    }

                    // Zero-count reports are logged with just the count, for example "0012    0
                    // points   "; this branch does not apply the 500-entry clearing.
                    if (displayuiflag)
                    {
                        HIDStr = HIDStr + ((Convert.ToInt32(buffer[4]) & 0xff).ToString() + " points" + "   ");
                        HIDStr = String.Format("{0:0000}    ", listBox2.Items.Count) + HIDStr;
                        listBox2.Items.Insert(0, HIDStr);
                    }

                }
                // On a zero-count report PointCount is 0, so DrawPoint receives no contacts.
                if (checkBoxPointON.Checked && displayuiflag)
                    DrawPoint(FilterPoint, PointCount);
            }
            else if (buffer[1] == 0xfa)
            {
                // Kind 0xfa is handled only when no window with the given title exists; if one
                // exists, the method ends without acting on this report.
                IntPtr wp = Win32Api.FindWindow(null, "Anto Info.");
                if (wp == IntPtr.Zero)
                {
                    // Only a report with buffer[2] equal to 0x05 and buffer[4] equal to 0x01 is
                    // kept. It is stored as the same array instance, not a copy, so later writes
                    // to this array by the caller would also appear through InputPacketBufferUART.
                    if ((buffer[2] == 0x05) && (buffer[4] == 0x01))
                    {
                        InputPacketBufferUART = buffer;
                    }
                    // GetCMOSMode runs for every 0xfa report that gets this far, whether or not
                    // the buffer was kept.
                    CMOSProjectorMode = GetCMOSMode();
                    return;
                }
            }
            else if (buffer[1] == 0x32)
            {
                // Same six-byte layout as the 0x01 branch, but this kind keeps at most five
                // contacts.
                if (buffer[4] > 0)
                {
                    OriginalPoint[0].X = buffer[7] + buffer[8] * 256;
                    OriginalPoint[0].Y = buffer[9] + buffer[10] * 256;

                    OriginalPoint[1].X = buffer[13] + buffer[14] * 256;
                    OriginalPoint[1].Y = buffer[15] + buffer[16] * 256;

                    OriginalPoint[2].X = buffer[19] + buffer[20] * 256;
                    OriginalPoint[2].Y = buffer[21] + buffer[22] * 256;

                    OriginalPoint[3].X = buffer[25] + buffer[26] * 256;
                    OriginalPoint[3].Y = buffer[27] + buffer[28] * 256;

                    OriginalPoint[4].X = buffer[31] + buffer[32] * 256;
                    OriginalPoint[4].Y = buffer[33] + buffer[34] * 256;

                    OriginalPoint[5].X = buffer[37] + buffer[38] * 256;
                    OriginalPoint[5].Y = buffer[39] + buffer[40] * 256;

                    OriginalPoint[6].X = buffer[43] + buffer[44] * 256;
                    OriginalPoint[6].Y = buffer[45] + buffer[46] * 256;

                    OriginalPoint[7].X = buffer[49] + buffer[50] * 256;
                    OriginalPoint[7].Y = buffer[51] + buffer[52] * 256;

                    OriginalPoint[8].X = buffer[55] + buffer[56] * 256;
                    OriginalPoint[8].Y = buffer[57] + buffer[58] * 256;

                    OriginalPoint[9].X = buffer[61] + buffer[62] * 256;
                    OriginalPoint[9].Y = buffer[63] + buffer[64] * 256;

                    // Copies contacts in report order. A count byte of 7 leaves PointCount at 5,
                    // and buffer[4] is rewritten to 5, so everything after this sees at most five
                    // contacts.
                    for (int i = 0; i < Convert.ToInt32(buffer[4]); i++)
                    {
                        FilterPoint[PointCount].X = OriginalPoint[i].X;
                        FilterPoint[PointCount].Y = OriginalPoint[i].Y;

                        OriginalPoint[i].X = 0;
                        OriginalPoint[i].Y = 0;

                        PointCount++;

                        if (PointCount >= 5)	//UART MAX 5 POINTS
                        {
                            break;
                        }
                    }

                    buffer[4] = PointCount;
                    // While TouchDown and InProcess are both set, the capped contact count is
                    // stored in DetectAvgGray.
                    if (TouchDown && InProcess)
                    {
                        DetectAvgGray = buffer[4];
                    }

                    // Logging here depends on the form being visible rather than on displayuiflag,
                    // and the line has no millisecond field; drawing is skipped during
                    // calibration.
                    if (this.Visible == true)
                    {
                        HIDStr = HIDStr + ((Convert.ToInt32(buffer[4]) & 0xff).ToString() + " points" + "   ");

                        for (int i = 0; i < Convert.ToInt32(buffer[4]); i++)
                        {
                            HIDStr = HIDStr + FilterPoint[i].X.ToString() + " ,";

                            HIDStr = HIDStr + FilterPoint[i].Y.ToString() + "   ";
                        }

                        // Same 500-entry clearing and four-digit prefix as the 0x01 log.
                        if (listBox2.Items.Count >= 500)
                        {
                            listBox2.Items.Clear();
                            HIDStr = String.Format("{0:0000}    ", listBox2.Items.Count) + HIDStr;
                            listBox2.Items.Insert(0, HIDStr);
                        }
                        else
                        {
                            HIDStr = String.Format("{0:0000}    ", listBox2.Items.Count) + HIDStr;
                            listBox2.Items.Insert(0, HIDStr);
                        }

                        if (IntoCalibration == false)
                            DrawPoint(FilterPoint, PointCount);
                    }
                }
                // If the five bytes just before each X (buffer[6], [12], [18], [24], [30]) are all
                // zero, the report is not forwarded as points, whatever the count. In that case,
                // if MouseorPoint is set, the target window receives WM_AP instead, and the method
                // returns.
                if ((buffer[4] > 0))
                {
                    int finger = 0;
                    for (int i = 0; i < 5; i++)
                    {
                        if (buffer[6 + i * 6] == 0)
                            finger++;
                    }
                    if (finger == 5)
                    {
                        if (MouseorPoint)
                        {
                            IntPtr wwp = Win32Api.FindWindow(null, "Dual Pen White Board");
                            Win32Api.SendMessage(wwp, WM_AP, IntPtr.Zero, IntPtr.Zero);
                        }
                        return;
                    }

                    //----------------------- MOUSE MODE FOR BOTH ENABLE---------------//
                    switch (Convert.ToInt32(buffer[4]))
                    {
                        // Points are scaled to pixels by screen size over 32768; with screenWidth
                        // 1920, a raw X of 16384 gives 16384 * 1920 / 32768 = 960. The result
                        // reaches the target window only when MouseorPoint is set.
                        case 1:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;

                            trueX = (FirstX * screenWidth / 32768);
                            trueY = (FirstY * screenHeight / 32768);

                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                SendLightPoint(np);
                            }

                            break;
                        // Two to five contacts are handled the same way: each is scaled, and all
                        // are sent with the sender whose text prefix matches the count.
                        case 2:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;

                            trueX = (FirstX * screenWidth / 32768);
                            trueY = (FirstY * screenHeight / 32768);
                            trueX2 = (SecondX * screenWidth / 32768);
                            trueY2 = (SecondY * screenHeight / 32768);
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                SendDualLightPoint(np, np2);
                            }
                            break;
                        case 3:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;

                            trueX = (FirstX * screenWidth / 32768);
                            trueY = (FirstY * screenHeight / 32768);
                            trueX2 = (SecondX * screenWidth / 32768);
                            trueY2 = (SecondY * screenHeight / 32768);
                            trueX3 = (ThirdX * screenWidth / 32768);
                            trueY3 = (ThirdY * screenHeight / 32768);
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                SendLightThreePoint(np, np2, np3);
                            }
                            break;
                        case 4:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;
                            FourthX = FilterPoint[3].X;
                            FourthY = FilterPoint[3].Y;

                            trueX = (FirstX * screenWidth / 32768);
                            trueY = (FirstY * screenHeight / 32768);
                            trueX2 = (SecondX * screenWidth / 32768);
                            trueY2 = (SecondY * screenHeight / 32768);
                            trueX3 = (ThirdX * screenWidth / 32768);
                            trueY3 = (ThirdY * screenHeight / 32768);
                            trueX4 = (FourthX * screenWidth / 32768);
                            trueY4 = (FourthY * screenHeight / 32768);
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                Point np4 = new Point((int)trueX4, (int)trueY4);
                                SendLightFourPoint(np, np2, np3, np4);
                            }
                            break;
                        case 5:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;
                            FourthX = FilterPoint[3].X;
                            FourthY = FilterPoint[3].Y;
                            FifthX = FilterPoint[4].X;
                            FifthY = FilterPoint[4].Y;

                            trueX = (FirstX * screenWidth / 32768);
                            trueY = (FirstY * screenHeight / 32768);
                            trueX2 = (SecondX * screenWidth / 32768);
                            trueY2 = (SecondY * screenHeight / 32768);
                            trueX3 = (ThirdX * screenWidth / 32768);
                            trueY3 = (ThirdY * screenHeight / 32768);
                            trueX4 = (FourthX * screenWidth / 32768);
                            trueY4 = (FourthY * screenHeight / 32768);
                            trueX5 = (FifthX * screenWidth / 32768);
                            trueY5 = (FifthY * screenHeight / 32768);
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                Point np4 = new Point((int)trueX4, (int)trueY4);
                                Point np5 = new Point((int)trueX5, (int)trueY5);
                                SendLightFivePoint(np, np2, np3, np4,np5);
                            }
                            break;
                        // For six contacts or more, the raw coordinates are passed without screen
                        // scaling, and only the first five are sent, through SendLightFivePoint;
                        // the extra named fields are still updated.
                        case 6:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;
                            FourthX = FilterPoint[3].X;
                            FourthY = FilterPoint[3].Y;
                            FifthX = FilterPoint[4].X;
                            FifthY = FilterPoint[4].Y;
                            SixthX = FilterPoint[5].X;
                            SixthY = FilterPoint[5].Y;

                            trueX = FirstX;
                            trueY = FirstY;
                            trueX2 = SecondX;
                            trueY2 = SecondY;
                            trueX3 = ThirdX;
                            trueY3 = ThirdY;
                            trueX4 = FourthX;
                            trueY4 = FourthY;
                            trueX5 = FifthX;
                            trueY5 = FifthY;
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                Point np4 = new Point((int)trueX4, (int)trueY4);
                                Point np5 = new Point((int)trueX5, (int)trueY5);
                                SendLightFivePoint(np, np2, np3, np4, np5);
                            }
                            break;
                        case 7:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;
                            FourthX = FilterPoint[3].X;
                            FourthY = FilterPoint[3].Y;
                            FifthX = FilterPoint[4].X;
                            FifthY = FilterPoint[4].Y;
                            SixthX = FilterPoint[5].X;
                            SixthY = FilterPoint[5].Y;
                            SeventhX = FilterPoint[6].X;
                            SeventhY = FilterPoint[6].Y;

                            trueX = FirstX;
                            trueY = FirstY;
                            trueX2 = SecondX;
                            trueY2 = SecondY;
                            trueX3 = ThirdX;
                            trueY3 = ThirdY;
                            trueX4 = FourthX;
                            trueY4 = FourthY;
                            trueX5 = FifthX;
                            trueY5 = FifthY;
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                Point np4 = new Point((int)trueX4, (int)trueY4);
                                Point np5 = new Point((int)trueX5, (int)trueY5);
                                SendLightFivePoint(np, np2, np3, np4, np5);
                            }

                            break;
                        case 8:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;
                            FourthX = FilterPoint[3].X;
                            FourthY = FilterPoint[3].Y;
                            FifthX = FilterPoint[4].X;
                            FifthY = FilterPoint[4].Y;
                            SixthX = FilterPoint[5].X;
                            SixthY = FilterPoint[5].Y;
                            SeventhX = FilterPoint[6].X;
                            SeventhY = FilterPoint[6].Y;
                            EighthX = FilterPoint[7].X;
                            EighthY = FilterPoint[7].Y;

                            trueX = FirstX;
                            trueY = FirstY;
                            trueX2 = SecondX;
                            trueY2 = SecondY;
                            trueX3 = ThirdX;
                            trueY3 = ThirdY;
                            trueX4 = FourthX;
                            trueY4 = FourthY;
                            trueX5 = FifthX;
                            trueY5 = FifthY;
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                Point np4 = new Point((int)trueX4, (int)trueY4);
                                Point np5 = new Point((int)trueX5, (int)trueY5);
                                SendLightFivePoint(np, np2, np3, np4, np5);
                            }
                            break;
                        case 9:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;
                            FourthX = FilterPoint[3].X;
                            FourthY = FilterPoint[3].Y;
                            FifthX = FilterPoint[4].X;
                            FifthY = FilterPoint[4].Y;
                            SixthX = FilterPoint[5].X;
                            SixthY = FilterPoint[5].Y;
                            SeventhX = FilterPoint[6].X;
                            SeventhY = FilterPoint[6].Y;
                            EighthX = FilterPoint[7].X;
                            EighthY = FilterPoint[7].Y;
                            NinthX = FilterPoint[8].X;
                            NinthY = FilterPoint[8].Y;

                            trueX = FirstX;
                            trueY = FirstY;
                            trueX2 = SecondX;
                            trueY2 = SecondY;
                            trueX3 = ThirdX;
                            trueY3 = ThirdY;
                            trueX4 = FourthX;
                            trueY4 = FourthY;
                            trueX5 = FifthX;
                            trueY5 = FifthY;
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                Point np4 = new Point((int)trueX4, (int)trueY4);
                                Point np5 = new Point((int)trueX5, (int)trueY5);
                                SendLightFivePoint(np, np2, np3, np4, np5);
                            }
                            break;
                        case 10:
                            FirstX = FilterPoint[0].X;
                            FirstY = FilterPoint[0].Y;
                            SecondX = FilterPoint[1].X;
                            SecondY = FilterPoint[1].Y;
                            ThirdX = FilterPoint[2].X;
                            ThirdY = FilterPoint[2].Y;
                            FourthX = FilterPoint[3].X;
                            FourthY = FilterPoint[3].Y;
                            FifthX = FilterPoint[4].X;
                            FifthY = FilterPoint[4].Y;
                            SixthX = FilterPoint[5].X;
                            SixthY = FilterPoint[5].Y;
                            SeventhX = FilterPoint[6].X;
                            SeventhY = FilterPoint[6].Y;
                            EighthX = FilterPoint[7].X;
                            EighthY = FilterPoint[7].Y;
                            NinthX = FilterPoint[8].X;
                            NinthY = FilterPoint[8].Y;
                            TenthX = FilterPoint[9].X;
                            TenthY = FilterPoint[9].Y;

                            trueX = FirstX;
                            trueY = FirstY;
                            trueX2 = SecondX;
                            trueY2 = SecondY;
                            trueX3 = ThirdX;
                            trueY3 = ThirdY;
                            trueX4 = FourthX;
                            trueY4 = FourthY;
                            trueX5 = FifthX;
                            trueY5 = FifthY;
                            if (MouseorPoint)
                            {
                                Point np = new Point((int)trueX, (int)trueY);
                                Point np2 = new Point((int)trueX2, (int)trueY2);
                                Point np3 = new Point((int)trueX3, (int)trueY3);
                                Point np4 = new Point((int)trueX4, (int)trueY4);
                                Point np5 = new Point((int)trueX5, (int)trueY5);
                                SendLightFivePoint(np, np2, np3, np4, np5);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        //--------------------------------SENDER FUNCTIONS------------
        public void SendLightPoint(Point Newpoint)
        {
            // Sends "1,x,y" in pixels, so a point at (960,540) becomes "1,960,540", as ANSI text
            // in unmanaged memory referenced by a COPYDATASTRUCT. SendMessage returns only after
            // the receiving window has handled WM_COPYDATA, which is why the block can be freed
            // right after it.
            string pos = "1," + Newpoint.X.ToString() + "," + Newpoint.Y.ToString();

            IntPtr ptrCopyData = Marshal.StringToHGlobalAnsi(pos);
            // The window is looked up by title on every call, so the text goes to whichever window
            // currently has that title.
            IntPtr HWND = Win32Api.FindWindow(null, "Dual Pen White Board");

            COPYDATASTRUCT cData;
            cData = new COPYDATASTRUCT();
            cData.dwData = (IntPtr)0;
            // cbData counts characters; for these strings of digits, commas and minus signs that
            // equals the ANSI byte count.
            cData.cbData = pos.Length;
            cData.lpData = ptrCopyData;
            // A wParam of 0 passes no sender window handle along with the data.
            Win32Api.SendMessage(HWND, Win32Api.WM_COPYDATA, 0, ref cData);

            // StringToHGlobalAnsi memory is not garbage-collected, so it is released here on every
            // call, after the synchronous send has finished.
            Marshal.FreeHGlobal(ptrCopyData);
        }

        /// <summary>
        /// Same protocol with prefix 2 and both points in order, for example "2,100,200,300,400".
        /// </summary>
        public void SendDualLightPoint(Point Newpoint, Point Newpoint2)
        {
            string pos = "2," + Newpoint.X.ToString() + "," + Newpoint.Y.ToString() + "," + Newpoint2.X.ToString() + "," + Newpoint2.Y.ToString();

            // Allocation, lookup, send and release follow the same order as the single-point
            // sender, and the buffer is freed only after SendMessage returns.
            IntPtr ptrCopyData = Marshal.StringToHGlobalAnsi(pos);
            IntPtr HWND = Win32Api.FindWindow(null, "Dual Pen White Board");

            COPYDATASTRUCT cData;
            cData = new COPYDATASTRUCT();
            cData.dwData = (IntPtr)0;
            cData.cbData = pos.Length;
            cData.lpData = ptrCopyData;
            Win32Api.SendMessage(HWND, Win32Api.WM_COPYDATA, 0, ref cData);

            Marshal.FreeHGlobal(ptrCopyData);
        }

        /// <summary>
        /// Prefix 3 followed by three X,Y pairs, for example "3,10,20,30,40,50,60".
        /// </summary>
        public void SendLightThreePoint(Point Newpoint, Point Newpoint2, Point Newpoint3)
        {
            string pos = "3," + Newpoint.X.ToString() + "," + Newpoint.Y.ToString() + "," + Newpoint2.X.ToString() + "," + Newpoint2.Y.ToString() + "," + Newpoint3.X.ToString() + "," + Newpoint3.Y.ToString();

            IntPtr ptrCopyData = Marshal.StringToHGlobalAnsi(pos);
            IntPtr HWND = Win32Api.FindWindow(null, "Dual Pen White Board");
            COPYDATASTRUCT cData;
            cData = new COPYDATASTRUCT();
            cData.dwData = (IntPtr)0;
            cData.cbData = pos.Length;
            cData.lpData = ptrCopyData;
            Win32Api.SendMessage(HWND, Win32Api.WM_COPYDATA, 0, ref cData);

            Marshal.FreeHGlobal(ptrCopyData);
        }
        /// <summary>
        /// Prefix 4 followed by four X,Y pairs in the order given.
        /// </summary>
        public void SendLightFourPoint(Point Newpoint, Point Newpoint2, Point Newpoint3, Point Newpoint4)
        {
            string pos = "4," + Newpoint.X.ToString() + "," + Newpoint.Y.ToString() + "," + Newpoint2.X.ToString() + "," + Newpoint2.Y.ToString() + "," + Newpoint3.X.ToString() + "," + Newpoint3.Y.ToString() + "," + Newpoint4.X.ToString() + "," + Newpoint4.Y.ToString();

            IntPtr ptrCopyData = Marshal.StringToHGlobalAnsi(pos);
            IntPtr HWND = Win32Api.FindWindow(null, "Dual Pen White Board");

            COPYDATASTRUCT cData;
            cData = new COPYDATASTRUCT();
            cData.dwData = (IntPtr)0;
            cData.cbData = pos.Length;
            cData.lpData = ptrCopyData;
            Win32Api.SendMessage(HWND, Win32Api.WM_COPYDATA, 0, ref cData);

            Marshal.FreeHGlobal(ptrCopyData);
        }

        /// <summary>
        /// Prefix 5 followed by five X,Y pairs. ShowHIDData uses this sender for five contacts and
        /// for every count above five, so it always carries exactly five points.
        /// </summary>
        public void SendLightFivePoint(Point Newpoint, Point Newpoint2, Point Newpoint3, Point Newpoint4, Point Newpoint5)
        {
            string pos = "5," + Newpoint.X.ToString() + "," + Newpoint.Y.ToString() + "," + Newpoint2.X.ToString() + "," + Newpoint2.Y.ToString() + "," + Newpoint3.X.ToString() + "," + Newpoint3.Y.ToString() + "," + Newpoint4.X.ToString() + "," + Newpoint4.Y.ToString() + "," + Newpoint5.X.ToString() + "," + Newpoint5.Y.ToString();

            IntPtr ptrCopyData = Marshal.StringToHGlobalAnsi(pos);
            IntPtr HWND = Win32Api.FindWindow(null, "Dual Pen White Board");

            COPYDATASTRUCT cData;
            cData = new COPYDATASTRUCT();
            cData.dwData = (IntPtr)0;
            // As in the other senders, the length is the character count of pos, which here equals
            // the byte count of its ANSI copy.
            cData.cbData = pos.Length;
            cData.lpData = ptrCopyData;
            Win32Api.SendMessage(HWND, Win32Api.WM_COPYDATA, 0, ref cData);

            Marshal.FreeHGlobal(ptrCopyData);
        }


    }
}
