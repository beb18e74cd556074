/*
 * Sends settings and queries to a HID sensor device, shows its HID attributes and capabilities,
 * and runs a DirectShow camera preview through AForge. Most setters follow the same order. They
 * check that VID_List has an entry, run ListForHidDevice, build a Worker from OpenHIDHandle and
 * the control values, and start one Do…Work method on a new thread. They then poll RequestWait on
 * the UI thread until it returns 0xFF or CmdTimeout passes go by, read the reply back through
 * Request… calls, and abort the thread. Getters build their Worker from USBDevicePID instead. The
 * camera code fills resolution combos from the selected capture device, starts it, and hands
 * cloned frames to NewFrameTest and UpdatePIC.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Management;
using System.Collections.Generic;

using AForge.Video.DirectShow;
using AForge.Video;

namespace HIDSP15
{
    public partial class MainForm : System.Windows.Forms.Form
    {



        /// <summary>
        /// Matches a found HID device against a filter and widens the match in steps. A zero filter
        /// VendorID lists the found VendorID in VID_List. A matching VendorID with a zero filter
        /// ProductID lists the found ProductID in PID_List. Only a match on both IDs returns true,
        /// and it also lists VersionNumber in SN_List when ShowDeviceType is false. For example, a
        /// filter of 0x1234/0 against a found 0x1234/0x5678 adds "0x5678" to PID_List and returns
        /// false.
        /// </summary>
        bool ShowHIDAttributes(Win32Api.HIDD_ATTRIBUTES CompareDevice, Win32Api.HIDD_ATTRIBUTES FindDevice, bool ShowDeviceType)
        {

            // Stays false on every path except an exact VendorID and ProductID match, so the
            // listing-only cases report "not found" to the caller.
            bool bDeviceFound = false;

            //-------------------------------------------------------------//
            //-　　　　　　＠ Compare the Attributes.　　　　　　　　　-//
            //-------------------------------------------------------------//

                if (CompareDevice.VendorID == 0)
                {
                    // If user only want to detect this device or not, but not caring VendorID, ProductID, VersionNumber
                    /* Update current HidDevice's class & subclass type into list View Box */
                    VID_List.Items.Remove(String.Format("0x{0:x4}", FindDevice.VendorID));
                    // The same string is removed just before, so each ID appears at most once
                    // however often enumeration repeats, and it moves to the end of the list. The
                    // format gives four lowercase hex digits; for example, decimal 1240 shows as
                    // "0x04d8".
                    VID_List.Items.Add(String.Format("0x{0:x4}", FindDevice.VendorID));

                }
                else
                {

                    // A nonzero filter VendorID that differs from the device's skips every list
                    // and falls through to return false.
                    if (CompareDevice.VendorID == FindDevice.VendorID)
                    {
                        // If VendorID was matched
                        if (CompareDevice.ProductID == 0)
                        {
                            //Only show HidDevice's subclass && protocol within this same VendorID
                            PID_List.Items.Remove(String.Format("0x{0:x4}", FindDevice.ProductID));
                            // The Remove-then-Add pair keeps one entry per ProductID within the
                            // matched vendor, as it does for VID_List.
                            PID_List.Items.Add(String.Format("0x{0:x4}", FindDevice.ProductID));


                        }
                        else
                        {
                            // If VendorID was matched
                            if (CompareDevice.ProductID == FindDevice.ProductID)
                            {
                                // If ProductID was matched
                                
                                if (!ShowDeviceType) //show VersionNumber
                                {

                                    /* Update current HidDevice's functions into List View Box */
                                    SN_List.Items.Remove(String.Format("0x{0:x4}", FindDevice.VersionNumber));
                                    // VersionNumber is listed only when the caller asks for it by
                                    // passing ShowDeviceType as false. A true match is still
                                    // reported in either case.
                                    SN_List.Items.Add(String.Format("0x{0:x4}", FindDevice.VersionNumber));


                                }
                                
                                // Returning here ends the search result as a match. The version
                                // check above only decides whether SN_List is updated.
                                bDeviceFound = true;
                                return bDeviceFound;
                                
                            }
                        }
                    }
                     
                    
                }
            

            // Reached for every case other than a full VendorID and ProductID match, including the
            // cases that only filled VID_List or PID_List.
            return bDeviceFound;
        }




        //=======================================================================================================//
        //＜　　　　　Get Capabilities about current Device　　　　　　　　　　　　　　　　　　　　　　=//
        //＜The HID Capabilities structure contains top-level collection characteristics for a given top-level =//
        // collection referenced by a top-level collection's preparsed data, and HID Capabilities for Collections=//
        //＜We only need "Input" Report and its bytes length for later report usage　　　　　　　　　　　=//
        //=======================================================================================================//
        void GetDeviceCapabilities(IntPtr DeviceHandle, ref Win32Api.HidCaps Capabilities)
        {
            // Starts at zero so the free call below receives a known value if the get call leaves
            // it untouched.
            IntPtr PreparsedData = IntPtr.Zero;

            // The preparsed data is a buffer owned by the HID library. HidP_GetCaps reads from it,
            // so it has to be fetched first.
            Win32Api.HidD_GetPreparsedData(DeviceHandle, ref PreparsedData);
            // Fills the caller's Capabilities by reference. The caller supplies the structure, and
            // this method returns nothing else.
            Win32Api.HidP_GetCaps(PreparsedData, out Capabilities);
            // Freed only after HidP_GetCaps has copied what it needs into Capabilities. Freeing it
            // earlier would leave HidP_GetCaps reading a released buffer.
            Win32Api.HidD_FreePreparsedData(ref PreparsedData);
        }


        //===================================================//
        //-　　　　　　　* Show HID Descriptor Infomation 　-//
        //===================================================//
        void ShowHIDDescriptrData(IntPtr ReturnHIDHandle, Win32Api.HidCaps ReturnCapabilities)
        {
            // Appends to listBox1 without clearing it, so each call adds another full block after
            // any earlier output. Only the capabilities structure is read to build the block.
            listBox1.Items.Add("HID Capabilities:");
            listBox1.Items.Add("  Number of collection nodes:" + ReturnCapabilities.NumberLinkCollectionNodes);
            listBox1.Items.Add("");
            listBox1.Items.Add("  Input:");

            // The Input, Output and Feature groups each show the byte length of that report type,
            // its number of data indices, and its number of value caps, in the same order.
            listBox1.Items.Add("     Input report byte length:" + ReturnCapabilities.InputReportByteLength);
            listBox1.Items.Add("     Then maximum indices of inpute data :" + ReturnCapabilities.NumberInputDataIndices);
            listBox1.Items.Add("     The Number of input caps :" + ReturnCapabilities.NumberInputValueCaps);

       
            listBox1.Items.Add("");
            listBox1.Items.Add("  Output:");
            listBox1.Items.Add("     Output report byte length:" + ReturnCapabilities.OutputReportByteLength);
            listBox1.Items.Add("     Then maximum indices of output data :" + ReturnCapabilities.NumberOutputDataIndices);
            listBox1.Items.Add("     The Number of output caps :" + ReturnCapabilities.NumberOutputValueCaps);


            listBox1.Items.Add("");
            listBox1.Items.Add("  Feature:");
            listBox1.Items.Add("     Feature report byte length:" + ReturnCapabilities.FeatureReportByteLength);
            listBox1.Items.Add("     Then maximum indices of feature data :" + ReturnCapabilities.NumberFeatureDataIndices);
            listBox1.Items.Add("     The Number of feature caps :" + ReturnCapabilities.NumberFeatureValueCaps);

        }

        /// <summary>
        /// Sends the threshold from numeric_TH to the device, then shows the value the worker
        /// reports back. Nothing is sent when VID_List is empty.
        /// </summary>
        private void numeric_TH_ValueChanged(object sender, EventArgs e)
        {
            // VID_List has entries only after enumeration has found a device, so this guard keeps
            // the command from being sent with no device listed.
            if (VID_List.Items.Count > 0)
            {
                // Selecting the first entry before ListForHidDevice runs makes it act on the first
                // listed device.
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                // The explicit decimal-to-byte cast throws OverflowException for values outside 0
                // to 255, so the range of numeric_TH must stay within a byte.
                w = new Worker(OpenHIDHandle, (byte)numeric_TH.Value);
                // The worker runs the request on its own thread, while this handler keeps polling
                // it from the UI thread, which stays blocked until the loop ends.
                Thread t = new Thread(new ThreadStart(w.DoSetTHWork));
                // The empty loop after Start spins until the worker thread is running or has already
                // ended, so the polling below never starts before the worker does.
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                // 0xFF from RequestWait is the only value that ends the loop early, so it starts
                // at 0 to enter the loop at least once.
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    // Polled on every pass. Any value other than 0xFF keeps the loop waiting.
                    ReceiveLenth = w.RequestWait();
                    // Each pass sleeps at least 1 ms, so CmdTimeout is a count of passes, not of
                    // milliseconds. For example, CmdTimeout 50 gives up on pass 51 after at least
                    // 51 sleeps.
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    // The count is checked after the poll, so a reply that arrives on the final
                    // pass still goes through RequestStop and break.
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }

                // Shows whatever value the worker holds when the loop ends, whether it ended on
                // 0xFF or on the timeout.
                textBoxMSG.Text = "Threshold >> TH :" + w.RequestValue().ToString();

                // Ends the worker thread whether or not it finished, so each request runs exactly
                // one worker that does not outlive this handler.
                t.Abort();
            }
        }

        /// <summary>
        /// Sends the shutter state from checkBoxShutter through the same enumerate, start, poll and
        /// abort sequence as the threshold handler.
        /// </summary>
        private void checkBoxShutter_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                // The Worker overload taking a bool carries the checked state, and
                // DoShutterONOFFModeWork decides what is sent from it.
                w = new Worker(OpenHIDHandle, checkBoxShutter.Checked);
                Thread t = new Thread(new ThreadStart(w.DoShutterONOFFModeWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
              
                // RequestValue is read after polling ends, so a timed-out request shows the
                // worker's value at that moment.
                textBoxMSG.Text = "Shutter Open >> :" + w.RequestValue().ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Sends the lens and driver modes together. Changing either checkbox re-sends both states
        /// along with the smoothing value and MouseorPoint.
        /// </summary>
        private void checkBoxLens_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                // The same argument list is built in checkBoxDriver_CheckedChanged, so the device
                // always receives both checkbox states whichever one changed.
                w = new Worker(OpenHIDHandle, checkBoxLens.Checked, checkBoxDriver.Checked, (byte)numericUpDownSM.Value, MouseorPoint);
                Thread t = new Thread(new ThreadStart(w.DoDriverModeWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
                // Both start at 0, and RequestSetValue overwrites them by reference. Only Smooth
                // is shown, while Gain is filled but not displayed.
                byte Gain = 0;
                byte Smooth = 0;
                w.RequestSetValue(ref Smooth, ref Gain);
                textBoxMSG.Text = "Lens Compensation Mode >> :" + w.RequestValue().ToString() + " , Smooth : " + Smooth.ToString();


                t.Abort();
            }
        }

        /// <summary>
        /// Reads the smoothing setting through DoGetDriverModeWork and returns it. Unlike the
        /// setters, it does not check VID_List and builds its Worker from USBDevicePID, not
        /// OpenHIDHandle.
        /// </summary>
        byte GetSmoothMode()
        {
            Worker w;
            // The checkbox states are passed along even though this is a read request, using the
            // same constructor as GetDriverLensMode.
            w = new Worker(USBDevicePID, checkBoxLens.Checked, checkBoxDriver.Checked);
            Thread t = new Thread(new ThreadStart(w.DoGetDriverModeWork));
            t.Start();
            while (!t.IsAlive && !t.Join(0)) ;
            byte ReceiveLenth = 0;
            int CmdTimecheck = 0;
            while (ReceiveLenth != 0xFF)
            {
                ReceiveLenth = w.RequestWait();

                Thread.Sleep(1);
                CmdTimecheck++;
                if (CmdTimecheck > CmdTimeout)
                {

                    w.RequestStop();
                    break;
                }
            }
            // The parameterless RequestSetValue returns the smoothing byte directly, without the
            // two ref outputs the setters use.
            byte Smooth = w.RequestSetValue();
            textBoxMSG.Text = "Get SM Mode >> :" + Smooth.ToString();

            t.Abort();
            return Smooth;
        }

        /// <summary>
        /// Reads lens mode, driver mode and smoothing in one DoGetDriverModeWork request, returns
        /// the lens value, and copies the smoothing value into numericUpDownSM.
        /// </summary>
        byte GetDriverLensMode()
        {
            Worker w;
            w = new Worker(USBDevicePID, checkBoxLens.Checked, checkBoxDriver.Checked);
            Thread t = new Thread(new ThreadStart(w.DoGetDriverModeWork));
            t.Start();
            while (!t.IsAlive && !t.Join(0)) ;
            byte ReceiveLenth = 0;
            int CmdTimecheck = 0;
            while (ReceiveLenth != 0xFF)
            {
                ReceiveLenth = w.RequestWait();
                
                Thread.Sleep(1);
                CmdTimecheck++;
                if (CmdTimecheck > CmdTimeout)
                {

                    w.RequestStop();
                    break;
                }
            }
            byte Lens=w.RequestValue();
            // RequestValue2 holds the driver mode and RequestValue holds the lens mode, the same
            // pairing checkBoxDriver_CheckedChanged uses when it shows its reply.
            byte Driver = w.RequestValue2();
            byte Smooth = w.RequestSetValue();
            textBoxMSG.Text = "Get Lens Compensation Mode >> :" +Lens.ToString() + "Get Driver Free >> :" + Driver.ToString();

            t.Abort();
            // Assigning NumericUpDown.Value raises ValueChanged when the value differs, and throws
            // ArgumentOutOfRangeException if Smooth is outside the control's Minimum and Maximum.
            // This is done after the thread is aborted, so any handler it triggers starts a fresh
            // request.
            numericUpDownSM.Value = Smooth;
            return Lens;
        }

        /// <summary>
        /// Identical to checkBoxLens_CheckedChanged except for the message, which shows the driver
        /// state from RequestValue2 instead of the lens state.
        /// </summary>
        private void checkBoxDriver_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                // The smoothing byte comes from numericUpDownSM, which GetDriverLensMode may have
                // refreshed from the device.
                w = new Worker(OpenHIDHandle, checkBoxLens.Checked, checkBoxDriver.Checked, (byte)numericUpDownSM.Value, MouseorPoint);
                Thread t = new Thread(new ThreadStart(w.DoDriverModeWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }

                byte Gain = 0;
                byte Smooth = 0;
                w.RequestSetValue(ref Smooth, ref Gain);
                textBoxMSG.Text = "Driver Free >> :" + w.RequestValue2().ToString() + "  , Smooth :" + Smooth.ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Sends photo mode with the analogue exposure and digital gain values. The reply's two
        /// gain bytes are shown beside the mode.
        /// </summary>
        private void checkBoxPM_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                // numericexposure and numericDigital are each cast to a byte, so each must stay
                // within 0 to 255 or the cast throws OverflowException.
                w = new Worker(OpenHIDHandle, checkBoxPM.Checked, (byte)(numericexposure.Value), (byte)(numericDigital.Value));
                Thread t = new Thread(new ThreadStart(w.DoSetPhotoModeWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();

                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }

                byte Gain = 0;
                byte DGain = 0;
                // The first ref receives the analogue gain and the second the digital gain,
                // matching the labels in the message below.
                w.RequestSetValue(ref Gain, ref DGain);
                textBoxMSG.Text ="Photo Mode >> " +w.RequestValue().ToString() + ", A Gain :" + Gain.ToString() + " D Gain :" + DGain.ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Repeats the photo-mode request of checkBoxPM_CheckedChanged without needing a checkbox
        /// event, so other code can re-send the current photo settings.
        /// </summary>
        void SetPhotoModeAgain()
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                w = new Worker(OpenHIDHandle, checkBoxPM.Checked, (byte)(numericexposure.Value), (byte)(numericDigital.Value));
                Thread t = new Thread(new ThreadStart(w.DoSetPhotoModeWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }

                byte Gain = 0;
                byte DGain = 0;
                w.RequestSetValue(ref Gain, ref DGain);
                textBoxMSG.Text = "Photo Mode >> " + w.RequestValue().ToString() + ", A Gain :" + Gain.ToString() + " D Gain :" + DGain.ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Reads the X and Y offsets from the device on button click.
        /// </summary>
        private void buttonGetTH_Click(object sender, EventArgs e)
        {
            GetOffsetXY();
        }



        /// <summary>
        /// Requests the X and Y offsets with DoGetOffsetXYWork and converts each one from an
        /// unsigned 16-bit reply to a signed value before showing it.
        /// </summary>
        void GetOffsetXY()
        {
            Worker w;
            w = new Worker(USBDevicePID);
            Thread t = new Thread(new ThreadStart(w.DoGetOffsetXYWork));
            t.Start();
            while (!t.IsAlive && !t.Join(0)) ;
            byte ReceiveLenth = 0;
            int CmdTimecheck = 0;
            while (ReceiveLenth != 0xFF)
            {
                ReceiveLenth = w.RequestWait();
                Thread.Sleep(1);
                CmdTimecheck++;
                if (CmdTimecheck > CmdTimeout)
                {

                    w.RequestStop();
                    break;
                }
            }

            int OffX = 0;
            int OffY = 0;
            // RequestIntValue fills both offsets by reference as int values, each expected to be
            // in the 0 to 65535 range of a 16-bit word.
            w.RequestIntValue(ref OffX, ref OffY);
            int X = 0;
            int Y = 0;
            // Reads the 16-bit value as two's complement. For example 65535 becomes -1, 65000
            // becomes -536, 32768 becomes -32768 and 100 stays 100.
            if (OffX >= 32768)
                X = OffX - 65536;
            else 
                X = OffX;

            // Y uses the same conversion as X, so a raw 32767 stays 32767 and a raw 32768 becomes
            // -32768.
            if (OffY >= 32768)
                Y = OffY - 65536;
            else
                Y = OffY;
            // The chained assignment puts the same text into both boxes, so textBoxXYMSG keeps the
            // offsets after textBoxMSG is overwritten by a later request.
            textBoxXYMSG.Text= textBoxMSG.Text = "X Offset >> " + X.ToString() + " , Y Offset >> " + Y.ToString();

            t.Abort();
        }

        /// <summary>
        /// Reads the exposure with DoGetExposureWork and returns it as an int, also showing it in
        /// textBoxMSG.
        /// </summary>
        int GetExposure()
        {
            Worker w;
            w = new Worker(USBDevicePID);
            Thread t = new Thread(new ThreadStart(w.DoGetExposureWork));
            t.Start();
            while (!t.IsAlive && !t.Join(0)) ;
            byte ReceiveLenth = 0;
            int CmdTimecheck = 0;
            while (ReceiveLenth != 0xFF)
            {
                ReceiveLenth = w.RequestWait();
                Thread.Sleep(1);
                CmdTimecheck++;
                if (CmdTimecheck > CmdTimeout)
                {

                    w.RequestStop();
                    break;
                }
            }

            int exposure= 0;
            // The single-argument RequestIntValue fills one int. The setter below instead receives
            // exposure as two bytes.
            w.RequestIntValue(ref exposure);
            textBoxMSG.Text =  "Exposure >> " + exposure.ToString();

            t.Abort();
            return exposure;
        }

        /// <summary>
        /// Reads the threshold with DoGetTHWork and copies it into numeric_TH. The value returned
        /// is the one read back from the control.
        /// </summary>
        int GetTH()
        {
            Worker w;
            w = new Worker(USBDevicePID);
            Thread t = new Thread(new ThreadStart(w.DoGetTHWork));
            t.Start();
            while (!t.IsAlive && !t.Join(0)) ;
            byte ReceiveLenth = 0;
            int CmdTimecheck = 0;
            while (ReceiveLenth != 0xFF)
            {
                ReceiveLenth = w.RequestWait();
                Thread.Sleep(1);
                CmdTimecheck++;
                if (CmdTimecheck > CmdTimeout)
                {

                    w.RequestStop();
                    break;
                }
            }

            uint Threshold = w.RequestValue();
            // Assigning Value raises numeric_TH's ValueChanged when the value differs. If
            // numeric_TH_ValueChanged is attached, it then sends the threshold back to the device.
            // A value outside the control's range throws ArgumentOutOfRangeException.
            numeric_TH .Value =Threshold;
            textBoxMSG.Text = "Threshold >> TH :" + numeric_TH.Value.ToString();

            t.Abort();
            return (int)numeric_TH.Value;
        }

        /// <summary>
        /// Sends a USB reset request through DoResetUSBWork, then aborts Read_Write_Thread.
        /// </summary>
        private void buttonResetUSB_Click(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                w = new Worker(OpenHIDHandle);
                Thread t = new Thread(new ThreadStart(w.DoResetUSBWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
                // Set once polling ends, including after a timeout, so it reports that the request
                // finished and not that the device confirmed it.
                textBoxMSG.Text ="Reser USB >> Done ";

                t.Abort();
            }
            // Outside the VID_List check, so Read_Write_Thread is aborted even when no device was
            // listed and no reset was sent.
            Read_Write_Thread.Abort();
        }



        /// <summary>
        /// Requests a full shrunk preview image and redraws pictureBox1 on every pass so the image
        /// appears as the worker fills it.
        /// </summary>
        private void buttonfullPreview_Click(object sender, EventArgs e)
        {
            Worker w;
            // The preview number is taken from numericUpDownPreview as a byte, and the Worker is
            // built from USBDevicePID without enumerating devices first.
            w = new Worker(USBDevicePID, (byte)numericUpDownPreview.Value);
            Thread t = new Thread(new ThreadStart(w.DoPreviewFullShrunkImageWork));
            t.Start();
            while (!t.IsAlive && !t.Join(0)) ;
            byte ReceiveLenth = 0;
            int CmdTimecheck = 0;
            
            while (ReceiveLenth != 0xFF)
            {
                ReceiveLenth = w.RequestWait();
                // This loop sleeps CmdTimeout ms per pass and stops after 100 passes, unlike the 1
                // ms sleeps elsewhere. For example, CmdTimeout 10 allows at least about one second
                // for the image.
                Thread.Sleep(CmdTimeout);
                CmdTimecheck++;
                // Runs on the UI thread inside the loop. Refresh forces an immediate repaint,
                // since the loop blocks normal message processing.
                pictureBox1.Image=w.RequestFullImageValue();
                pictureBox1.Refresh();

                if (CmdTimecheck > 100)
                {

                    w.RequestStop();
                    break;
                }
            }

            // Shows the final image once more after the loop, covering a reply that ended the loop
            // before the last picture update.
            pictureBox1.Image = w.RequestFullImageValue();
        
            textBoxMSG.Text = "Full Preview >> Done ";

            // A worker that reported 0xFF is left to end by itself. Only a timed-out one is
            // aborted.
            if (ReceiveLenth != 0xFF) t.Abort();
            pictureBox1.Refresh();
        
        }

        /// <summary>
        /// Sends the background mode and frame count from checkBoxBG and numeric_Background. The
        /// same request is also sent when the frame count changes.
        /// </summary>
        private void checkBoxBG_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                // The checked state and the frame value always travel together, so the device gets
                // both whichever control changed.
                w = new Worker(OpenHIDHandle, checkBoxBG.Checked, (byte)numeric_Background.Value);
                Thread t = new Thread(new ThreadStart(w.DoSetBGModeWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
                byte Frame = 0;
                byte Mode = 0;
                // The first ref receives the mode and the second the frame count. GetBackGround
                // uses the same order.
                w.RequestSetValue(ref Mode, ref Frame);
                textBoxMSG.Text = "BG Mode >> :" + Mode.ToString() +" ,Frame :" + Frame.ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Reads the background mode and frame count with DoGetBGModeWork, shows both and returns
        /// only the mode.
        /// </summary>
        byte GetBackGround()
        {
            Worker w;
            w = new Worker(USBDevicePID);
            Thread t = new Thread(new ThreadStart(w.DoGetBGModeWork));
            t.Start();
            while (!t.IsAlive && !t.Join(0)) ;
            byte ReceiveLenth = 0;
            int CmdTimecheck = 0;
            while (ReceiveLenth != 0xFF)
            {
                ReceiveLenth = w.RequestWait();
                
                Thread.Sleep(1);
                CmdTimecheck++;
                if (CmdTimecheck > CmdTimeout)
                {

                    w.RequestStop();
                    break;
                }
            }

            byte Frame = 0;
            byte Mode = 0;
            w.RequestSetValue(ref Mode, ref Frame);
            textBoxMSG.Text = "BG Mode >> :" + Mode.ToString() + " ,Frame :" + Frame.ToString();
      
            t.Abort();
            return Mode;
        }

        /// <summary>
        /// Re-sends background mode with the new frame count. The request and reply handling match
        /// checkBoxBG_CheckedChanged.
        /// </summary>
        private void numeric_Background_ValueChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                w = new Worker(OpenHIDHandle, checkBoxBG.Checked, (byte)numeric_Background.Value);
                Thread t = new Thread(new ThreadStart(w.DoSetBGModeWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }

                byte Frame = 0;
                byte Mode = 0;
                w.RequestSetValue(ref Mode, ref Frame);
                textBoxMSG.Text = "BG Mode >> :" + Mode.ToString() + " , Frame :" + Frame.ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Shuts the application down by hiding the form, stopping the read/write thread, and
        /// removing the tray icon before ending the process.
        /// </summary>
        void Exit()
        {
            this.Visible = false;
            Read_Write_Thread.Abort();
            // The tray icon is hidden and its icon disposed before the process ends, so it does
            // not stay in the notification area after exit.
            notifyIcon1.Visible = false;
            notifyIcon1.Icon.Dispose();
            // Environment.Exit ends the process with the current exit code and does not return to
            // this method.
            Environment.Exit(Environment.ExitCode);
            System.Windows.Forms.Application.Exit();

        }

        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// The tray or menu Exit item goes through Exit, which ends the process directly instead of
        /// closing the form.
        /// </summary>
        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Exit();

        }

        /// <summary>
        /// Sends mask mode together with MaskBuffer, then reads the mask points back into
        /// MaskBuffer and shows them.
        /// </summary>
        private void checkBoxMask_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                // MaskBuffer is passed in with the request and refilled later by RequestMask, so
                // the buffer on screen is what the worker returned, not what was sent.
                w = new Worker(OpenHIDHandle, checkBoxMask.Checked,MaskBuffer);
                Thread t = new Thread(new ThreadStart(w.DoSetMaskWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }

                // Reads back into the shared MaskBuffer by reference. The labels below index
                // entries 0 to 7, so the buffer must hold at least eight points.
                w.RequestMask(ref MaskBuffer);
                // Only the first four points go into the status text, while all eight are written
                // to labelM1 through labelM8.
                textBoxMSG.Text = "Mask Mode >> " + w.RequestValue().ToString() + " , " + MaskBuffer[0].X.ToString() + "," + MaskBuffer[0].Y.ToString() + "|" + MaskBuffer[1].X.ToString() + "," + MaskBuffer[1].Y.ToString() + "|" + MaskBuffer[2].X.ToString() + "," + MaskBuffer[2].Y.ToString() + "|" + MaskBuffer[3].X.ToString() + "," + MaskBuffer[3].Y.ToString();
                labelM1.Text = MaskBuffer[0].X.ToString() + "," + MaskBuffer[0].Y.ToString();
                labelM2.Text =  MaskBuffer[1].X.ToString() + "," + MaskBuffer[1].Y.ToString();
                labelM3.Text =  MaskBuffer[2].X.ToString() + "," + MaskBuffer[2].Y.ToString();
                labelM4.Text =  MaskBuffer[3].X.ToString() + "," + MaskBuffer[3].Y.ToString();
                labelM5.Text =  MaskBuffer[4].X.ToString() + "," + MaskBuffer[4].Y.ToString();
                labelM6.Text =  MaskBuffer[5].X.ToString() + "," + MaskBuffer[5].Y.ToString();
                labelM7.Text =  MaskBuffer[6].X.ToString() + "," + MaskBuffer[6].Y.ToString();

                labelM8.Text =  MaskBuffer[7].X.ToString() + "," + MaskBuffer[7].Y.ToString();
                
                t.Abort();
            }
        }

        /// <summary>
        /// Sends the analogue gain from numeric_AGain as one byte and shows the gain the worker
        /// reports.
        /// </summary>
        private void numeric_AGain_ValueChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                w = new Worker(OpenHIDHandle, (byte)numeric_AGain.Value);
                Thread t = new Thread(new ThreadStart(w.DoSetAGainWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
                textBoxMSG.Text = "A Gain >> Gain :" + w.RequestValue().ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Sends the exposure value split into two bytes and shows the value rebuilt from the two
        /// bytes the worker returns.
        /// </summary>
        private void numeric_exposure_ValueChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;

                // Splits the value into a low byte and a high byte. For example, 1000 gives low
                // 232 and high 3, and values above 65535 lose their upper bits.
                w = new Worker(OpenHIDHandle, (byte)((int)numeric_exposure.Value & 0xFF), (byte)(((int)numeric_exposure.Value >> 8) & 0xFF));
                Thread t = new Thread(new ThreadStart(w.DoSetExposureWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }

                byte h = 0, l = 0;
                // The first ref receives the low byte and the second the high byte, matching the
                // order in which they were sent.
                w.RequestSetValue(ref l, ref h);
                // Recombines the two bytes. Low 232 and high 3 give 3 * 256 + 232 = 1000, the
                // value sent in the example above.
                textBoxMSG.Text = "Exposure >> " + (h * 256 + l).ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Sends DoSetProjectorScaleWork with only the handle, so the request carries no value from
        /// the form.
        /// </summary>
        void ProjectorDisable()
        {
            if (VID_List.Items.Count > 0)
            {


                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;

                w = new Worker(OpenHIDHandle);
                Thread t = new Thread(new ThreadStart(w.DoSetProjectorScaleWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
                textBoxMSG.Text = "DisableProjectorScale >> ";

                t.Abort();
            }


        }

        /// <summary>
        /// Sends the region gain on or off state from checkBoxRegionGain and shows the value the
        /// worker reports.
        /// </summary>
        private void checkBoxRegionGain_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);

                Worker w;
                w = new Worker(OpenHIDHandle, checkBoxRegionGain.Checked);
                Thread t = new Thread(new ThreadStart(w.DoRegionGainWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
                
                textBoxMSG.Text = "Region Gain >> :" + w.RequestValue().ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Sends the pixel threshold from numeric_Pixelsthreshold as one byte, which throws
        /// OverflowException outside 0 to 255.
        /// </summary>
        private void numeric_Pixelsthreshold_ValueChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                /* List current specific HID Device */
                ListForHidDevice(CompareDevice,
                                  DeviceType_List.Text,
                                  Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, //※　HIDを使った通信の場合は、　INVALID_HANDLE_VALUEだけで可
                                  Win32Api.FILE_SHARE_WRITE | Win32Api.FILE_SHARE_READ, //Share the Write & Read, open it with Both Access
                                  false,
                                  false,
                                  1);


                Worker w;
                w = new Worker(OpenHIDHandle, (byte)numeric_Pixelsthreshold.Value);
                Thread t = new Thread(new ThreadStart(w.DoSetPixelsTHWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;
                byte ReceiveLenth = 0;
                int CmdTimecheck = 0;
                while (ReceiveLenth != 0xFF)
                {
                    ReceiveLenth = w.RequestWait();
                    Thread.Sleep(1);
                    CmdTimecheck++;
                    if (CmdTimecheck > CmdTimeout)
                    {

                        w.RequestStop();
                        break;
                    }
                }
                textBoxMSG.Text = "Pixels TH >> " + w.RequestValue().ToString();

                t.Abort();
            }
        }

        /// <summary>
        /// Opens the capture device picked in devicesCombo and reloads its resolution lists.
        /// Nothing happens when no video devices were found.
        /// </summary>
        private void devicesCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (videoDevices.Count != 0)
            {
                // The moniker string of the selected entry identifies the device, so devicesCombo
                // must list devices in the same order as videoDevices.
                videoDevice = new VideoCaptureDevice(videoDevices[devicesCombo.SelectedIndex].MonikerString);

                EnumeratedSupportedFrameSizes(videoDevice);
            }
        }

        // Enumerate supported frame sizes of the video device
        private void EnumeratedSupportedFrameSizes(VideoCaptureDevice videoDevice)
        {
            // The wait cursor is restored in the finally block, so it is reset even if reading the
            // capabilities throws.
            this.Cursor = Cursors.WaitCursor;

            videoResolutionsCombo.Items.Clear();
            snapshotResolutionsCombo.Items.Clear();

            try
            {
                // Stored in fields because connectButton_Click later indexes these arrays with the
                // combos' selected indexes.
                videoCapabilities = videoDevice.VideoCapabilities;
                snapshotCapabilities = videoDevice.SnapshotCapabilities;// may not work if your camera does not support hardware snapshot button or software snapshot event

                // Each combo entry is added in array order, so a combo index matches the
                // capability at the same array index.
                foreach (VideoCapabilities capabilty in videoCapabilities)
                {
                    videoResolutionsCombo.Items.Add(string.Format("{0} x {1}", capabilty.FrameSize.Width, capabilty.FrameSize.Height));
                }
                foreach (VideoCapabilities capabilty in snapshotCapabilities)
                {
                    snapshotResolutionsCombo.Items.Add(string.Format("{0} x {1}", capabilty.FrameSize.Width, capabilty.FrameSize.Height));
                }

                // With no capabilities, a "Not supported" entry is added so that selecting index 0
                // below is still valid. connectButton_Click skips an empty array, so this entry is
                // never used as an index into it.
                if (videoCapabilities.Length == 0)
                {
                    videoResolutionsCombo.Items.Add("Not supported");
                }
                if (snapshotCapabilities.Length == 0)
                {
                    snapshotResolutionsCombo.Items.Add("Not supported");
                }

                // select first resolution
                videoResolutionsCombo.SelectedIndex = 0;
                // Both combos always hold at least one entry at this point, so index 0 always
                // exists.
                snapshotResolutionsCombo.SelectedIndex = 0;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts the camera preview. An existing device from devicesCombo is used directly.
        /// Otherwise LoadUVC must load one, and a failure shows the NoDevice message and returns
        /// without starting anything.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            if (videoDevice != null)
            {
            

                if ((videoCapabilities != null) && (videoCapabilities.Length != 0))
                {
                    // Uses the combo index to choose the capability. This is valid because both
                    // were filled in the same order by EnumeratedSupportedFrameSizes.
                    videoDevice.VideoResolution = videoCapabilities[videoResolutionsCombo.SelectedIndex];
                }
                if ((snapshotCapabilities != null) && (snapshotCapabilities.Length != 0))
                {
                    // tell video source we want to use capturing, and enables snapshot impulse
                    videoDevice.ProvideSnapshots = true;
                    videoDevice.SnapshotResolution = snapshotCapabilities[snapshotResolutionsCombo.SelectedIndex];
                }

                textBoxMSG.Text = "UVC ON >>";
                // Called with false once capture is about to start, before the device is started.
                EnableConnectionControls(false);

                label14.Text = "裝置運作中...";

                // start video capture
                videoDevice.NewFrame += new AForge.Video.NewFrameEventHandler(videoDevice_NewFrame);

                // Start is called after the resolutions and the frame handler are set, so the
                // first frames already use them.
                videoDevice.Start();

                timer1.Enabled = true;
                // Returns so the code below, used when no device was open yet, does not run a
                // second time.
                return;
            }

            bool ExistUVC=false;
            // videoDevice and the capability arrays below are read only after LoadUVC reports a
            // device.
            ExistUVC = LoadUVC();
            if (!ExistUVC)
            {
                UserAboutBox(this.Text, NoDevice, "OK", 1);
                return;
            }

            if ((videoCapabilities != null) && (videoCapabilities.Length != 0))
            {
                videoDevice.VideoResolution = videoCapabilities[videoResolutionsCombo.SelectedIndex];
            }
            if ((snapshotCapabilities != null) && (snapshotCapabilities.Length != 0))
            {
                // tell video source we want to use capturing, and enables snapshot impulse
                videoDevice.ProvideSnapshots = true;
                videoDevice.SnapshotResolution = snapshotCapabilities[snapshotResolutionsCombo.SelectedIndex];
            }

            textBoxMSG.Text = "UVC ON >>";
            EnableConnectionControls(false);


            label14.Text = "裝置運作中...";

            // start video capture
            videoDevice.NewFrame += new AForge.Video.NewFrameEventHandler(videoDevice_NewFrame);

            videoDevice.Start();
            timer1.Enabled = true;

            
        }


        /// <summary>
        /// Asks a running capture device to stop and drops the reference, so the next connect click
        /// goes through LoadUVC again. A device that is not running stays referenced.
        /// </summary>
        void CloseOldVideoSource()
        {
            if ((videoDevice != null) && (videoDevice.IsRunning))
            {

                
                // SignalToStop does not wait for the capture thread to end, so a frame may still
                // arrive after this returns.
                videoDevice.SignalToStop();
                videoDevice = null;
            }
        }

        /// <summary>
        /// Runs for each captured frame and stores a copy in NewFrameTest. When ReadyforAuto is
        /// false, it also runs UpdatePIC on the UI thread.
        /// </summary>
        private void videoDevice_NewFrame(object sender, AForge.Video.NewFrameEventArgs eventArgs)
        {
            Bitmap image = new Bitmap(640, 480);
            image.Dispose();
            // The event's frame belongs to the capture source and is reused after the handler
            // returns, so it is cloned before being kept. The working copy is disposed once its
            // clone is stored; the stored frame stays, as the picture box and the calibration
            // may still hold it.
            image = (Bitmap)eventArgs.Frame.Clone();

            // While ReadyforAuto is set, the frame is only stored and the UI is not updated from
            // this handler.
            if (ReadyforAuto)
            {

                // Stores a second clone, so the working copy can be disposed on the next line
                // while NewFrameTest keeps its own bitmap.
                NewFrameTest = (Bitmap)image.Clone();
                image.Dispose();
                return;
            }

            NewFrameTest = (Bitmap)image.Clone();
            image.Dispose();
            // Invoke blocks this capture thread until UpdatePIC has run on the UI thread, so
            // frames are not queued faster than the form can draw them.
            this.Invoke(new MyDelegate(UpdatePIC));
        }
    }
}
