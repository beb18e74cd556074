// Stand-in for the camera library's AForge.Imaging members that HIDSP15 calls: the blob counter that
// finds the connected regions of non-black pixels in a frame (the projected screen, the calibration
// dots) and returns their bounding boxes, and the pixel access the filters share.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
    public enum ObjectsOrder
    {
        None,
        // Bigger objects (bounding box area) first.
        Size
    }

    public class BlobCounter
    {
        private List<Rectangle> rectangles = new List<Rectangle>();

        // Kept as set; as without blob filtering, they do not drop any object.
        public int MinWidth { get; set; }

        public int MinHeight { get; set; }

        public ObjectsOrder ObjectsOrder { get; set; }

        // Labels the 8-connected regions of pixels with any colour channel above 0.
        public void ProcessImage(Bitmap image)
        {
            int stride, bpp;
            byte[] pixels = PixelBytes.Read(image, out stride, out bpp);
            int width = image.Width;
            int height = image.Height;
            bool[] seen = new bool[width * height];
            int[] stack = new int[width * height];
            rectangles.Clear();

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (seen[y * width + x] || !IsObject(pixels, stride, bpp, x, y))
                    {
                        continue;
                    }
                    int left = x, right = x, top = y, bottom = y;
                    int count = 0;
                    seen[y * width + x] = true;
                    stack[count++] = y * width + x;
                    while (count > 0)
                    {
                        int p = stack[--count];
                        int px = p % width;
                        int py = p / width;
                        left = Math.Min(left, px);
                        right = Math.Max(right, px);
                        top = Math.Min(top, py);
                        bottom = Math.Max(bottom, py);
                        for (int ny = Math.Max(0, py - 1); ny <= Math.Min(height - 1, py + 1); ny++)
                        {
                            for (int nx = Math.Max(0, px - 1); nx <= Math.Min(width - 1, px + 1); nx++)
                            {
                                int n = ny * width + nx;
                                if (!seen[n] && IsObject(pixels, stride, bpp, nx, ny))
                                {
                                    seen[n] = true;
                                    stack[count++] = n;
                                }
                            }
                        }
                    }
                    rectangles.Add(new Rectangle(left, top, right - left + 1, bottom - top + 1));
                }
            }

            if (ObjectsOrder == ObjectsOrder.Size)
            {
                rectangles = rectangles.OrderByDescending(r => r.Width * r.Height).ToList();
            }
        }

        public Rectangle[] GetObjectsRectangles()
        {
            return rectangles.ToArray();
        }

        private static bool IsObject(byte[] pixels, int stride, int bpp, int x, int y)
        {
            int i = y * stride + x * bpp;
            return pixels[i] > 0 || pixels[i + 1] > 0 || pixels[i + 2] > 0;
        }
    }

    // Copies the pixels of a 24bpp or 32bpp bitmap out to a byte array (blue, green, red[, alpha]
    // per pixel, rows stride bytes apart) and back.
    internal static class PixelBytes
    {
        public static byte[] Read(Bitmap image, out int stride, out int bpp)
        {
            BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, image.PixelFormat);
            stride = data.Stride;
            bpp = Image.GetPixelFormatSize(image.PixelFormat) / 8;
            byte[] pixels = new byte[stride * image.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            image.UnlockBits(data);
            return pixels;
        }

        public static void Write(Bitmap image, byte[] pixels)
        {
            BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, image.PixelFormat);
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            image.UnlockBits(data);
        }
    }
}
