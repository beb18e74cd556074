using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace HIDSP15
{
    public partial class MainForm
    {
        public partial class Worker
        {
            // Set by RequestStop. No command method reads it: a command that times out is ended by
            // the caller's Thread.Abort.
            private volatile bool _shouldStop;

            #region Request accessors

            /// <summary>
            /// 0 while the command is busy, 255 once its reply fields are filled.
            /// </summary>
            public byte RequestWait()
            {
                return _finishvalue;
            }

            public void RequestStop()
            {
                _shouldStop = true;
            }

            public byte RequestValue()
            {
                return _retvalue;
            }

            /// <summary>
            /// Copies the whole 65-byte reply kept in InputPacketBuffer into value.
            /// </summary>
            public void RequestValue(ref byte[] value)
            {
                Array.Copy(InputPacketBuffer, value, InputPacketBuffer.Length);
            }

            public byte RequestValue2()
            {
                return _retvalue2;
            }

            public byte RequestSetValue()
            {
                return _retSetvalue1;
            }

            public void RequestSetValue(ref byte value1, ref byte value2)
            {
                value1 = _retSetvalue1;
                value2 = _retSetvalue2;
            }

            public void RequestSetValue(ref byte value1, ref byte value2, ref byte value3, ref byte value4)
            {
                value1 = _retSetvalue1;
                value2 = _retSetvalue2;
                value3 = _retSetvalue3;
                value4 = _retSetvalue4;
            }

            /// <summary>
            /// Returns the result byte of the reply and hands out the two values that came with it.
            /// </summary>
            public byte RequestGetValue(ref byte value1, ref byte value2)
            {
                value1 = _retSetvalue1;
                value2 = _retSetvalue2;
                return _retvalue;
            }

            public void RequestIntValue(ref int value)
            {
                value = _retvalueint;
            }

            public void RequestIntValue(ref int value1, ref int value2)
            {
                value1 = _retvalueint;
                value2 = _retvalueint2;
            }

            /// <summary>
            /// Copies the eight mask points into mask, which must hold eight points.
            /// </summary>
            public void RequestMask(ref System.Drawing.Point[] mask)
            {
                Array.Copy(m_Mask, mask, m_Mask.Length);
            }

            /// <summary>
            /// Copies the nine calibration points, in the slot order DoGetCalibtationWork stored
            /// them, into PointsX and PointsY.
            /// </summary>
            public void RequestCalibration(ref float[] PointsX, ref float[] PointsY)
            {
                for (int i = 0; i < 9; i++)
                {
                    PointsX[i] = m_srcX[i];
                    PointsY[i] = m_srcY[i];
                }
            }

            /// <summary>
            /// The worker holds one page of up to ten points at indexes 0..9. They are copied to
            /// page + 0.. in PointsX and PointsY, so pages 0, 10 and 20 fill the 25 points.
            /// </summary>
            public void RequestCalibration25(ref float[] PointsX, ref float[] PointsY, byte page)
            {
                for (int i = 0; i < 10 && page + i < 25; i++)
                {
                    PointsX[page + i] = m_srcX[i];
                    PointsY[page + i] = m_srcY[i];
                }
            }

            /// <summary>
            /// Copies the region gain table read by DoGetRegionGainTable into data.
            /// </summary>
            public void RequestRawValue(ref byte[] data)
            {
                Array.Copy(rawdata, data, rawdata.Length);
            }

            public Bitmap RequestFullImageValue()
            {
                return image;
            }

            #endregion

            #region Commands

            /// <summary>
            /// Reads the touch threshold: the read twin of DoSetTHWork, group 0x04 item 0x10 with
            /// bytes 4 = 0 and 5 = 1. The threshold comes back in reply byte 6.
            /// </summary>
            public void DoGetTHWork()
            {
                List<HIDInfo> infos = HIDBrowse.Browse();
                int loop = 0;
                bool found = false;
                foreach (HIDInfo i in infos)
                {
                    loop++;
                    if (i.Path.Contains(ID))
                    {
                        loop--;
                        found = true;
                        break;
                    }
                }
                if (infos.Count > 0)
                {
                    if (found == true)
                    {
                        HIDDev dev = new HIDDev();
                        if (dev.Open(infos[loop]))
                        {
                            byte[] buffer = new byte[65];
                            byte[] buffer1 = new byte[65];
                            buffer[0] = (byte)(0);
                            buffer[1] = (byte)(0x04);
                            buffer[2] = (byte)(0x00);
                            buffer[3] = (byte)(0x10);
                            buffer[4] = (byte)(0x00);
                            buffer[5] = (byte)(0x01);
                            dev.Write(buffer);
                            dev.Read(buffer1);
                            _retvalue = buffer1[6];
                            _finishvalue = 0xFF;
                            dev.Close();
                        }
                    }
                }
            }

            /// <summary>
            /// Sends the pixel threshold in DoSetTHWork's layout under item 0x11: bytes 4 = 0,
            /// 5 = 1 and the value in byte 6, which the reply echoes.
            /// </summary>
            public void DoSetPixelsTHWork()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];
                int NumberOfBytesRead = 0;
                Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
                MyOverlapped.Offset = 0;
                MyOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = (byte)(0);
                OutputPacketBuffer[1] = (byte)(0x04);
                OutputPacketBuffer[2] = (byte)(0x01);
                OutputPacketBuffer[3] = (byte)(0x11);
                OutputPacketBuffer[4] = (byte)(0x00);
                OutputPacketBuffer[5] = (byte)(0x01);
                OutputPacketBuffer[6] = SetValue1;
                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out NumberOfBytesRead, ref MyOverlapped);

                _retvalue = InputPacketBuffer[6];
                _finishvalue = 0xFF;
            }

            /// <summary>
            /// Sends laser sync on or off with the curtain type (0 CT, 1 EDI) under group 0x04
            /// item 0x01, the item whose read (DoGetCurtainWork) reports the curtain type. The
            /// reply gives the sync state in byte 4 and the type in byte 5.
            /// </summary>
            public void DoLaserSyncModeWork()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];
                int NumberOfBytesRead = 0;
                Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
                MyOverlapped.Offset = 0;
                MyOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = (byte)(0);
                OutputPacketBuffer[1] = (byte)(0x04);
                OutputPacketBuffer[2] = (byte)(0x01);
                OutputPacketBuffer[3] = (byte)(0x01);
                if (ONOFF)
                {
                    OutputPacketBuffer[4] = (byte)(0x01);
                }
                else
                {
                    OutputPacketBuffer[4] = (byte)(0x00);
                }
                OutputPacketBuffer[5] = SetValue1;
                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out NumberOfBytesRead, ref MyOverlapped);

                _retSetvalue1 = InputPacketBuffer[4];
                _retSetvalue2 = InputPacketBuffer[5];
                _finishvalue = 0xFF;
            }

            /// <summary>
            /// Sends the analog gain as one byte to sensor register 0x11, like the other one-byte
            /// sensor settings; the reply echoes it in byte 3.
            /// </summary>
            public void DoSetAGainWork()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];
                int NumberOfBytesRead = 0;
                Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
                MyOverlapped.Offset = 0;
                MyOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = (byte)(0);
                OutputPacketBuffer[1] = (byte)(0x03);
                OutputPacketBuffer[2] = (byte)(0x11);
                OutputPacketBuffer[3] = SetValue1;
                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out NumberOfBytesRead, ref MyOverlapped);

                _retvalue = InputPacketBuffer[3];
                _finishvalue = 0xFF;
            }

            /// <summary>
            /// Sends the 16-bit exposure to sensor register 0x01, low byte in byte 3 and high byte
            /// in byte 4. The reply returns both in the same order.
            /// </summary>
            public void DoSetExposureWork()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];
                int NumberOfBytesRead = 0;
                Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
                MyOverlapped.Offset = 0;
                MyOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = (byte)(0);
                OutputPacketBuffer[1] = (byte)(0x03);
                OutputPacketBuffer[2] = (byte)(0x01);
                OutputPacketBuffer[3] = SetValue1;
                OutputPacketBuffer[4] = SetValue2;
                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out NumberOfBytesRead, ref MyOverlapped);

                _retSetvalue1 = InputPacketBuffer[3];
                _retSetvalue2 = InputPacketBuffer[4];
                _finishvalue = 0xFF;
            }

            /// <summary>
            /// Reads the exposure from sensor register 0x00, the get twin of DoSetExposureWork,
            /// and keeps it as one number: reply byte 4 * 256 + byte 3.
            /// </summary>
            public void DoGetExposureWork()
            {
                List<HIDInfo> infos = HIDBrowse.Browse();
                int loop = 0;
                bool found = false;
                foreach (HIDInfo i in infos)
                {
                    loop++;
                    if (i.Path.Contains(ID))
                    {
                        loop--;
                        found = true;
                        break;
                    }
                }
                if (infos.Count > 0)
                {
                    if (found == true)
                    {
                        HIDDev dev = new HIDDev();
                        if (dev.Open(infos[loop]))
                        {
                            byte[] buffer = new byte[65];
                            byte[] buffer1 = new byte[65];
                            buffer[0] = (byte)(0);
                            buffer[1] = (byte)(0x03);
                            buffer[2] = (byte)(0x00);
                            dev.Write(buffer);
                            dev.Read(buffer1);
                            _retvalueint = buffer1[4] * 256 + buffer1[3];
                            _finishvalue = 0xFF;
                            dev.Close();
                        }
                    }
                }
            }

            /// <summary>
            /// Sends the 16-bit white balance gain to sensor register 0x31, low byte in byte 3 and
            /// high byte in byte 4, and keeps the reply's two bytes in the same order.
            /// </summary>
            public void DoSetAWBGainWork()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];
                int NumberOfBytesRead = 0;
                Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
                MyOverlapped.Offset = 0;
                MyOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = (byte)(0);
                OutputPacketBuffer[1] = (byte)(0x03);
                OutputPacketBuffer[2] = (byte)(0x31);
                OutputPacketBuffer[3] = SetValue1;
                OutputPacketBuffer[4] = SetValue2;
                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out NumberOfBytesRead, ref MyOverlapped);

                _retSetvalue1 = InputPacketBuffer[3];
                _retSetvalue2 = InputPacketBuffer[4];
                _finishvalue = 0xFF;
            }

            /// <summary>
            /// The same offset command as DoSetOffsetXYWork (128, 1, 1), sent to the device found
            /// by ID. Bytes 5..8 of the reply are kept in the order they were sent.
            /// </summary>
            public void DoSetLensOffsetWork()
            {
                List<HIDInfo> infos = HIDBrowse.Browse();
                int loop = 0;
                bool found = false;
                foreach (HIDInfo i in infos)
                {
                    loop++;
                    if (i.Path.Contains(ID))
                    {
                        loop--;
                        found = true;
                        break;
                    }
                }
                if (infos.Count > 0)
                {
                    if (found == true)
                    {
                        HIDDev dev = new HIDDev();
                        if (dev.Open(infos[loop]))
                        {
                            byte[] buffer = new byte[65];
                            byte[] buffer1 = new byte[65];
                            buffer[0] = (byte)(0);
                            buffer[1] = (byte)(0x80);
                            buffer[2] = (byte)(0x01);
                            buffer[3] = (byte)(0x01);
                            buffer[4] = (byte)(0x00);
                            buffer[5] = SetValue1;
                            buffer[6] = SetValue2;
                            buffer[7] = SetValue3;
                            buffer[8] = SetValue4;
                            dev.Write(buffer);
                            dev.Read(buffer1);
                            _retSetvalue1 = buffer1[5];
                            _retSetvalue2 = buffer1[6];
                            _retSetvalue3 = buffer1[7];
                            _retSetvalue4 = buffer1[8];
                            _finishvalue = 0xFF;
                            dev.Close();
                        }
                    }
                }
            }

            /// <summary>
            /// The write twin of DoGetProjectorScaleWork (5, 0, 1) with byte 4 = 0, which turns the
            /// projector scale off. The reply is read but not used.
            /// </summary>
            public void DoSetProjectorScaleWork()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];
                int NumberOfBytesRead = 0;
                Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
                MyOverlapped.Offset = 0;
                MyOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = (byte)(0);
                OutputPacketBuffer[1] = (byte)(0x05);
                OutputPacketBuffer[2] = (byte)(0x01);
                OutputPacketBuffer[3] = (byte)(0x01);
                OutputPacketBuffer[4] = (byte)(0x00);
                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out NumberOfBytesRead, ref MyOverlapped);

                _finishvalue = 0xFF;
            }

            /// <summary>
            /// Sends SetValue1 as the command byte to the device found by ID and keeps byte 1 of
            /// its reply. Without such a device nothing is sent and the command never finishes.
            /// </summary>
            public void DoSetSourceWork()
            {
                List<HIDInfo> infos = HIDBrowse.Browse();
                int loop = 0;
                bool found = false;
                foreach (HIDInfo i in infos)
                {
                    loop++;
                    if (i.Path.Contains(ID))
                    {
                        loop--;
                        found = true;
                        break;
                    }
                }
                if (infos.Count > 0)
                {
                    if (found == true)
                    {
                        HIDDev dev = new HIDDev();
                        if (dev.Open(infos[loop]))
                        {
                            byte[] buffer = new byte[65];
                            byte[] buffer1 = new byte[65];
                            buffer[0] = (byte)(0);
                            buffer[1] = SetValue1;
                            dev.Write(buffer);
                            dev.Read(buffer1);
                            _retvalue = buffer1[1];
                            _finishvalue = 0xFF;
                            dev.Close();
                        }
                    }
                }
            }

            #endregion
        }
    }
}
