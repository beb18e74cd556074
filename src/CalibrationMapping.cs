namespace HIDSP15
{
    /// <summary>
    /// Four-corner perspective mapping from the unit square onto a destination quad. The corner
    /// (0,0) goes to the top-left, (1,0) to the top-right, (0,1) to the bottom-left and (1,1) to
    /// the bottom-right corner given to setDestination. Until then the destination is the unit
    /// square itself, so warp returns its input.
    /// </summary>
    public class CalibrationMapping
    {
        // outX = (a*x + b*y + c) / (g*x + h*y + 1), outY = (d*x + e*y + f) / (g*x + h*y + 1)
        private double a, b, c, d, e, f, g, h;

        public CalibrationMapping()
        {
            setDestination(0f, 0f, 1f, 0f, 0f, 1f, 1f, 1f);
        }

        /// <summary>
        /// Sets the destination corners in the order top-left, top-right, bottom-left,
        /// bottom-right.
        /// </summary>
        public void setDestination(float x0, float y0, float x1, float y1, float x2, float y2, float x3, float y3)
        {
            // With (1,0) fixed on the top-right and (0,1) on the bottom-left, (1,1) lands on the
            // bottom-right exactly when g*(x1-x3) + h*(x2-x3) = sx, and likewise for y.
            double sx = (double)x0 - x1 + x3 - x2;
            double sy = (double)y0 - y1 + y3 - y2;
            if (sx == 0.0 && sy == 0.0)
            {
                // A parallelogram: the mapping is affine.
                g = 0.0;
                h = 0.0;
            }
            else
            {
                double dx1 = (double)x1 - x3;
                double dy1 = (double)y1 - y3;
                double dx2 = (double)x2 - x3;
                double dy2 = (double)y2 - y3;
                double den = dx1 * dy2 - dx2 * dy1;
                g = (sx * dy2 - dx2 * sy) / den;
                h = (dx1 * sy - sx * dy1) / den;
            }
            a = x1 - x0 + g * x1;
            b = x2 - x0 + h * x2;
            c = x0;
            d = y1 - y0 + g * y1;
            e = y2 - y0 + h * y2;
            f = y0;
        }

        public void warp(float x, float y, ref float outX, ref float outY)
        {
            double w = g * x + h * y + 1.0;
            outX = (float)((a * x + b * y + c) / w);
            outY = (float)((d * x + e * y + f) / w);
        }
    }
}
