// Stand-in for the camera library's AForge.Imaging.Filters members that HIDSP15 calls: median,
// erosion and dilatation over a square neighbourhood, and the linear levels stretch. They work per
// colour channel on 24bpp and 32bpp bitmaps; alpha is kept as it is.

using System;
using System.Drawing;
using AForge.Imaging;

namespace AForge.Imaging.Filters
{
    public class Median
    {
        private int size;

        // The size is odd and at least 3: 2 works as 3, 4 as 5.
        public Median(int size)
        {
            this.size = Math.Max(3, size | 1);
        }

        public Bitmap Apply(Bitmap image)
        {
            return Neighbourhood.Apply(image, size, (values, count) =>
            {
                // Insertion sort of the few neighbourhood values, then the middle one.
                for (int i = 1; i < count; i++)
                {
                    byte value = values[i];
                    int j = i - 1;
                    for (; j >= 0 && values[j] > value; j--)
                    {
                        values[j + 1] = values[j];
                    }
                    values[j + 1] = value;
                }
                return values[count / 2];
            });
        }
    }

    // Grey erosion: the smallest value of the 3x3 neighbourhood.
    public class Erosion
    {
        public Bitmap Apply(Bitmap image)
        {
            return Neighbourhood.Apply(image, 3, (values, count) =>
            {
                byte min = 255;
                for (int i = 0; i < count; i++)
                {
                    min = Math.Min(min, values[i]);
                }
                return min;
            });
        }
    }

    // Grey dilatation: the largest value of the 3x3 neighbourhood.
    public class Dilatation
    {
        public Bitmap Apply(Bitmap image)
        {
            return Neighbourhood.Apply(image, 3, (values, count) =>
            {
                byte max = 0;
                for (int i = 0; i < count; i++)
                {
                    max = Math.Max(max, values[i]);
                }
                return max;
            });
        }
    }

    // Stretches each channel's input range linearly to 0..255; values outside it are clamped.
    public class LevelsLinear
    {
        public IntRange InRed { get; set; } = new IntRange(0, 255);

        public IntRange InGreen { get; set; } = new IntRange(0, 255);

        public IntRange InBlue { get; set; } = new IntRange(0, 255);

        public void ApplyInPlace(Bitmap image)
        {
            int stride, bpp;
            byte[] pixels = PixelBytes.Read(image, out stride, out bpp);
            // Pixel bytes are in the order blue, green, red.
            byte[][] maps = { Map(InBlue), Map(InGreen), Map(InRed) };
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        int i = y * stride + x * bpp + c;
                        pixels[i] = maps[c][pixels[i]];
                    }
                }
            }
            PixelBytes.Write(image, pixels);
        }

        private static byte[] Map(IntRange range)
        {
            byte[] map = new byte[256];
            for (int v = 0; v < 256; v++)
            {
                if (v <= range.Min)
                {
                    map[v] = 0;
                }
                else if (v >= range.Max)
                {
                    map[v] = 255;
                }
                else
                {
                    map[v] = (byte)((v - range.Min) * 255 / (range.Max - range.Min));
                }
            }
            return map;
        }
    }

    // Replaces each channel value by the value picked from its size x size neighbourhood (clipped
    // at the borders), into a new bitmap of the same size and pixel format.
    internal static class Neighbourhood
    {
        public static Bitmap Apply(Bitmap image, int size, Func<byte[], int, byte> pick)
        {
            int stride, bpp;
            byte[] source = PixelBytes.Read(image, out stride, out bpp);
            byte[] result = (byte[])source.Clone();
            int radius = size / 2;
            byte[] values = new byte[size * size];
            int width = image.Width;
            int height = image.Height;
            for (int y = 0; y < height; y++)
            {
                int top = Math.Max(0, y - radius);
                int bottom = Math.Min(height - 1, y + radius);
                for (int x = 0; x < width; x++)
                {
                    int left = Math.Max(0, x - radius) * bpp;
                    int right = Math.Min(width - 1, x + radius) * bpp;
                    for (int c = 0; c < 3; c++)
                    {
                        int count = 0;
                        for (int row = top * stride + c; row <= bottom * stride + c; row += stride)
                        {
                            for (int i = row + left; i <= row + right; i += bpp)
                            {
                                values[count++] = source[i];
                            }
                        }
                        result[y * stride + x * bpp + c] = pick(values, count);
                    }
                }
            }
            Bitmap filtered = new Bitmap(image.Width, image.Height, image.PixelFormat);
            PixelBytes.Write(filtered, result);
            return filtered;
        }
    }
}
