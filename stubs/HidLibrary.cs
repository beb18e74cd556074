// Stand-in for the HID library the program reaches the sensor through by path: HIDBrowse lists
// the HID interfaces on the bus, HIDInfo names one, and HIDDev opens it, writes 65-byte output
// reports to it and reads its 65-byte input reports (blocking until one is there). The only HID
// interface on this bus is the stand-in device's (StandInDevice).
using System;
using System.Collections.Generic;

namespace HIDSP15
{
    public class HIDInfo
    {
        public HIDInfo(string path)
        {
            Path = path;
        }

        /// <summary>The interface's device path, lowercase as Windows reports it.</summary>
        public string Path { get; private set; }
    }

    public static class HIDBrowse
    {
        /// <summary>The HID interfaces on the bus now; empty when there is none.</summary>
        public static List<HIDInfo> Browse()
        {
            List<HIDInfo> infos = new List<HIDInfo>();
            StandInDevice device = StandInDevice.Current;
            if (device != null)
            {
                infos.Add(new HIDInfo(device.HidPath));
            }
            return infos;
        }
    }

    public class HIDDev
    {
        StandInDevice.Connection connection;

        /// <summary>Opens the interface; false when it is no longer on the bus.</summary>
        public bool Open(HIDInfo info)
        {
            Close();
            connection = StandInDevice.Connect(info.Path);
            return connection != null;
        }

        /// <summary>Sends one output report ([0] is the report ID).</summary>
        public bool Write(byte[] data)
        {
            return StandInDevice.Send(connection, data);
        }

        /// <summary>Waits for the next input report; false when the device is closed or gone.</summary>
        public bool Read(byte[] data)
        {
            return StandInDevice.Receive(connection, data);
        }

        public void Close()
        {
            if (connection != null)
            {
                StandInDevice.Disconnect(connection);
                connection = null;
            }
        }
    }
}
