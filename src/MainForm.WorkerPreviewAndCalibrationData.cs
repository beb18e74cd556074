/*
 * Sends commands to a USB HID device as 65-byte reports and collects its replies: setting offsets,
 * streaming preview images, uploading calibration points, and reading or writing a serial block
 * and a scale reply. Byte 0 of each report is report ID 0, and bytes 1–4 form a command header.
 * The offset, serial and scale methods write and read on the already open DeviceHandle with a
 * fixed sleep in between. The preview and calibration methods instead look up the device whose
 * path contains ID, open it through HIDDev, exchange packets and close it. Inputs come from the
 * SetValue fields, ONOFF, SerialPacketBuffer and the m_srcX/m_srcY point arrays; results go back
 * through _retvalue, _retSetvalue1–4, image and the input buffer members. All methods except the
 * 25-point calibration sender set _finishvalue to 255 once their exchange has run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using AForge.Video;
using AForge.Video.DirectShow;
using Microsoft.VisualBasic;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace HIDSP15
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        public partial class Worker
        {
            /// <summary>
            /// Sends header 128/1/1/0 with SetValue1–4 in bytes 5–8 on DeviceHandle, waits, reads
            /// one reply and copies its bytes 5–8 into _retSetvalue1–4. DeviceHandle must already
            /// be open, because nothing here opens or closes it.
            /// </summary>
            public void DoSetOffsetXYWork()
            {
                uint BytesWritten = 0;
                // 65 bytes is report ID 0 plus 64 data bytes. Every report in this file has this
                // size, and the calibration packets fill it up to index 64.
                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];

                int tmpPacketBytesRead = 0;
                // Passed by ref to ReadFile with both offsets zero. It is a local, so a new one is
                // built on every call.
                Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
                HIDOverlapped.Offset = 0;
                HIDOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = 0;
                OutputPacketBuffer[1] = 128;
                OutputPacketBuffer[2] = 1;
                OutputPacketBuffer[3] = 1;
                OutputPacketBuffer[4] = 0;
                OutputPacketBuffer[5] = SetValue1;
                OutputPacketBuffer[6] = SetValue2;
                OutputPacketBuffer[7] = SetValue3;
                OutputPacketBuffer[8] = SetValue4;

                // The write goes out without an OVERLAPPED structure, and BytesWritten is not
                // examined afterwards.
                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                // The 50 ms pause sits between the write and the read on the same handle; the read
                // that follows collects the device's answer to this command.
                Thread.Sleep(50);
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out tmpPacketBytesRead, ref HIDOverlapped);
                // Reply bytes 5–8 are taken from the same positions that carried SetValue1–4 in
                // the request.
                _retSetvalue1 = InputPacketBuffer[5];
                _retSetvalue2 = InputPacketBuffer[6];
                _retSetvalue3 = InputPacketBuffer[7];
                _retSetvalue4 = InputPacketBuffer[8];
                // Neither ReadFile's return value nor tmpPacketBytesRead is checked, so the finish
                // flag is set whether or not the read delivered data.
                _finishvalue = (byte)255;
            }
            /// <summary>
            /// Finds the matching device, sends header 04/00/2 without reading a reply, then sets
            /// _finishvalue to 255 and _retvalue to 1. If the list is empty, no path matches or
            /// Open fails, neither field changes.
            /// </summary>
            public void DoStopPreviewFullShrunkImageWork()
            {
                byte[] OutputPacketBuffer = new byte[65];

                // Each call enumerates the HID devices afresh; the loop below picks the first
                // entry whose Path contains ID.
                List<HIDInfo> HIDInfos = HIDBrowse.Browse();
                int HIDIndex = 0;
                bool bSearchOK = false;

                // Created before the try so the catch block always has an object to Close; it is
                // replaced by a fresh instance once a match is found.
                HIDDev HIDDevice = new HIDDev();

                try
                {
                    // HIDIndex ends as the zero-based index of the match. With paths A, B, C and B
                    // matching, A raises it to 1, and B raises it to 2 and then lowers it back to
                    // 1.
                    foreach (HIDInfo info in HIDInfos)
                    {
                        HIDIndex++;
                        if (info.Path.Contains(this.ID))
                        {
                            HIDIndex--;
                            bSearchOK = true;
                            break;
                        }
                    }
                    // Nothing is sent when the list is empty or no path matched; HIDIndex is then
                    // the list count and is never used.
                    if (HIDInfos.Count > 0)
                    {

                        if (bSearchOK)
                        {

                            HIDDevice = new HIDDev();
                            if (HIDDevice.Open(HIDInfos[HIDIndex]))
                            {
                                OutputPacketBuffer[0] = 0;
                                // The preview requests use the same 04 command byte but with 01 in
                                // byte 2 and tile coordinates in bytes 5–8; this request carries
                                // 00 and no coordinates.
                                OutputPacketBuffer[1] = 04;
                                OutputPacketBuffer[2] = 00;
                                OutputPacketBuffer[3] = 2;
                                // No Read follows this Write, so any reply the device sends is not
                                // consumed here.
                                HIDDevice.Write(OutputPacketBuffer);
                                _finishvalue = (byte)255;
                                _retvalue = 1;

                                HIDDevice.Close();
                            }
                        }
                    }
                }
                catch (Exception ex )
                {
                    // Any exception closes the device and is swallowed here, leaving _finishvalue
                    // and _retvalue unchanged.
                    HIDDevice.Close();
                }
             

            }
            /// <summary>
            /// Fetches two horizontally adjacent 64×64 tiles into a 640×480 greyscale frame and
            /// stores a copy in image. The tiles sit at columns 64*(SetValue2-1) and 64*SetValue2
            /// of row band 64*SetValue3.
            /// </summary>
            public void DoPreviewQuickShrunkImageWork()
            {
            byte[] OutputPacketBuffer = new byte[65];
            byte[] InputPacketBuffer = new byte[65];
            // Columns are 640, matching the bitmap width. The first dimension, 512, must be at
            // least 480 for the copy into the bitmap, and above 64 * SetValue3 + 63 for the
            // fetched band. ImageArray is new on every call, so everything
            // outside the two fetched tiles shows black.
            byte[,] ImageArray = new byte[512, 640];
            // This is the visible frame; rows of ImageArray at 480 and beyond are filled if
            // fetched but never copied into it.
            Bitmap bitmap = new Bitmap(640, 480, PixelFormat.Format24bppRgb);
            List<HIDInfo> HIDInfos = HIDBrowse.Browse();
            int HIDIndex = 0;
            bool bSearchOK = false;

            HIDDev HIDDevice = new HIDDev();
            try
                {
                    foreach (HIDInfo info in HIDInfos)
                    {
                        HIDIndex++;
                        if (info.Path.Contains(this.ID))
                        {

                            HIDIndex--;
                            bSearchOK = true;
                            break;
                        }
                    }

                    if (HIDInfos.Count > 0)
                    {
                        if (bSearchOK)
                        {
                            HIDDevice = new HIDDev();
                            if (HIDDevice.Open(HIDInfos[HIDIndex]))
                            {

                                // Runs exactly once, since the range spans one step of 64. With
                                // SetValue3 2, j is 128 only, so rows 128–191 are fetched.
                                for (int j = 64 * SetValue3; j < 64 * (SetValue3 + 1); j += 64)
                                {
                                    // A 10 ms pause before each band of tile requests.
                                    System.Threading.Thread.Sleep(10);

                                    // Runs twice. With SetValue2 3, h is 128 and then 192,
                                    // covering columns 128–255. SetValue2 must be at least 1, or h
                                    // starts at -64 and the array write throws. It must also be at
                                    // most 9, so that h+63 stays within 639.
                                    for (int h = 64 * (SetValue2 - 1); h < 64 * (SetValue2 + 1); h += 64)
                                    {

                                        // Request layout: 04/01/2/0, then h as a little-endian
                                        // word in bytes 5–6 and j in bytes 7–8. For example, h 320
                                        // is 0x0140, sent as 0x40, 0x01.
                                        OutputPacketBuffer[0] = 0;
                                        OutputPacketBuffer[1] = 04;
                                        OutputPacketBuffer[2] = 01;
                                        OutputPacketBuffer[3] = 2;
                                        OutputPacketBuffer[4] = 0x00;

                                        OutputPacketBuffer[5] = (byte)(h & 0xff);
                                        OutputPacketBuffer[6] = (byte)((h >> 8) & 0xff);
                                        OutputPacketBuffer[7] = (byte)(j & 0xff);
                                        OutputPacketBuffer[8] = (byte)((j >> 8) & 0xff);
                                        // SetValue1 travels in the last byte of the report, index
                                        // 64.
                                        OutputPacketBuffer[64] = SetValue1;
                                        HIDDevice.Write(OutputPacketBuffer);

                                        // Xindex and Yindex are the column and row inside the
                                        // current 64×64 tile. They restart at 0 for every tile,
                                        // and h and j place that tile in the frame.
                                        int Xindex = 0;
                                        int Yindex = 0;
                                        int LenIndex = 0;
                                        // A tile arrives as 69 packets. The first 68 carry 60
                                        // pixels each (bytes 5–64), 4080 in all, and the last
                                        // carries 16, giving 4096 = 64×64.
                                        while (LenIndex < 69)
                                        {

                                            HIDDevice.Read(InputPacketBuffer);

                                            // Packets with any other byte 1 are ignored: reading
                                            // continues and LenIndex does not advance.
                                            if ((InputPacketBuffer[1] == 0x04))
                                            {
                                                // Byte 4 is the packet's sequence number. On a
                                                // mismatch the tile is abandoned, its unwritten
                                                // pixels stay black, and the next tile is requested.
                                                if (InputPacketBuffer[4] != LenIndex)
                                                {
                                                    break;
                                                }
                                                LenIndex++;
                                                // LenIndex reaches 69 right after accepting sequence
                                                // number 68, the last packet of the tile.
                                                if (LenIndex == 69)
                                                {
                                                    System.Threading.Thread.Sleep(0);
                                                    // By now 4080 pixels are placed: 4080 = 63×64 + 48,
                                                    // so Yindex is 63 and Xindex is 48. The 16 bytes
                                                    // 5–20 then fill columns 48–63 of the final row.
                                                    for (int KKK = 5; KKK <= 20; KKK++)
                                                    {
                                                        ImageArray[Yindex + j, Xindex + h] = InputPacketBuffer[KKK];
                                                        Xindex = Xindex + 1;
                                                        if (Xindex == 64)
                                                        {
                                                            // The loop stops as soon as the row is full, so
                                                            // nothing is written past tile column 63 and Yindex
                                                            // never reaches 64.
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Rows wrap mid-packet. The first packet fills
                                                    // columns 0–59 of row 0; the second finishes row 0
                                                    // with 4 bytes and puts 56 into row 1.
                                                    for (int KKK = 5; KKK <= 64; KKK++)
                                                    {
                                                        ImageArray[Yindex + j, Xindex + h] = InputPacketBuffer[KKK];
                                                        Xindex = Xindex + 1;
                                                        if (Xindex == 64)
                                                        {
                                                            Xindex = 0;
                                                            Yindex++;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    // The whole bitmap is locked after the band's tiles are in,
                                    // and the entire 640×480 region is copied from ImageArray.
                                    BitmapData bmData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                                    unsafe
                                    {
                                        byte* p = (byte*)(void*)bmData.Scan0;
                                        // nOffset is the padding at the end of each bitmap row.
                                        // GDI+ rounds the stride up to a multiple of 4, and here
                                        // 640×3 = 1920 already is one, so nOffset is 0.
                                        int nOffset = bmData.Stride - bitmap.Width * 3;
                                        for (int y = 0; y < 480; y++)  // 480 是畫面的高度
                                        {
                                            for (int x = 0; x < 640; x++)//640 是畫面的寬度
                                            {
                                                byte col = ImageArray[y, x];
                                                // A greyscale pixel: the same byte goes to the blue,
                                                // green and red channels.
                                                p[0] = p[1] = p[2] = col;
                                                p += 3;
                                            }
                                            p += nOffset;
                                        }
                                    }
                                    bitmap.UnlockBits(bmData);
                                    // image gets a copy because the local bitmap is disposed right
                                    // after the loop.
                                    image = (Bitmap)bitmap.Clone();

                                }
                                // Disposal happens only on the path where the device opened.
                                bitmap.Dispose();

                                // Set after every tile request has run, even if some tiles were
                                // abandoned on a sequence mismatch.
                                _finishvalue = (byte)255;
                                _retvalue = 1;

                                HIDDevice.Close();
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are swallowed after closing the device, including the
                    // out-of-range index from a SetValue2 of 0 or above 9. _finishvalue is then
                    // not set.
                    HIDDevice.Close();
                }
            }
            /// <summary>
            /// Fetches every tile of a 1280×480 greyscale frame: 20 tiles across by 8 bands, or 160
            /// tiles and 11040 packets. It refreshes image after each band and finally shows the
            /// elapsed time in a message box.
            /// </summary>
            public void DoPreviewFullShrunkImageWork()
            {
                

                byte[] OutputPacketBuffer = new byte[65];
                byte[] InputPacketBuffer = new byte[65];
                // 768 rows leave room for the last band, which reaches row 448+63 = 511; rows from
                // 480 on are never displayed.
                byte[,] arr = new byte[768, 1280];
                Bitmap bitmap = new Bitmap(1280, 480, PixelFormat.Format24bppRgb);
                List<HIDInfo> HIDInfos = HIDBrowse.Browse();
                int HIDIndex = 0;
                bool bSearchOK = false;

                HIDDev HIDDevice = new HIDDev();
                try
                {
                    foreach (HIDInfo info in HIDInfos)
                    {
                        HIDIndex++;
                        if (info.Path.Contains(this.ID))
                        {
                            HIDIndex--;
                            bSearchOK = true;
                            break;
                        }
                    }

                    if (HIDInfos.Count > 0)
                    {
                        if (bSearchOK)
                        {
                            HIDDevice = new HIDDev();
                            if (HIDDevice.Open(HIDInfos[HIDIndex]))
                            {

                                // Start time for the elapsed-time message shown after the device
                                // is closed.
                                DateTime dt = System.DateTime.Now;

                                // j takes 0, 64, …, 448, which is 8 bands. The last band fetches
                                // rows 448–511, of which only 448–479 are copied into the bitmap.
                                for (int j = 0; j < 480; j += 64)
                                {
                                    System.Threading.Thread.Sleep(10);
                                    // h takes 0, 64, …, 1216, which is 20 tiles per band and
                                    // covers columns 0–1279.
                                    for (int h = 0; h < 1280; h += 64)
                                    {
                                        OutputPacketBuffer[0] = 0;
                                        OutputPacketBuffer[1] = 04;
                                        OutputPacketBuffer[2] = 01;
                                        OutputPacketBuffer[3] = 2;
                                        OutputPacketBuffer[4] = 0x00;

                                        OutputPacketBuffer[5] = (byte)(h & 0xff);
                                        OutputPacketBuffer[6] = (byte)((h >> 8) & 0xff);
                                        OutputPacketBuffer[7] = (byte)(j & 0xff);
                                        OutputPacketBuffer[8] = (byte)((j >> 8) & 0xff);
                                        OutputPacketBuffer[64] = SetValue1;
                                        HIDDevice.Write(OutputPacketBuffer);

                                        int Xindex = 0;
                                        int Yindex = 0;
                                        int LenIndex = 0;
                                        while (LenIndex < 69)
                                        {
                                           
                                            // Sleep(0) gives up the rest of the time slice before
                                            // each read.
                                            System.Threading.Thread.Sleep(0);
                                            HIDDevice.Read(InputPacketBuffer);
                                           

                                            // Unlike the quick preview, a packet with the wrong
                                            // type also ends the tile, so leftover packets of
                                            // another kind abandon it just as a sequence mismatch
                                            // does.
                                            if ((InputPacketBuffer[1] != 0x04) || (InputPacketBuffer[4] != LenIndex))
                                            {
                                                break;
                                            }
                                            LenIndex++;
                                            // Same final-packet rule: 68 packets of 60 pixels plus
                                            // 16 pixels from the 69th packet complete the
                                            // 4096-pixel tile.
                                            if (LenIndex == 69)
                                            {
                                                System.Threading.Thread.Sleep(0);
                                                for (int KKK = 5; KKK <= 20; KKK++)
                                                {
                                                    arr[Yindex + j, Xindex + h] = InputPacketBuffer[KKK];
                                                    Xindex = Xindex + 1;
                                                    if (Xindex == 64)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                System.Threading.Thread.Sleep(0);
                                                for (int KKK = 5; KKK <= 64; KKK++)
                                                {
                                                    arr[Yindex + j, Xindex + h] = InputPacketBuffer[KKK];
                                                    Xindex = Xindex + 1;
                                                    if (Xindex == 64)
                                                    {
                                                        Xindex = 0;
                                                        Yindex++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Runs once per band, 8 times per call. Each run copies the
                                    // full frame, so bands not yet fetched still show black.
                                    BitmapData bmData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                                    unsafe
                                    {
                                        byte* p = (byte*)(void*)bmData.Scan0;
                                        // 1280×3 = 3840 is a multiple of 4, so the row padding is
                                        // again 0.
                                        int nOffset = bmData.Stride - bitmap.Width * 3;
                                        for (int y = 0; y < 480; y++)  // 480 是畫面的高度
                                        {
                                            for (int x = 0; x < 1280; x++)
                                            {
                                                byte col = arr[y, x];
                                                p[0] = p[1] = p[2] = col;
                                                p += 3;
                                            }
                                            p += nOffset;
                                        }
                                    }
                                    bitmap.UnlockBits(bmData);
                                    // image is replaced by a fresh copy after every band, so a
                                    // reader sees the frame grow band by band.
                                    image = (Bitmap)bitmap.Clone();
                                }
                                bitmap.Dispose();

                                // Reached only after all 160 tile requests; abandoned tiles do not
                                // stop it.
                                _finishvalue = (byte)255;
                                _retvalue = 1;

                                // The device is closed before the message box, so the handle is
                                // not held while the box waits for the user.
                                HIDDevice.Close();

                                DateTime dt1 = System.DateTime.Now;
                                dt1 = System.DateTime.Now;
                                // Ticks count 100 ns units, 10,000,000 per second. For a
                                // difference of 23,456,789 ticks, the text is "2" plus "." plus
                                // "3456789", giving 2.3456789. The modal box blocks this method
                                // until it is dismissed.
                                MessageBox.Show((dt1.Ticks - dt.Ticks) / 10000000 + "." + ((dt1.Ticks - dt.Ticks) % 10000000).ToString("0000000") + " Sec 花費時間");
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are swallowed after closing the device; _finishvalue stays
                    // unchanged.
                    HIDDevice.Close();
                }
            }
            /// <summary>
            /// Sends one FE/1/0x25 report of ten point blocks, taken from m_srcX and m_srcY
            /// starting at index SetValue2. SetValue2 0, 10 and 20 put 10, 20 and 25 into byte 4;
            /// any other value leaves byte 4 at 0. The reply is read but not examined, no result
            /// field is set, and with no try block, exceptions reach the caller.
            /// </summary>
            public void DoSetDriverLessCalibrationData25P()
            {
                
                List<HIDInfo> HIDInfos = HIDBrowse.Browse();
                int HIDIndex = 0;
                bool bSearchOK = false;
                // Same first-match search by path as the other HIDDev methods; nothing is sent if
                // no path contains ID.
                foreach (HIDInfo info in HIDInfos)
                {
                    HIDIndex++;
                    if (info.Path.Contains(this.ID))
                    {
                        HIDIndex--;
                        bSearchOK = true;
                        break;
                    }
                }
                if (HIDInfos.Count > 0)
                {
                    if (bSearchOK)
                    {
                        HIDDev HIDDevice = new HIDDev();
                        if (HIDDevice.Open(HIDInfos[HIDIndex]))
                        {
                            // Buffers are allocated only after Open succeeds.
                            byte[] OutputPacketBuffer = new byte[65];
                            byte[] InputPacketBuffer = new byte[65];

                            OutputPacketBuffer[0] = 0;
                            OutputPacketBuffer[1] = 0xFE;
                            OutputPacketBuffer[2] = 1;
                            OutputPacketBuffer[3] = 0x25;

                            //CP_N_POINT
                            if (SetValue2 == 0)
                                OutputPacketBuffer[4] = 10;
                            else if (SetValue2 == 10)
                                OutputPacketBuffer[4] = 20;
                            else if (SetValue2 == 20)
                                OutputPacketBuffer[4] = 25;

                            //CPXLeftTop
                            OutputPacketBuffer[5] = (byte)((decimal.ToInt32((decimal)m_srcX[SetValue2]) & 255));
                            // Each coordinate is cast to decimal, truncated toward zero by
                            // ToInt32, and sent as a little-endian word. 300.7 becomes 300 =
                            // 0x012C, sent as 0x2C, 0x01; -1 would go out as 0xFF, 0xFF.
                            OutputPacketBuffer[6] = (byte)(((decimal.ToInt32((decimal)m_srcX[SetValue2]) >> 8) & 255));

                            //CPYLeftTop
                            OutputPacketBuffer[7] = (byte)((decimal.ToInt32((decimal)m_srcY[SetValue2]) & 255));
                            OutputPacketBuffer[8] = (byte)(((decimal.ToInt32((decimal)m_srcY[SetValue2]) >> 8) & 255));

                            // Each block is 6 bytes: X word, Y word, then two bytes picked by
                            // these switches. The first byte is SetValue1 (slice 0), 50 (slice 10)
                            // or 100−SetValue1 (slice 20) for the first five blocks.
                            switch (SetValue2)
                            {
                                // The second bytes across the ten blocks run SetValue1, 25, 50,
                                // 75, 100−SetValue1, then 100−SetValue1, 75, 50, 25, SetValue1.
                                // With SetValue1 5 that is 5, 25, 50, 75, 95, 95, 75, 50, 25, 5.
                                case 0:
                                    OutputPacketBuffer[9] = (byte)((SetValue1) & 255);
                                    OutputPacketBuffer[10] = (byte)((SetValue1) & 255);
                                    break;
                                case 10:
                                    OutputPacketBuffer[9] = (byte)(50);
                                    OutputPacketBuffer[10] = (byte)((SetValue1) & 255);
                                    break;
                                case 20:
                                    // The & 255 keeps the low byte of the difference: SetValue1
                                    // 110 gives -10, which is sent as 246.
                                    OutputPacketBuffer[9] = (byte)((100 - SetValue1) & 255);
                                    OutputPacketBuffer[10] = (byte)((SetValue1) & 255);
                                    break;
                            }

                            //CPXLeftMiddle
                            OutputPacketBuffer[11] = (byte)((decimal.ToInt32((decimal)m_srcX[1 + SetValue2]) & 255));
                            OutputPacketBuffer[12] = (byte)(((decimal.ToInt32((decimal)m_srcX[1 + SetValue2]) >> 8) & 255));

                            //CPYLeftMiddle
                            OutputPacketBuffer[13] = (byte)((decimal.ToInt32((decimal)m_srcY[1 + SetValue2]) & 255));
                            OutputPacketBuffer[14] = (byte)(((decimal.ToInt32((decimal)m_srcY[1 + SetValue2]) >> 8) & 255));

                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[15] = (byte)((SetValue1) & 255);
                                    OutputPacketBuffer[16] = (byte)(25);
                                    break;
                                case 10:
                                    OutputPacketBuffer[15] = (byte)(50);
                                    OutputPacketBuffer[16] = (byte)(25);
                                    break;
                                case 20:
                                    OutputPacketBuffer[15] = (byte)((100 - SetValue1) & 255);
                                    OutputPacketBuffer[16] = (byte)(25);
                                    break;
                            }

                            //CPXLeftBottom
                            OutputPacketBuffer[17] = (byte)((decimal.ToInt32((decimal)m_srcX[2 + SetValue2]) & 255));
                            OutputPacketBuffer[18] = (byte)(((decimal.ToInt32((decimal)m_srcX[2 + SetValue2]) >> 8) & 255));

                            //CPYLeftBottom
                            OutputPacketBuffer[19] = (byte)((decimal.ToInt32((decimal)m_srcY[2 + SetValue2]) & 255));
                            OutputPacketBuffer[20] = (byte)(((decimal.ToInt32((decimal)m_srcY[2 + SetValue2]) >> 8) & 255));

                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[21] = (byte)((SetValue1) & 255);
                                    OutputPacketBuffer[22] = (byte)(50);
                                    break;
                                case 10:
                                    OutputPacketBuffer[21] = (byte)(50);
                                    OutputPacketBuffer[22] = (byte)(50);
                                    break;
                                case 20:
                                    OutputPacketBuffer[21] = (byte)((100 - SetValue1) & 255);
                                    OutputPacketBuffer[22] = (byte)(50);
                                    break;
                            }

                            //CPXLeftBottom2
                            OutputPacketBuffer[23] = (byte)((decimal.ToInt32((decimal)m_srcX[3 + SetValue2]) & 255));
                            OutputPacketBuffer[24] = (byte)(((decimal.ToInt32((decimal)m_srcX[3 + SetValue2]) >> 8) & 255));

                            //CPYLeftBottom2
                            OutputPacketBuffer[25] = (byte)((decimal.ToInt32((decimal)m_srcY[3 + SetValue2]) & 255));
                            OutputPacketBuffer[26] = (byte)(((decimal.ToInt32((decimal)m_srcY[3 + SetValue2]) >> 8) & 255));

                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[27] = (byte)((SetValue1) & 255);
                                    OutputPacketBuffer[28] = (byte)(75);
                                    break;
                                case 10:
                                    OutputPacketBuffer[27] = (byte)(50);
                                    OutputPacketBuffer[28] = (byte)(75);
                                    break;
                                case 20:
                                    OutputPacketBuffer[27] = (byte)((100 - SetValue1) & 255);
                                    OutputPacketBuffer[28] = (byte)(75);
                                    break;
                            }

                            //CPXRightBottom2
                            OutputPacketBuffer[29] = (byte)((decimal.ToInt32((decimal)m_srcX[4 + SetValue2]) & 255));
                            OutputPacketBuffer[30] = (byte)(((decimal.ToInt32((decimal)m_srcX[4 + SetValue2]) >> 8) & 255));

                            //CPYRightBottom2
                            OutputPacketBuffer[31] = (byte)((decimal.ToInt32((decimal)m_srcY[4 + SetValue2]) & 255));
                            OutputPacketBuffer[32] = (byte)(((decimal.ToInt32((decimal)m_srcY[4 + SetValue2]) >> 8) & 255));

                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[33] = (byte)((SetValue1) & 255);
                                    // The fifth block switches its second byte from the rising run
                                    // to 100−SetValue1, which the sixth block then repeats.
                                    OutputPacketBuffer[34] = (byte)((100 - SetValue1) & 255);
                                    break;
                                case 10:
                                    OutputPacketBuffer[33] = (byte)(50);
                                    OutputPacketBuffer[34] = (byte)((100 - SetValue1) & 255);
                                    break;
                                case 20:
                                    OutputPacketBuffer[33] = (byte)((100 - SetValue1) & 255);
                                    OutputPacketBuffer[34] = (byte)((100 - SetValue1) & 255);
                                    break;
                            }

                            //CPXRightBottom
                            OutputPacketBuffer[35] = (byte)((decimal.ToInt32((decimal)m_srcX[5 + SetValue2]) & 255));
                            OutputPacketBuffer[36] = (byte)(((decimal.ToInt32((decimal)m_srcX[5 + SetValue2]) >> 8) & 255));

                            //CPYRightBottom
                            OutputPacketBuffer[37] = (byte)((decimal.ToInt32((decimal)m_srcY[5 + SetValue2]) & 255));
                            OutputPacketBuffer[38] = (byte)(((decimal.ToInt32((decimal)m_srcY[5 + SetValue2]) >> 8) & 255));

                            // From this block on there is no case 20. With SetValue2 20, bytes
                            // 39–40, 45–46, 51–52, 57–58 and 63–64 stay 0, while coordinates are
                            // still read from indices 25–29, so both arrays need at least 30
                            // entries.
                            switch (SetValue2)
                            {
                                case 0:
                                    // For slice 0 the first byte of the last five blocks is 25;
                                    // for slice 10 it is 75.
                                    OutputPacketBuffer[39] = (byte)(25);
                                    OutputPacketBuffer[40] = (byte)((100 - SetValue1) & 255);
                                    break;
                                case 10:
                                    OutputPacketBuffer[39] = (byte)(75);
                                    OutputPacketBuffer[40] = (byte)((100 - SetValue1) & 255);
                                    break;
                            }

                            //CPXRightBottom2
                            OutputPacketBuffer[41] = (byte)((decimal.ToInt32((decimal)m_srcX[6 + SetValue2]) & 255));
                            OutputPacketBuffer[42] = (byte)(((decimal.ToInt32((decimal)m_srcX[6 + SetValue2]) >> 8) & 255));

                            //CPYRightBottom2
                            OutputPacketBuffer[43] = (byte)((decimal.ToInt32((decimal)m_srcY[6 + SetValue2]) & 255));
                            OutputPacketBuffer[44] = (byte)(((decimal.ToInt32((decimal)m_srcY[6 + SetValue2]) >> 8) & 255));

                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[45] = (byte)(25);
                                    OutputPacketBuffer[46] = (byte)(75);
                                    break;
                                case 10:
                                    OutputPacketBuffer[45] = (byte)(75);
                                    OutputPacketBuffer[46] = (byte)(75);
                                    break;
                            }

                            //CPXRightMiddle
                            OutputPacketBuffer[47] = (byte)((decimal.ToInt32((decimal)m_srcX[7 + SetValue2]) & 255));
                            OutputPacketBuffer[48] = (byte)(((decimal.ToInt32((decimal)m_srcX[7 + SetValue2]) >> 8) & 255));

                            //CPYRightMiddle
                            OutputPacketBuffer[49] = (byte)((decimal.ToInt32((decimal)m_srcY[7 + SetValue2]) & 255));
                            OutputPacketBuffer[50] = (byte)(((decimal.ToInt32((decimal)m_srcY[7 + SetValue2]) >> 8) & 255));

                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[51] = (byte)(25);
                                    OutputPacketBuffer[52] = (byte)(50);
                                    break;
                                case 10:
                                    OutputPacketBuffer[51] = (byte)(75);
                                    OutputPacketBuffer[52] = (byte)(50);
                                    break;
                            }

                            //CPXRightTop
                            OutputPacketBuffer[53] = (byte)((decimal.ToInt32((decimal)m_srcX[8 + SetValue2]) & 255));
                            OutputPacketBuffer[54] = (byte)(((decimal.ToInt32((decimal)m_srcX[8 + SetValue2]) >> 8) & 255));

                            //CPYRightTop
                            OutputPacketBuffer[55] = (byte)((decimal.ToInt32((decimal)m_srcY[8 + SetValue2]) & 255));
                            OutputPacketBuffer[56] = (byte)(((decimal.ToInt32((decimal)m_srcY[8 + SetValue2]) >> 8) & 255));

                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[57] = (byte)(25);
                                    OutputPacketBuffer[58] = (byte)(25);
                                    break;
                                case 10:
                                    OutputPacketBuffer[57] = (byte)(75);
                                    OutputPacketBuffer[58] = (byte)(25);
                                    break;
                            }

                            //CPXRightTop2
                            OutputPacketBuffer[59] = (byte)((decimal.ToInt32((decimal)m_srcX[9 + SetValue2]) & 255));
                            OutputPacketBuffer[60] = (byte)(((decimal.ToInt32((decimal)m_srcX[9 + SetValue2]) >> 8) & 255));

                            //CPYRightTop2
                            OutputPacketBuffer[61] = (byte)((decimal.ToInt32((decimal)m_srcY[9 + SetValue2]) & 255));
                            OutputPacketBuffer[62] = (byte)(((decimal.ToInt32((decimal)m_srcY[9 + SetValue2]) >> 8) & 255));

                            // Ten 6-byte blocks starting at byte 5 end exactly at byte 64, the
                            // final byte of the report.
                            switch (SetValue2)
                            {
                                case 0:
                                    OutputPacketBuffer[63] = (byte)(25);
                                    OutputPacketBuffer[64] = (byte)((SetValue1) & 255);
                                    break;
                                case 10:
                                    OutputPacketBuffer[63] = (byte)(75);
                                    OutputPacketBuffer[64] = (byte)((SetValue1) & 255);
                                    break;
                            }


                            // One write and one read per call; the reply in InputPacketBuffer is a
                            // local and is dropped when the method returns.
                            HIDDevice.Write(OutputPacketBuffer);
                            HIDDevice.Read(InputPacketBuffer);



                            HIDDevice.Close();
                        }
                    }
                }
            }
            /// <summary>
            /// Sends one FE/1/0x20 report with either four or nine calibration points. Reply byte 2
            /// becomes _retvalue when reply byte 1 is 0xFE, and _finishvalue is set to 255
            /// afterwards.
            /// </summary>
            public void DoSetDriverLessCalibrationData()
            {

                List<HIDInfo> HIDInfos = HIDBrowse.Browse();
                int HIDIndex = 0;
                bool bSearchOK = false;
                foreach (HIDInfo info in HIDInfos)
                {
                    HIDIndex++;
                    if (info.Path.Contains(this.ID))
                    {
                        HIDIndex--;
                        bSearchOK = true;
                        break;
                    }
                }
                if (HIDInfos.Count > 0)
                {
                    if (bSearchOK)
                    {
                        HIDDev HIDDevice = new HIDDev();
                        if (HIDDevice.Open(HIDInfos[HIDIndex]))
                        {
                            byte[] OutputPacketBuffer = new byte[65];
                            byte[] InputPacketBuffer = new byte[65];

                            OutputPacketBuffer[0] = 0;
                            OutputPacketBuffer[1] = 0xFE;
                            OutputPacketBuffer[2] = 1;
                            OutputPacketBuffer[3] = 0x20;
                            // SetValue2 4 selects the four-point form; every other value sends
                            // nine points.
                            if (SetValue2 == 4)
                            {
                                //COUNT
                                if (ONOFF)
                                {
                                    // 132 is 4 + 128: ONOFF adds the high bit 0x80 to the point
                                    // count.
                                    OutputPacketBuffer[4] = 132;

                                }
                                else
                                {
                                    OutputPacketBuffer[4] = 4;
                                }

                                //CP_LT.X
                                OutputPacketBuffer[5] = (byte)((decimal.ToInt32((decimal)m_srcX[0]) & 255));
                                // The four-point form takes m_srcX/m_srcY entries 0, 6, 2, 8 in
                                // that order. Their trailing byte pairs are (S,S), (100−S,S),
                                // (S,100−S), (100−S,100−S); with SetValue1 10 that is 10/10,
                                // 90/10, 10/90, 90/90.
                                OutputPacketBuffer[6] = (byte)(((decimal.ToInt32((decimal)m_srcX[0]) >> 8) & 255));

                                //CP_LT.Y
                                OutputPacketBuffer[7] = (byte)((decimal.ToInt32((decimal)m_srcY[0]) & 255));
                                OutputPacketBuffer[8] = (byte)(((decimal.ToInt32((decimal)m_srcY[0]) >> 8) & 255));

                                //CPLX
                                OutputPacketBuffer[9] = (byte)((SetValue1) & 255);
                                OutputPacketBuffer[10] = (byte)((SetValue1) & 255);

                                //CP_LB.X
                                OutputPacketBuffer[11] = (byte)((decimal.ToInt32((decimal)m_srcX[6]) & 255));
                                OutputPacketBuffer[12] = (byte)(((decimal.ToInt32((decimal)m_srcX[6]) >> 8) & 255));

                                //CP_LB.Y
                                OutputPacketBuffer[13] = (byte)((decimal.ToInt32((decimal)m_srcY[6]) & 255));
                                OutputPacketBuffer[14] = (byte)(((decimal.ToInt32((decimal)m_srcY[6]) >> 8) & 255));

                                //CPLX
                                OutputPacketBuffer[15] = (byte)((100 - SetValue1) & 255);
                                OutputPacketBuffer[16] = (byte)((SetValue1) & 255);
                                //CP_LM.X
                                OutputPacketBuffer[17] = (byte)((decimal.ToInt32((decimal)m_srcX[2]) & 255));
                                OutputPacketBuffer[18] = (byte)(((decimal.ToInt32((decimal)m_srcX[2]) >> 8) & 255));
                                //CP_LM.Y
                                OutputPacketBuffer[19] = (byte)((decimal.ToInt32((decimal)m_srcY[2]) & 255));
                                OutputPacketBuffer[20] = (byte)(((decimal.ToInt32((decimal)m_srcY[2]) >> 8) & 255));
                                //CPLX;
                                OutputPacketBuffer[21] = (byte)((SetValue1) & 255);
                                OutputPacketBuffer[22] = (byte)((100 - SetValue1) & 255);
                                //CP_LT.X
                                OutputPacketBuffer[23] = (byte)((decimal.ToInt32((decimal)m_srcX[8]) & 255));
                                OutputPacketBuffer[24] = (byte)(((decimal.ToInt32((decimal)m_srcX[8]) >> 8) & 255));
                                //CP_LT.Y
                                OutputPacketBuffer[25] = (byte)((decimal.ToInt32((decimal)m_srcY[8]) & 255));
                                OutputPacketBuffer[26] = (byte)(((decimal.ToInt32((decimal)m_srcY[8]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[27] = (byte)((100 - SetValue1) & 255);
                                // Bytes 29–64 stay 0 in the four-point form.
                                OutputPacketBuffer[28] = (byte)((100 - SetValue1) & 255);

                            }
                            else
                            {
                                //COUNT
                                if (ONOFF)
                                {
                                    // 137 is 9 + 128, the same high-bit flag on a count of nine.
                                    OutputPacketBuffer[4] = 137;

                                }
                                else
                                {
                                    OutputPacketBuffer[4] = 9;
                                }
                                //CP_LT.X
                                OutputPacketBuffer[5] = (byte)((decimal.ToInt32((decimal)m_srcX[0]) & 255));
                                // The nine-point form repeats the first four blocks of the
                                // four-point form exactly, so entries 0, 6, 2 and 8 keep the same
                                // places and byte pairs.
                                OutputPacketBuffer[6] = (byte)(((decimal.ToInt32((decimal)m_srcX[0]) >> 8) & 255));
                                //CP_LT.Y
                                OutputPacketBuffer[7] = (byte)((decimal.ToInt32((decimal)m_srcY[0]) & 255));
                                OutputPacketBuffer[8] = (byte)(((decimal.ToInt32((decimal)m_srcY[0]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[9] = (byte)((SetValue1) & 255);
                                OutputPacketBuffer[10] = (byte)((SetValue1) & 255);
                                //CP_LB.X
                                OutputPacketBuffer[11] = (byte)((decimal.ToInt32((decimal)m_srcX[6]) & 255));
                                OutputPacketBuffer[12] = (byte)(((decimal.ToInt32((decimal)m_srcX[6]) >> 8) & 255));
                                //CP_LB.Y
                                OutputPacketBuffer[13] = (byte)((decimal.ToInt32((decimal)m_srcY[6]) & 255));
                                OutputPacketBuffer[14] = (byte)(((decimal.ToInt32((decimal)m_srcY[6]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[15] = (byte)((100 - SetValue1) & 255);
                                OutputPacketBuffer[16] = (byte)((SetValue1) & 255);
                                //CP_LM.X
                                OutputPacketBuffer[17] = (byte)((decimal.ToInt32((decimal)m_srcX[2]) & 255));
                                OutputPacketBuffer[18] = (byte)(((decimal.ToInt32((decimal)m_srcX[2]) >> 8) & 255));
                                //CP_LM.Y
                                OutputPacketBuffer[19] = (byte)((decimal.ToInt32((decimal)m_srcY[2]) & 255));
                                OutputPacketBuffer[20] = (byte)(((decimal.ToInt32((decimal)m_srcY[2]) >> 8) & 255));
                                //CPLX;
                                OutputPacketBuffer[21] = (byte)((SetValue1) & 255);
                                OutputPacketBuffer[22] = (byte)((100 - SetValue1) & 255);
                                //CP_LT.X
                                OutputPacketBuffer[23] = (byte)((decimal.ToInt32((decimal)m_srcX[8]) & 255));
                                OutputPacketBuffer[24] = (byte)(((decimal.ToInt32((decimal)m_srcX[8]) >> 8) & 255));
                                //CP_LT.Y
                                OutputPacketBuffer[25] = (byte)((decimal.ToInt32((decimal)m_srcY[8]) & 255));
                                OutputPacketBuffer[26] = (byte)(((decimal.ToInt32((decimal)m_srcY[8]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[27] = (byte)((100 - SetValue1) & 255);
                                OutputPacketBuffer[28] = (byte)((100 - SetValue1) & 255);
                                //CP_LM2.X
                                OutputPacketBuffer[29] = (byte)((decimal.ToInt32((decimal)m_srcX[1]) & 255));
                                // The remaining five blocks take entries 1, 5, 4, 3, 7, each with
                                // 50 in at least one trailing byte. With SetValue1 10 the pairs
                                // are (10,50), (50,10), (50,50), (50,90), (90,50).
                                OutputPacketBuffer[30] = (byte)(((decimal.ToInt32((decimal)m_srcX[1]) >> 8) & 255));
                                //CP_LM2.Y
                                OutputPacketBuffer[31] = (byte)((decimal.ToInt32((decimal)m_srcY[1]) & 255));
                                OutputPacketBuffer[32] = (byte)(((decimal.ToInt32((decimal)m_srcY[1]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[33] = (byte)((SetValue1) & 255);
                                OutputPacketBuffer[34] = (byte)((50) & 255);

                                //CP_RT.X
                                OutputPacketBuffer[35] = (byte)((decimal.ToInt32((decimal)m_srcX[5]) & 255));
                                OutputPacketBuffer[36] = (byte)(((decimal.ToInt32((decimal)m_srcX[5]) >> 8) & 255));
                                //CP_RT.Y
                                OutputPacketBuffer[37] = (byte)((decimal.ToInt32((decimal)m_srcY[5]) & 255));
                                OutputPacketBuffer[38] = (byte)(((decimal.ToInt32((decimal)m_srcY[5]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[39] = (byte)(50);
                                OutputPacketBuffer[40] = (byte)((SetValue1) & 255);
                                //CP_RB.X
                                OutputPacketBuffer[41] = (byte)((decimal.ToInt32((decimal)m_srcX[4]) & 255));
                                OutputPacketBuffer[42] = (byte)(((decimal.ToInt32((decimal)m_srcX[4]) >> 8) & 255));
                                //CP_RB.Y
                                OutputPacketBuffer[43] = (byte)((decimal.ToInt32((decimal)m_srcY[4]) & 255));
                                OutputPacketBuffer[44] = (byte)(((decimal.ToInt32((decimal)m_srcY[4]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[45] = (byte)(50);
                                OutputPacketBuffer[46] = (byte)((50));
                                //CP_RM.X
                                OutputPacketBuffer[47] = (byte)((decimal.ToInt32((decimal)m_srcX[3]) & 255));
                                OutputPacketBuffer[48] = (byte)(((decimal.ToInt32((decimal)m_srcX[3]) >> 8) & 255));
                                //CP_RM.Y
                                OutputPacketBuffer[49] = (byte)((decimal.ToInt32((decimal)m_srcY[3]) & 255));
                                OutputPacketBuffer[50] = (byte)(((decimal.ToInt32((decimal)m_srcY[3]) >> 8) & 255));
                                //CPLX;
                                OutputPacketBuffer[51] = (byte)(50);
                                OutputPacketBuffer[52] = (byte)((100 - SetValue1) & 255);
                                //CP_RT.X
                                OutputPacketBuffer[53] = (byte)((decimal.ToInt32((decimal)m_srcX[7]) & 255));
                                OutputPacketBuffer[54] = (byte)(((decimal.ToInt32((decimal)m_srcX[7]) >> 8) & 255));
                                //CP_RT.Y
                                OutputPacketBuffer[55] = (byte)((decimal.ToInt32((decimal)m_srcY[7]) & 255));
                                OutputPacketBuffer[56] = (byte)(((decimal.ToInt32((decimal)m_srcY[7]) >> 8) & 255));
                                //CPLX
                                OutputPacketBuffer[57] = (byte)((100 - SetValue1) & 255);
                                // Nine blocks end at byte 58; bytes 59–64 stay 0. The entries used
                                // are 0–8, so both arrays need at least nine entries in either
                                // form.
                                OutputPacketBuffer[58] = (byte)((50));
                            }

                            // No try block: an exception from Open, the array lookups or the
                            // exchange reaches the caller, and _finishvalue is not set.
                            HIDDevice.Write(OutputPacketBuffer);
                            HIDDevice.Read(InputPacketBuffer);
                            // 255 is the result whenever reply byte 1 is not 0xFE.
                            _retvalue = 255;
                            if (InputPacketBuffer[1] == 0xFE)
                            {
                                // Reply byte 2 is taken as the result only when byte 1 matches the
                                // command byte of the request.
                                _retvalue = InputPacketBuffer[2];
                            }
                            _finishvalue = 255;
                            HIDDevice.Close();
                        }
                    }
                }
            }
            /// <summary>
            /// Writes FE/1/0x28 with 60 bytes of SerialPacketBuffer on the already open
            /// DeviceHandle, waits 50 ms and reads one reply. The reply is not examined here.
            /// </summary>
            public void DoSaveDeviceSerial()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                int tmpPacketBytesRead = 0;
                Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
                HIDOverlapped.Offset = 0;
                HIDOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = 0;
                // The header is the same as in DoGetDeviceSerial except byte 2, which is 1 here
                // and 0 there.
                OutputPacketBuffer[1] = 0xFE;
                OutputPacketBuffer[2] = 1;
                OutputPacketBuffer[3] = 0x28;

                // 0x3c = 60 bytes, at positions 5..64, fill the report to its 65-byte end, and
                // byte 4 stays 0. SerialPacketBuffer needs at least 60 entries.
                for (int i = 0; i < 0x3c; i++)
                {

                    OutputPacketBuffer[5 + i] = SerialPacketBuffer[i];
                }

                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                // The reply goes into the InputPacketBuffer member, not a local, so it is still
                // there after the method returns.
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out tmpPacketBytesRead, ref HIDOverlapped);

                // Set regardless of the write or read outcome, since neither return value is
                // checked.
                _finishvalue = (byte)255;
            }
            /// <summary>
            /// Sends header 05/00/1/0 on DeviceHandle, waits 250 ms and reads one reply into the
            /// InputPacketBufferUARTTemp member. Nothing here interprets the reply.
            /// </summary>
            public void DoGetProjectorScaleWork()
            {
                uint BytesWritten = 0;

                byte[] OutputPacketBuffer = new byte[65];

                int tmpPacketBytesRead = 0;


                Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
                HIDOverlapped.Offset = 0;
                HIDOverlapped.OffsetHigh = 0;


                // new already zeroes the array; after this loop every byte past index 4 is still
                // 0.
                for (int i = 0; i < 65; i++)
                {
                    OutputPacketBuffer[i] = 0x00;
                }

                OutputPacketBuffer[0] = 0x00;
                OutputPacketBuffer[1] = 0x05;
                OutputPacketBuffer[2] = 0x00;
                OutputPacketBuffer[3] = 1;
                OutputPacketBuffer[4] = 0;


                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                // This pause is 250 ms, five times the 50 ms the other DeviceHandle methods wait.
                Thread.Sleep(250);
                // The reply lands in InputPacketBufferUARTTemp rather than in a local, so it
                // outlives this call.
                Win32Api.ReadFile(DeviceHandle, InputPacketBufferUARTTemp, 65, out tmpPacketBytesRead, ref HIDOverlapped);

                _finishvalue = (byte)255;
            }
            /// <summary>
            /// Sends FE/0/0x28 with no payload on DeviceHandle, waits 50 ms, and reads the reply
            /// into the InputPacketBuffer member, where it stays after the method returns.
            /// </summary>
            public void DoGetDeviceSerial()
            {
                uint BytesWritten = 0;
                byte[] OutputPacketBuffer = new byte[65];
                int tmpPacketBytesRead = 0;
                Win32Api.OVERLAPPED HIDOverlapped = new Win32Api.OVERLAPPED();
                HIDOverlapped.Offset = 0;
                HIDOverlapped.OffsetHigh = 0;

                OutputPacketBuffer[0] = 0;
                OutputPacketBuffer[1] = 0xFE;
                OutputPacketBuffer[2] = 0;
                OutputPacketBuffer[3] = 0x28;


                Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
                Thread.Sleep(50);
                // Reply contents are left unparsed here; only the finish flag is set after the
                // read.
                Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out tmpPacketBytesRead, ref HIDOverlapped);
                _finishvalue = (byte)255;
            }
        }
    }
}
