// Stand-in for the camera library's AForge.Video members that HIDSP15 calls: the NewFrame event
// type and its arguments, through which a video source hands each captured frame to its handlers.

using System;
using System.Drawing;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        private Bitmap frame;

        public NewFrameEventArgs(Bitmap frame)
        {
            this.frame = frame;
        }

        // The frame belongs to the video source and is disposed after the handlers return, so a
        // handler that keeps it clones it.
        public Bitmap Frame
        {
            get { return frame; }
        }
    }
}
