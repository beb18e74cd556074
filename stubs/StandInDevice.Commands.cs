// Stand-in for the sensor's firmware: its settings, and its replies to the program's 65-byte
// command reports. [1] is the command group; in group 0x03 [2] is a register (low nibble 0 get,
// 1 set) with values from [3]; in the other groups [2] is 0 read, 1 write, 2 write and save, [3]
// the item and values from [4]. A write stores the report under its group and item and is echoed;
// a read answers with what is stored. "Save parameters" writes the settings to a file in the
// user's application-data folder, as the sensor writes its flash; the device reads that file when
// it starts and on "reset USB". Its camera sees the screen (CameraView), and the image tiles it
// sends are the grey of that view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace HIDSP15
{
    internal sealed partial class StandInDevice
    {
        /// <summary>A grey camera view, one byte a pixel, row by row.</summary>
        sealed class Grey
        {
            public int Width;
            public int Height;
            public byte[] Pixels;
            public DateTime Taken;
        }

        // The last report written for each setting, keyed by Key().
        readonly Dictionary<int, byte[]> settings = new Dictionary<int, byte[]>();
        // The region-gain table: 64 rows of 128 bytes.
        readonly byte[] gainTable = new byte[8192];
        // The camera is looked at again when its last view is older than this.
        static readonly TimeSpan ViewAge = TimeSpan.FromSeconds(1);
        readonly object viewSync = new object();
        Grey lastView;

        /// <summary>
        /// The setting a report names: group << 8 | item, where group 0x03 takes the register's
        /// high nibble as item, and the 25-point calibration (fe xx 25) adds its page ([4]) << 16.
        /// </summary>
        static int Key(byte[] report)
        {
            if (report[1] == 0x03)
            {
                return 0x0300 | (report[2] & 0xF0);
            }
            int key = (report[1] << 8) | report[3];
            if (report[1] == 0xFE && report[3] == 0x25)
            {
                key |= report[4] << 16;
            }
            return key;
        }

        static bool IsTileRequest(byte[] report)
        {
            return report[1] == 0x04 && report[2] == 0x01 && report[3] == 0x02;
        }

        /// <summary>The stored report of a setting; all zero when it was never written.</summary>
        byte[] Setting(int group, int item)
        {
            byte[] probe = new byte[65];
            probe[1] = (byte)group;
            probe[2] = (byte)item;
            probe[3] = (byte)item;
            byte[] stored;
            return settings.TryGetValue(Key(probe), out stored) ? stored : new byte[65];
        }

        /// <summary>Stores a setting as the write report that would set it, values from the usual place.</summary>
        void Put(int group, int item, params int[] values)
        {
            byte[] report = new byte[65];
            report[1] = (byte)group;
            int start = 4;
            if (group == 0x03)
            {
                report[2] = (byte)(item | 1);
                start = 3;
            }
            else
            {
                report[2] = 1;
                report[3] = (byte)item;
            }
            for (int i = 0; i < values.Length; i++)
            {
                report[start + i] = (byte)values[i];
            }
            settings[Key(report)] = report;
        }

        /// <summary>Answers one command; the replies go, in order, into the sender's queue.</summary>
        void Answer(byte[] request, Queue<byte[]> replies, Grey view)
        {
            byte group = request[1];
            byte[] reply = (byte[])request.Clone();

            if (group == 0x12)
            {
                // Region-gain table: 32 bytes at the offset in [3..4]; 2 also saves.
                int offset = request[3] | (request[4] << 8);
                if (offset + 32 <= gainTable.Length)
                {
                    if (request[2] == 0)
                    {
                        Array.Copy(gainTable, offset, reply, 5, 32);
                    }
                    else
                    {
                        Array.Copy(request, 5, gainTable, offset, 32);
                    }
                }
                if (request[2] == 2)
                {
                    SaveState();
                }
                replies.Enqueue(reply);
                return;
            }

            bool write = group == 0x03 ? (request[2] & 0x0F) != 0 : request[2] != 0;
            int item = group == 0x03 ? request[2] & 0xF0 : request[3];
            int start = group == 0x03 ? 3 : 4;

            if (group == 0x04 && item == 0x02)
            {
                // 1 asks for a 64x64 tile of the image; 0 stops the preview and is not answered.
                if (write)
                {
                    SendTile(request, replies, view);
                }
                return;
            }
            if (group == 0xFE && item == 0xE0)
            {
                // Reset USB: the device starts again from what it saved; nothing is answered.
                LoadState();
                return;
            }
            if (group == 0xFE && item == 0x30)
            {
                // 1 saves the parameters, 2 restores the defaults.
                if (request[2] == 1)
                {
                    SaveState();
                }
                else if (request[2] == 2)
                {
                    Defaults();
                }
                replies.Enqueue(reply);
                return;
            }

            if (write)
            {
                settings[Key(request)] = (byte[])request.Clone();
                replies.Enqueue(reply);
                return;
            }

            Array.Clear(reply, start, 65 - start);
            if (group == 0x04 && item == 0x00)
            {
                // Firmware version: M [8].[7].[6].[5], F [10].[9], build [16][15]-[14]-[13].
                reply[5] = (byte)(Model == "sp12" ? 12 : 15);
                reply[6] = 3;
                reply[7] = 0;
                reply[8] = 1;
                reply[9] = 5;
                reply[10] = 2;
                reply[13] = 0x19;
                reply[14] = 6;
                reply[15] = 0x19;
                reply[16] = 0x20;
                replies.Enqueue(reply);
                return;
            }
            byte[] stored;
            if (settings.TryGetValue(Key(request), out stored))
            {
                Array.Copy(stored, start, reply, start, 65 - start);
            }
            if (group == 0x03)
            {
                // The sensor group reports its status in [2]: 0 is OK.
                reply[2] = 0;
            }
            if (group == 0x04 && item == 0x01)
            {
                // Laser sync is [4], the curtain type [5]; the curtain reader takes the type from [14].
                reply[14] = reply[5];
            }
            replies.Enqueue(reply);
        }

        /// <summary>
        /// The 64x64 tile whose top-left corner is column [5..6], row [7..8] of the camera view, as
        /// 69 reports numbered in [4]: 68 of 60 grey bytes and a last one of 16, from [5].
        /// Pixels beyond the view are black.
        /// </summary>
        void SendTile(byte[] request, Queue<byte[]> replies, Grey view)
        {
            int left = request[5] | (request[6] << 8);
            int top = request[7] | (request[8] << 8);
            byte[] tile = new byte[64 * 64];
            for (int y = 0; y < 64; y++)
            {
                for (int x = 0; x < 64; x++)
                {
                    int vx = left + x;
                    int vy = top + y;
                    if (vx < view.Width && vy < view.Height)
                    {
                        tile[y * 64 + x] = view.Pixels[vy * view.Width + vx];
                    }
                }
            }
            for (int sequence = 0; sequence < 69; sequence++)
            {
                byte[] report = new byte[65];
                report[1] = 0x04;
                report[2] = 0x01;
                report[3] = 0x02;
                report[4] = (byte)sequence;
                Array.Copy(tile, sequence * 60, report, 5, sequence < 68 ? 60 : 16);
                replies.Enqueue(report);
            }
        }

        /// <summary>What the camera sees now, in grey; a view younger than ViewAge is reused.</summary>
        Grey View()
        {
            lock (viewSync)
            {
                if (lastView != null && DateTime.Now - lastView.Taken < ViewAge)
                {
                    return lastView;
                }
                using (Bitmap frame = CameraView.Capture(CameraView.FrameSize(Model)))
                {
                    Grey view = new Grey();
                    view.Width = frame.Width;
                    view.Height = frame.Height;
                    view.Pixels = new byte[frame.Width * frame.Height];
                    BitmapData data = frame.LockBits(new Rectangle(0, 0, frame.Width, frame.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    byte[] row = new byte[data.Stride];
                    for (int y = 0; y < frame.Height; y++)
                    {
                        Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, data.Stride);
                        for (int x = 0; x < frame.Width; x++)
                        {
                            int b = row[x * 3], g = row[x * 3 + 1], r = row[x * 3 + 2];
                            view.Pixels[y * frame.Width + x] = (byte)((r * 299 + g * 587 + b * 114) / 1000);
                        }
                    }
                    frame.UnlockBits(data);
                    view.Taken = DateTime.Now;
                    lastView = view;
                    return view;
                }
            }
        }

        /// <summary>The settings of a new sensor.</summary>
        void Defaults()
        {
            settings.Clear();
            for (int i = 0; i < gainTable.Length; i++)
            {
                gainTable[i] = 0x10;
            }
            gainTable[0] = 10;
            // Touch mode: 2 = touch.
            Put(0xFE, 0x05, 2);
            // Lens compensation on, driver-free, smoothing 3.
            Put(0xFE, 0x10, 0, 1, 1, 3);
            // Threshold 120 (offset 0, one value).
            Put(0x04, 0x10, 0, 1, 120);
            // Background on, one frame.
            Put(0x04, 0x1C, 1, 1);
            // Laser sync on, curtain type 1 (EDI).
            Put(0x04, 0x01, 1, 1);
            // CMOS: desktop (0), front (1).
            Put(0x03, 0x40, 0, 1);
            // Mask on, around the band the sensor sees on a desk, in camera pixels x 16.
            int right = CameraView.FrameSize(Model).Width * 16;
            int[] mask = { 0, 960, right / 2, 960, right, 960, right, 3040, right, 6080, right / 2, 6080, 0, 6080, 0, 3040 };
            int[] maskValues = new int[1 + 32];
            maskValues[0] = 1;
            for (int i = 0; i < mask.Length; i++)
            {
                maskValues[1 + 2 * i] = mask[i] & 0xff;
                maskValues[2 + 2 * i] = (mask[i] >> 8) & 0xff;
            }
            Put(0x04, 0x04, maskValues);
            // Serial number, ASCII from [5].
            byte[] serial = Encoding.ASCII.GetBytes((Model == "sp12" ? "SP12" : "SP15") + "-000001");
            int[] serialValues = new int[1 + serial.Length];
            for (int i = 0; i < serial.Length; i++)
            {
                serialValues[1 + i] = serial[i];
            }
            Put(0xFE, 0x28, serialValues);
        }

        string StateFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HIDSP15", "StandInDevice-" + Model + ".bin");
            }
        }

        /// <summary>Writes the settings and the gain table to the state file.</summary>
        void SaveState()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StateFile));
            using (BinaryWriter writer = new BinaryWriter(File.Create(StateFile)))
            {
                writer.Write(settings.Count);
                foreach (KeyValuePair<int, byte[]> setting in settings)
                {
                    writer.Write(setting.Key);
                    writer.Write(setting.Value);
                }
                writer.Write(gainTable);
            }
        }

        /// <summary>Starts from the defaults, then from what the state file holds, if there is one.</summary>
        void LoadState()
        {
            Defaults();
            if (!File.Exists(StateFile))
            {
                return;
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(StateFile)))
            {
                settings.Clear();
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    int key = reader.ReadInt32();
                    settings[key] = reader.ReadBytes(65);
                }
                reader.Read(gainTable, 0, gainTable.Length);
            }
        }
    }
}
