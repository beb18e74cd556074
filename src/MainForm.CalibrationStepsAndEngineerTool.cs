/*
 * Captures touch points for screen calibration, reacts to window messages and runs the engineer
 * and accuracy-test dialogs. calibrationstateNew stores each tapped point into the shared srcX and
 * srcY arrays and moves calibrationState forward one step at a time, calling doCalibration after
 * each advance. WndProc tracks whether the HID device is attached through b_IsDeviceOn and reloads
 * on changes. It also routes hot keys 111 to 113 and the tray's private messages. The engineer
 * dialog from ENGMode and the test form from buttonAccuracy_Click get their buttons wired to
 * handlers here, which write lamp, curtain and sync settings to the device while the dialog stays
 * open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using HIDSP15.Properties;
using Microsoft.VisualBasic;
using AForge.Video.DirectShow;
using AForge.Video;
using AForge.Imaging;
using AForge.Imaging.Filters;


namespace HIDSP15
{
    public partial class MainForm : Form
    {
        #region Main Function

#region AutoCalibration Function

        /// <summary>
        /// Records one tap as the point for the current calibrationState and advances the state
        /// only when the tap is far enough from the previous point on the axis that should change.
        /// A rejected tap is still written into the current slot, so the next tap simply overwrites
        /// it. A state with no matching case does nothing, which includes the final state of each
        /// mode once all points are taken, so further taps are ignored until calibrationState is
        /// reset elsewhere.
        /// </summary>
        private void calibrationstateNew(Point downpoint)
        {
                // CalibrationAccuracy chooses between three point layouts: 4, 9 or 25 points. Any
                // other value leaves the arrays and the state untouched.
                switch (CalibrationAccuracy)
                {
                    // Four-point mode fills only indices 0, 6, 2 and 8, in that order, and
                    // finishes at state 5. Going by the checks in the nine-point mode, those are
                    // the corners of a 3 by 3 grid stored column by column: 0 and 2 share the
                    // first column, and 6 and 8 share the last.
                    case 0:
                        switch (calibrationState)
                        {
                            case 1:
                                // The first point has nothing to compare against, so it is always
                                // accepted.
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                calibrationState = 2;
                                doCalibration();
                                break;
                            case 2:
                                // Index 6 lies in the far column from index 0, so this step
                                // requires a horizontal move.
                                srcX[6] = downpoint.X;
                                srcY[6] = downpoint.Y;
                                // The tap must be more than 50 pixels from point 0 in X. For
                                // example, a first tap at X=100 and a second at X=140 differ by
                                // 40, so the state stays at 2 and the next tap replaces srcX[6].
                                if (Math.Abs(srcX[6] - srcX[0]) > 50)
                                {
                                    calibrationState = 3;
                                    doCalibration();
                                }
                                break;
                            case 3:
                                srcX[2] = downpoint.X;
                                srcY[2] = downpoint.Y;
                                // Index 2 is in the same column as index 0 but in the last row, so
                                // only the Y distance is checked.
                                if (Math.Abs(srcY[2] - srcY[0]) > 50)
                                {
                                    calibrationState = 4;
                                    doCalibration();
                                }
                                break;
                            case 4:
                                srcX[8] = downpoint.X;
                                srcY[8] = downpoint.Y;
                                // Index 8 shares its row with index 2, so this final corner is
                                // checked against point 2 in X. Passing sets state 5, which no
                                // case handles.
                                if (Math.Abs(srcX[8] - srcX[2]) > 50)
                                {
                                    calibrationState = 5;
                                    doCalibration();
                                }
                                break;
                        }
                        break;
                    // Nine-point mode stores taps at index calibrationState - 1, so the points
                    // fill 0 to 8 in order and finish at state 10. The checks show three points
                    // per column: inside a column Y must change, and at the column starts (indices
                    // 3 and 6) X must change.
                    case 1:
                        switch (calibrationState)
                        {
                            case 1:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                calibrationState = 2;
                                doCalibration();
                                break;
                            case 2:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // A step needs more than 30 pixels of change from the previous
                                // point, and timerdelaytriger must not be running. For example,
                                // with point 0 at Y=100, a tap at Y=120 (difference 20) is stored
                                // but rejected, while a tap at Y=140 (difference 40) advances to
                                // state 3. A tap that arrives while the timer is enabled is stored
                                // but never advances, however far it is.
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 3;
                                    doCalibration();
                                }
                                break;
                            case 3:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 4;
                                    doCalibration();
                                }
                                break;
                            case 4:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // State 4 starts the second column, so the comparison switches
                                // from Y to X between indices 2 and 3.
                                if (Math.Abs(srcX[calibrationState - 2] - srcX[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 5;
                                    doCalibration();
                                }
                                break;
                            case 5:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 6;
                                    doCalibration();
                                }
                                break;
                            case 6:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 7;
                                    doCalibration();
                                }
                                break;
                            case 7:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // Index 6 starts the third column, hence the X check.
                                if (Math.Abs(srcX[calibrationState - 2] - srcX[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 8;
                                    doCalibration();
                                }
                                break;
                            case 8:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 9;
                                    doCalibration();
                                }
                                break;
                            case 9:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // Accepting index 8 moves to state 10, which no case handles, so
                                // the nine-point pass is complete.
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 30 && !timerdelaytriger.Enabled)
                                {
                                    calibrationState = 10;
                                    doCalibration();
                                }
                                break;
                        }
                        break;
                    // Twenty-five-point mode works like the nine-point one but uses five points
                    // per column, a 50-pixel threshold and no timer condition. The X checks sit at
                    // states 6, 11, 16 and 21, where indices 5, 10, 15 and 20 begin new columns,
                    // and the pass ends at state 26.
                    case 2:
                        switch (calibrationState)
                        {
                            case 1:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                calibrationState = 2;
                                doCalibration();
                                break;
                            case 2:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // Only the Y distance to the previous point matters here. A tap
                                // can wander freely in X inside a column without being rejected.
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 3;
                                    doCalibration();
                                }
                                break;
                            case 3:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 4;
                                    doCalibration();
                                }
                                break;
                            case 4:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 5;
                                    doCalibration();
                                }
                                break;
                            case 5:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 6;
                                    doCalibration();
                                }
                                break;
                            case 6:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // Index 5 is the first point of the second column, so this step
                                // requires a horizontal move of more than 50 pixels.
                                if (Math.Abs(srcX[calibrationState - 2] - srcX[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 7;
                                    doCalibration();
                                }
                                break;
                            case 7:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 8;
                                    doCalibration();
                                }
                                break;
                            case 8:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 9;
                                    doCalibration();
                                }
                                break;
                            case 9:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 10;
                                    doCalibration();
                                }
                                break;

                            case 10:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 11;
                                    doCalibration();
                                }
                                break;

                            case 11:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // Index 10 starts the third column.
                                if (Math.Abs(srcX[calibrationState - 2] - srcX[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 12;
                                    doCalibration();
                                }
                                break;
                            case 12:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 13;
                                    doCalibration();
                                }
                                break;
                            case 13:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 14;
                                    doCalibration();
                                }
                                break;
                            case 14:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 15;
                                    doCalibration();
                                }
                                break;
                            case 15:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 16;
                                    doCalibration();
                                }
                                break;

                            case 16:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // Index 15 starts the fourth column.
                                if (Math.Abs(srcX[calibrationState - 2] - srcX[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 17;
                                    doCalibration();
                                }
                                break;
                            case 17:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 18;
                                    doCalibration();
                                }
                                break;
                            case 18:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 19;
                                    doCalibration();
                                }
                                break;
                            case 19:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 20;
                                    doCalibration();
                                }
                                break;
                            case 20:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 21;
                                    doCalibration();
                                }
                                break;
                            case 21:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                // Index 20 starts the fifth and last column. After index 24 is
                                // accepted the state becomes 26 and taps are ignored.
                                if (Math.Abs(srcX[calibrationState - 2] - srcX[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 22;
                                    doCalibration();
                                }
                                break;
                            case 22:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 23;
                                    doCalibration();
                                }
                                break;
                            case 23:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 24;
                                    doCalibration();
                                }
                                break;
                            case 24:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 25;
                                    doCalibration();
                                }
                                break;
                            case 25:
                                srcX[calibrationState - 1] = downpoint.X;
                                srcY[calibrationState - 1] = downpoint.Y;
                                if (Math.Abs(srcY[calibrationState - 2] - srcY[calibrationState - 1]) > 50)
                                {
                                    calibrationState = 26;
                                    doCalibration();
                                }
                                break;
                        }
                        break;
                }              
        }
#endregion


#endregion
#region Form-array
       
        /// <summary>
        /// Handles device-change, hot-key, tray and close messages after the default processing.
        /// The hot-key and tray blocks are separate switches, so one message is checked against
        /// each of them in turn.
        /// </summary>
        protected override void WndProc(ref Message m)
        { 
            // The default handling runs first, so every later branch runs after the form has
            // already processed the message.
            base.WndProc(ref m);
           if (m.Msg == Win32Api.WM_DEVICECHANGE)
            { 
                // Only DBT_DEVNODES_CHANGED does any work. The other device-change codes are
                // listed but fall through with no effect.
                switch (m.WParam.ToInt32())
                { 
                    case Win32Api.DBT_DEVICEARRIVAL:
                        break;
                    case Win32Api.DBT_CONFIGCHANGECANCELED:
                        break;
                    case Win32Api.DBT_CONFIGCHANGED:
                        break;
                    case Win32Api.DBT_CUSTOMEVENT:
                        break;
                    case Win32Api.DBT_DEVICEQUERYREMOVE:
                        break;
                    case Win32Api.DBT_DEVICEQUERYREMOVEFAILED:
                        break;
                    case Win32Api.DBT_DEVNODES_CHANGED:
                        try
                        {
                            // deviceIndex is counted but never read afterwards. Presence is
                            // decided only by deviceFound, which is set when any HID path contains
                            // the configured PID substring.
                            List<HIDInfo> infos = HIDBrowse.Browse();
                            int deviceIndex = 0;
                            bool deviceFound = false;
                            foreach (HIDInfo infoitem in infos)
                            {
                                deviceIndex++;
                                if (infoitem.Path.Contains(this.USBDevicePID))
                                {
                                    deviceIndex--;
                                    deviceFound = true;
                                    break;
                                }
                            }
                            // Presence means at least one HID path contains USBDevicePID. If the
                            // device is already marked on, nothing happens, so repeated node
                            // changes do not trigger repeated reloads while it stays attached.
                            if (infos.Count > 0 && deviceFound != false)
                            {
                                if (!this.b_IsDeviceOn)
                                {
                                    if (!this.b_IsDeviceOn)
                                    {
                                        // On arrival the tray icon is hidden and its icon disposed
                                        // before the flag is set and the reload runs.
                                        notifyIcon1.Visible = false;
                                        this.notifyIcon1.Icon.Dispose();
                                        this.b_IsDeviceOn = true;
                                        this.btn_reload_Click(null, null);
                                    }
                                }
                            }
                            else
                            {
                                // The absent branch runs on every node change without the device,
                                // even when b_IsDeviceOn was already false, so each such change
                                // disposes the icon, loads a new one and reloads again.
                                this.b_IsDeviceOn = false;
                                this.notifyIcon1.Icon.Dispose();
                                // The icon comes from a resource embedded next to this form's
                                // type. If that resource is missing, the constructor throws and
                                // the catch below still performs the reload.
                                this.notifyIcon1.Icon = new Icon(this.GetType(), "Disconnect.ico");
                                if (this.Read_Write_Thread.IsAlive == true)
                                {
                                    this.Read_Write_Thread.Abort();
                                }
                                this.btn_reload_Click(null, null);
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure while browsing or swapping icons ends in a reload, the
                            // same as both normal branches.
                            this.btn_reload_Click(null, null);
                        }
                        break;
                }
            }

           // WParam holds the hotkey id only in a WM_HOTKEY (0x0312) message. Values 111 to 113
           // match the hotkey ids unregistered on exit.
           if (m.Msg == Win32Api.WM_HOTKEY && b_IsDeviceOn == true)
           { 
               // With the device connected, 111 and 112 open the engineer dialog in full and
               // compact layouts, but only while MaskOrCalibration is 0. Key 113 reveals the
               // auto-calibration menu item.
               switch (m.WParam.ToInt32())
               {
                   case 111:
                       if (this.MaskOrCalibration == 0)
                       {
                           // The CMOS mode is read before ENGMode so the dialog can mark the
                           // matching DT or CL button. The compact path through 112 reuses
                           // whatever CMOSProjectorMode was last read.
                           this.CMOSProjectorMode = this.GetCMOSMode();                           
                           this.ENGMode(CurtainType, CTProjector, true);                        
                       }
                       break;
                   case 112:
                       if (this.MaskOrCalibration == 0)
                       {                          
                           this.ENGMode(CurtainType, CTProjector, false);
                       }
                       break;
                   case 113:
                       autoCalibrationToolStripMenuItem.Visible = true;
                       break;
               }
           }
           else if (m.Msg == Win32Api.WM_HOTKEY)
           { 
                 // Without a device, hot key 111 instead opens the PID editor. It does so only
                 // when OpenModifyPIDUI is set, and it fills the editor with the saved PID
                 // strings.
                 switch (m.WParam.ToInt32())
               {
                   case 111:
                       if (this.OpenModifyPIDUI == true)
                       {
                           PIDENGMode(Settings.Default.SP15DevicePID, Settings.Default.SP15DeviceUVCPID);
                       }
                       break;                  
               }
           }
            #region Notify Icon
            // These private message codes arrive from outside the window procedure's normal
            // traffic. One ends the process and two start click_timer with different MouseorPoint
            // values.
            switch (m.Msg)
            {                
                case 0x8001:
                    {
                        // The icon is hidden and the three hot keys released before
                        // Environment.Exit ends the process.
                        notifyIcon1.Visible = false;
                        HotKey.UnRegKey(Handle, 111);
                        HotKey.UnRegKey(Handle, 112);
                        HotKey.UnRegKey(Handle, 113);
                        Environment.Exit(Environment.ExitCode);                        
                        System.Windows.Forms.Application.Exit();
                    }
                    break;
                case 0x8011:
                    // MouseorPoint is set before the timer starts, so the timer's first tick sees
                    // the value chosen by this message.
                    MouseorPoint = false;
                    this.click_timer.Enabled = true;
                    this.click_timer.Start();
                    break;
                case 0x8012:
                    MouseorPoint = true;
                    this.click_timer.Enabled = true;
                    this.click_timer.Start();
                    break;
            }
            #endregion



            #region Exit Icon
            switch (m.Msg)
            {
                // 0x0010 is WM_CLOSE. Closing the window runs the same cleanup as the tray exit
                // and then ends the process. base.WndProc has disposed the form by then, so the hot
                // keys are released by the message's handle. A reload hides the tray icon before
                // Application.Restart closes the forms, and that close is left to the restart.
                case Win32Api.WM_CLOSE:
                    if (!notifyIcon1.Visible)
                    {
                        break;
                    }
                    notifyIcon1.Visible = false;
                    HotKey.UnRegKey(m.HWnd, 111);
                    HotKey.UnRegKey(m.HWnd, 112);
                    HotKey.UnRegKey(m.HWnd, 113);
                    Environment.Exit(Environment.ExitCode);
                  
                    System.Windows.Forms.Application.Exit();
                    break;
            }
            #endregion

        }
       
        /// <summary>
        /// Switches the main form between the wide engineer layout and the compact user layout. It
        /// is toggled through displayuiflag in ENGMode.
        /// </summary>
        private void DisplayEngineerMode(bool flag)
        {
           
             if (flag == true)
                {
                    // The wide layout keeps the current screen position and the user panel's size.
                    // It only moves the panel right of the split container and fixes the border.
                    this.Size = new System.Drawing.Size(1541, 655);              
                    splitContainer1.Visible = true;
                    Userpanel.Location = new Point(889, 3);
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                }
                else
                { 
                     splitContainer1.Visible = false;
                     Userpanel.Location = new Point(0, 0);
                     Userpanel.Size = new System.Drawing.Size(648, Userpanel.Size.Height);
                     this.Size = new System.Drawing.Size(648, 285);                     
                    this.FormBorderStyle = FormBorderStyle.None;
                    // The compact window is centered on the primary screen using integer division.
                    // For example, on a 1920 by 1080 screen the position is (960 - 324, 540 -
                    // 142), which is (636, 398).
                    this.Location = new Point((Screen.PrimaryScreen.Bounds.Width / 2) - (this.Size.Width / 2), (Screen.PrimaryScreen.Bounds.Height / 2) - (this.Size.Height / 2));
                }
        }
               
        /// <summary>
        /// Shows the device dialog pre-filled with the current PID strings and saves the edited
        /// values only when the dialog returns OK and the typed password matches.
        /// </summary>
        private void PIDENGMode(string NowPID, string NowUVCPID)
        {
            FormDevice Device = new FormDevice();
            Device.buttonSavePID.Click += new EventHandler(buttonSavePID_Click);
            Device.PIDBoxMsg = NowPID;
            Device.UVCPIDBoxMsg = NowUVCPID;
            // Both conditions must hold. An OK with a wrong password falls to the else branch and
            // leaves the settings unchanged.
            if (Device.ShowDialog() == DialogResult.OK && Device.textPassword.Text == "6667350")
            {
                // Settings.Default.Save persists both PIDs before the reload, so the reload runs
                // with the stored values already written.
                Settings.Default.SP15DevicePID = Device.PIDBoxMsg;
                Settings.Default.SP15DeviceUVCPID = Device.UVCPIDBoxMsg;
                Settings.Default.Save();
                Device.Close();
                StartKiller3(2000);
                UserResetBoxOK("Anto Info.",AutoFinishStr, OKStr, CancelStr, false, Language);
                btn_reload_Click(null, null);
            }
            else
            {
                // An empty password box produces no message, so cancelling without typing closes
                // silently.
                if (Device.textPassword.Text != "")
                {
                    StartKiller3(2000);
                    UserResetBoxFail("Anto Info.", "Password is incorrect.", OKStr, CancelStr, false, Language);
                }
            }
            // The dialog is disposed on both paths. In the success path Close has already run on
            // it.
            Device.Dispose();
        }

        private void buttonSavePID_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the password and engineer dialog modally, pre-selects its radio buttons from the
        /// current curtain, lamp and CMOS state, and wires its buttons to handlers on this form.
        /// Those handlers can therefore talk to the device while the dialog is open.
        /// </summary>
        private void ENGMode(byte curtaintype, int lamptype, bool Engmode)
        {
            // If any top-level window titled engineer Tool already exists, the method returns
            // without opening a second dialog.
            IntPtr ptrWnd = Win32Api.FindWindow(null, "engineer Tool");
            if (ptrWnd == IntPtr.Zero)
            {
                PasswordForm obj = new PasswordForm();
                // The handlers are attached before ShowDialog, so clicks inside the modal dialog
                // run this form's methods and use its open device state.
                obj.buttonFdefault.Click += new EventHandler(buttonFdefault_Click);                
                obj.buttonCL.Click += new EventHandler(buttonCL_Click);
                obj.buttonDT.Click += new EventHandler(buttonDT_Click);
                obj.labelVer.Text = GetFWVersion(true);              
                obj.Load += new EventHandler(obj_Load);
                obj.ShowInTaskbar = false;
                // Any nonzero curtain type selects EDI. Only 0 selects CT, matching the 1 and 0
                // written by the EDI and CT handlers below.
                if (curtaintype > 0)                
                    obj.radioButtonEDI.Checked = true;                
                else               
                    obj.radioButtonCT.Checked = true;              
                // Only 0 selects Laser. A value of 1 or any other value selects Lamp.
                if (lamptype == 1)               
                    obj.radioButtonLamp.Checked = true;            
                else if (lamptype == 0)             
                    obj.radioButtonLaser.Checked = true;            
                else               
                    obj.radioButtonLamp.Checked = true;                                              
                // The initial Checked values are set before these Click handlers are attached, so
                // presetting the buttons does not write anything to the device.
                obj.radioButtonLamp.Click += new EventHandler(radioButtonLamp_Click);
                obj.radioButtonLaser.Click += new EventHandler(radioButtonLaser_Click);
                obj.radioButtonCT.Click += new EventHandler(radioButtonCT_Click);
                obj.radioButtonEDI.Click += new EventHandler(radioButtonEDI_Click);               
                // A CMOSProjectorMode of 0 highlights DT, and any other value highlights CL.
                if (CMOSProjectorMode == 0)               
                    obj.buttonDT.BackColor = System.Drawing.Color.Green;           
                else              
                    obj.buttonCL.BackColor = System.Drawing.Color.Green;                                              
                if (NewEDICurtainOnly == true)              
                    obj.radioButtonCT.Enabled = false;                                           
                // The compact layout hides the password box and shows only the factory-default
                // button and the DT and CL pair, all placed by fixed coordinates inside a 263 by
                // 150 window.
                if (Engmode == false)
                {
                    obj.buttonFdefault.Visible = (!Engmode);
                    obj.buttonFdefault.Size = new System.Drawing.Size(239, 38);
                    obj.buttonFdefault.Location = new Point(15, 90);
                    obj.Size = new System.Drawing.Size(263,150);
                    obj.textBox1.Visible = false;
                    obj.buttonDT.Size = new System.Drawing.Size(95, 35);
                    obj.buttonCL.Size = new System.Drawing.Size(95, 35);
                    obj.buttonDT.Location = new Point(24, 21);
                    obj.buttonCL.Location = new Point(125, 21);
                    obj.groupBox1.Size = new System.Drawing.Size(244, 75);
                    obj.groupBox1.Location = new Point(14, 0);
                }
                else
                {
                    obj.Size = new System.Drawing.Size(526, 445);
                    // In the full layout the version label is pinned 30 pixels above the dialog's
                    // bottom edge, aligned with button1.
                    obj.labelVer.Location = new Point(obj.button1.Location.X, obj.Height - 30);
                }               
                if (obj.ShowDialog() == DialogResult.OK)
                {
                    // An OK with the expected code toggles the engineer layout. Any other result,
                    // including Cancel, triggers a reload instead.
                    if (obj.TextBoxMsg == "4641")
                    {
                        obj.Dispose();
                        this.displayuiflag = !this.displayuiflag;
                        this.DisplayEngineerMode(this.displayuiflag);
                    }
                    else
                    {
                        obj.Dispose();
                        btn_reload_Click(null, null);
                    }                              
                }
                else
                {
                    obj.Dispose();
                    btn_reload_Click(null, null);
                }
            }
        }
                   
        /// <summary>
        /// Reads the region gain table from the device, sets its first byte to 11 and writes the
        /// table back. The Lamp handler does the same with 10, and every other byte goes back as it
        /// was read.
        /// </summary>
        private void radioButtonLaser_Click(object sender, EventArgs e)
        {
            StartKiller2();
            UserProcessStringBox("Anto Info.", ProcessStr, OKStr, CancelStr, true, Language);
            byte[] ArraySendData = new byte[8192];
            // The table returned by GetRegionGainByteValue replaces the fresh 8192-byte array, so
            // its length is whatever that method returns.
            ArraySendData = GetRegionGainByteValue();
            ArraySendData[0] = 11;
            SetRegionGainTable(0, ArraySendData, false);
            UserResetBoxOK("Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
        }

        private void radioButtonLamp_Click(object sender, EventArgs e)
        {
            StartKiller2();
            UserProcessStringBox("Anto Info.", ProcessStr, OKStr, CancelStr, true, Language);
            byte[] ArraySendData = new byte[8192];
            ArraySendData = GetRegionGainByteValue();
            ArraySendData[0] = 10;
            SetRegionGainTable(0, ArraySendData, false);
            UserResetBoxOK("Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
        }
        /// <summary>
        /// Creates the test form, wires its drawing, mouse, key and button events to this form's
        /// handlers and shows it modally with this form as owner. The NewTest field holds it so
        /// those handlers can reach its controls while it is open.
        /// </summary>
        private void buttonAccuracy_Click(object sender, EventArgs e)
        {
            NewTest = new TestForm();
            // KeyPreview lets the form's KeyUp handler see keys before the focused control handles
            // them.
            NewTest.KeyPreview = true;
            NewTest.buttonClose.Click += new EventHandler(buttonClose_Click);
            NewTest.Load += new EventHandler(NewTest_Load);
            NewTest.KeyUp += new KeyEventHandler(NewTest_KeyUp);
            NewTest.pictureBG.Paint += new PaintEventHandler(pictureBG_Paint);
            NewTest.buttonXP.Click += new EventHandler(buttonXP_Click);
            NewTest.buttonSave.Click += new EventHandler(buttonSave_Click);
            NewTest.pictureBG.MouseDown += new MouseEventHandler(pictureBG_MouseDown);
            NewTest.pictureBG.MouseMove += new MouseEventHandler(pictureBG_MouseMove);
            NewTest.pictureBG.MouseUp += new MouseEventHandler(pictureBG_MouseUp);
            NewTest.radioButtonAuto.CheckedChanged += new EventHandler(radioButtonAuto_CheckedChanged);
            NewTest.radioButtonM.CheckedChanged += new EventHandler(radioButtonM_CheckedChanged);
            NewTest.buttonUPP.Click += new EventHandler(buttonUPP_Click);
            NewTest.buttonNextP.Click += new EventHandler(buttonNextP_Click);
            NewTest.TopMost = true;
            NewTest.ShowDialog(this);
            // ShowDialog blocks until the test form closes, so the form is disposed only after all
            // of its handlers have finished using it.
            NewTest.Dispose();
        }


        /// <summary>
        /// Sets CurtainType to 1 and sends it to the device, then saves the parameters. The stored
        /// CurtainType is what the hot-key handler passes to ENGMode next time. The CT handler does
        /// the same with 0.
        /// </summary>
        private void radioButtonEDI_Click(object sender, EventArgs e)
        {
            StartKiller2();
            UserProcessStringBox("Anto Info.", ProcessStr, OKStr, CancelStr, true, Language);
            this.CurtainType = 1;
            SetLaserSyncType(CurtainType);
            buttonSaveparam_Click(null, null);
            // This one-second pause runs on the UI thread, so the window does not respond until
            // the finish box is shown.
            Thread.Sleep(1000);
            UserResetBoxOK("Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
        }

        private void radioButtonCT_Click(object sender, EventArgs e)
        {
            StartKiller2();
            UserProcessStringBox("Anto Info.", ProcessStr, OKStr, CancelStr, true, Language);
            this.CurtainType = 0;
            SetLaserSyncType(CurtainType);
            buttonSaveparam_Click(null, null);
            Thread.Sleep(1000);
            UserResetBoxOK("Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
        }

        /// <summary>
        /// Runs the laser-sync command on a worker thread and waits for it on the calling thread.
        /// The wait ends when the worker reports 255 or after CmdTimeout polls. It then shows the
        /// values the worker read back in textBoxMSG. Nothing happens when VID_List is empty.
        /// </summary>
        private void SetLaserSyncType(byte lasertype)
        {         
            if (this.VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                // Selecting the first entry and listing again sets up OpenHIDHandle, which the
                // worker receives in the next line.
                ListForHidDevice(this.CompareDevice, DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, Win32Api.FILE_SHARE_READ | Win32Api.FILE_SHARE_WRITE, false, false, 1);
                Worker Worker2 = new Worker(this.OpenHIDHandle, checkBoxLaserSync.Checked, lasertype);
                Thread WorkerThread = new Thread(Worker2.DoLaserSyncModeWork);
                WorkerThread.Start();
                while (!WorkerThread.IsAlive && !WorkerThread.Join(0)) ;
                byte RspStatus = 0;
                int Cmdcount = 0;
                // The limit counts polls rather than milliseconds, and each poll sleeps at least 1
                // ms. On timeout RequestStop is called and the values are read anyway.
                while (RspStatus != 255)
                {
                    RspStatus = Worker2.RequestWait();
                    Thread.Sleep(1);
                    Cmdcount++;
                    if (Cmdcount > CmdTimeout)
                    {
                        Worker2.RequestStop();
                        break;
                    }
                }
                byte CurtainData = 0;
                byte LampData = 0;
                // Both bytes start at 0, so if the worker sets nothing the message shows zeros.
                Worker2.RequestSetValue(ref CurtainData, ref LampData);
                textBoxMSG.Text = "Laser Sync. >> :" + CurtainData.ToString() + "   Laser Type  (0x01=EDI 0x00=CT) : " + LampData.ToString();
                WorkerThread.Abort();
            }
        }
               
        /// <summary>
        /// When the password dialog loads, the window titled engineer Tool is brought to the
        /// foreground, if it exists.
        /// </summary>
        private void obj_Load(object sender, EventArgs e)
        {
            IntPtr ptrWnd = Win32Api.FindWindow(null, "engineer Tool");
            if (ptrWnd != IntPtr.Zero)
            {
                bool bRet = Win32Api.SetForegroundWindow(ptrWnd);
            }
        }
      
        /// <summary>
        /// Manual mode sets Max to RectWmin and Auto sets it to RectWmax. Each then repaints the
        /// test picture so the Paint handler draws with the new value.
        /// </summary>
        private void radioButtonM_CheckedChanged(object sender, EventArgs e)
        {
            this.Max = RectWmin;            
            NewTest.pictureBG.Refresh();
        }

        private void radioButtonAuto_CheckedChanged(object sender, EventArgs e)
        {
            this.Max = RectWmax;            
            NewTest.pictureBG.Refresh();
        }

        /// <summary>
        /// Releasing the mouse clears downflag and Maxdelta, then repaints, so the Paint handler
        /// draws the released state.
        /// </summary>
        private void pictureBG_MouseUp(object sender, MouseEventArgs e)
        {
            downflag = false;
            Maxdelta = 0;
            NewTest.pictureBG.Refresh();
        }
        #endregion
       
    }
}
