// Stand-in for the camera library's AForge.Video.DirectShow members that HIDSP15 calls: the list of
// video input devices and the capture device. The only camera on this machine is the stand-in
// device's UVC camera (StandInDevice.Current, none when it is off the bus); its frames are the
// primary screen as CameraView captures it, at the one frame size the model gives.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using HIDSP15;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        // The DirectShow category of video input devices (CLSID_VideoInputDeviceCategory).
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        private string name;
        private string monikerString;

        public FilterInfo(string name, string monikerString)
        {
            this.name = name;
            this.monikerString = monikerString;
        }

        public string Name
        {
            get { return name; }
        }

        public string MonikerString
        {
            get { return monikerString; }
        }
    }

    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
            : base(Collect(category))
        {
        }

        private static List<FilterInfo> Collect(Guid category)
        {
            List<FilterInfo> filters = new List<FilterInfo>();
            StandInDevice device = StandInDevice.Current;
            if (category == FilterCategory.VideoInputDevice && device != null)
            {
                filters.Add(new FilterInfo("USB Video Device",
                    @"@device:pnp:\\?\usb#" + device.UvcId + @"#7&1c4d0a3&0&0003#{65e8773d-8f56-11d0-a3b9-00a0c9223196}\global"));
            }
            return filters;
        }
    }

    public class VideoCapabilities
    {
        private Size frameSize;

        internal VideoCapabilities(Size frameSize)
        {
            this.frameSize = frameSize;
        }

        public Size FrameSize
        {
            get { return frameSize; }
        }
    }

    public class VideoCaptureDevice
    {
        // About 25 frames a second when capturing is quick enough.
        private const int FramePeriod = 40;

        private string moniker;
        private VideoCapabilities[] capabilities;
        private Thread thread;
        private volatile bool stopRequested;
        private int framesReceived;

        public event NewFrameEventHandler NewFrame;

        public VideoCaptureDevice(string deviceMoniker)
        {
            moniker = deviceMoniker;
            StandInDevice device = StandInDevice.Current;
            if (device != null && moniker.Contains(device.UvcId))
            {
                capabilities = new VideoCapabilities[] { new VideoCapabilities(CameraView.FrameSize(device.Model)) };
            }
            else
            {
                capabilities = new VideoCapabilities[0];
            }
        }

        public VideoCapabilities[] VideoCapabilities
        {
            get { return capabilities; }
        }

        public VideoCapabilities[] SnapshotCapabilities
        {
            get { return capabilities; }
        }

        public VideoCapabilities VideoResolution { get; set; }

        public VideoCapabilities SnapshotResolution { get; set; }

        /// <summary>
        /// Only stored in this stub: no snapshot frames are ever produced, whereas AForge raises
        /// its SnapshotFrame event for still-pin frames when this is true.
        /// </summary>
        public bool ProvideSnapshots { get; set; }

        public bool IsRunning
        {
            get { return thread != null && thread.IsAlive; }
        }

        // Frames received since the last read of this property.
        public int FramesReceived
        {
            get { return Interlocked.Exchange(ref framesReceived, 0); }
        }

        public void Start()
        {
            if (IsRunning)
            {
                return;
            }
            stopRequested = false;
            framesReceived = 0;
            thread = new Thread(WorkerThread);
            thread.Name = moniker;
            thread.IsBackground = true;
            thread.Start();
        }

        // Asks the capture thread to end and returns without waiting for it.
        public void SignalToStop()
        {
            stopRequested = true;
        }

        private bool CameraOnBus()
        {
            StandInDevice device = StandInDevice.Current;
            return device != null && moniker.Contains(device.UvcId);
        }

        private void WorkerThread()
        {
            Stopwatch clock = new Stopwatch();
            // When the camera leaves the bus this loop just ends and raises nothing; AForge's
            // capture device reports a lost device through its PlayingFinished event.
            while (!stopRequested && CameraOnBus() && capabilities.Length != 0)
            {
                clock.Restart();
                Size size = (VideoResolution != null) ? VideoResolution.FrameSize : capabilities[0].FrameSize;
                Bitmap frame = CameraView.Capture(size);
                Interlocked.Increment(ref framesReceived);
                NewFrameEventHandler handlers = NewFrame;
                if (handlers != null)
                {
                    handlers(this, new NewFrameEventArgs(frame));
                }
                frame.Dispose();

                int rest = FramePeriod - (int)clock.ElapsedMilliseconds;
                if (rest > 0)
                {
                    Thread.Sleep(rest);
                }
            }
        }
    }
}
