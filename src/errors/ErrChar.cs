/*
 * Computes accuracy statistics for sets of measured positions against a known true position, and
 * propagates sensor and attitude deviations into three error components per sample. RMS_1D is the
 * base: the 2D and 3D RMS measures and the R95 variants build on its per-axis results, and Ellipse
 * reuses its squares as second moments. CEP and SEP instead sort the distance of each sample from
 * the true point and take the middle one. All methods are stateless and expect parallel arrays
 * indexed by sample.
 */
using System;

namespace errors
{
    public static class ErrChar
    {
        //funkce RMS_1D
        public static double RMS_1D(double[] values, double right)
        {
            double sum = 0;
            double result;
            for (int i = 0; i < values.Length; i++)
            {
                sum += Math.Pow((values[i] - right), 2);
            }
            result = Math.Sqrt(sum/values.Length);
            return result;
        }

        //funkce R95_1D
        public static double R95_1D(double[] values, double right)
        {
            // Scales the one-axis RMS linearly by 1.96.
            double result = 1.96 * RMS_1D(values, right);
            return result;
        }

        //funkce DRMS
        public static double DRMS(double[] x, double[] y, double rightX, double rightY)
        {
            // Square root of the summed squared axis RMS values. For example, x={1,3} and y={2,2}
            // with a true point of (2,2) give sqrt(1+0)=1.
            double result = Math.Sqrt(Math.Pow(RMS_1D(x, rightX), 2) + Math.Pow(RMS_1D(y, rightY), 2));
            return result;
        }

        //funkce R95_2D
        public static double R95_2D(double[] x, double[] y, double rightX, double rightY)
        {
            // Scales the combined horizontal RMS by 1.9, a different factor from the 1.96 used in
            // R95_1D.
            double result = 1.9 * DRMS(x, y, rightX, rightY);
            return result;
        }

        //funkce CEP
        public static double CEP(double[] x, double[] y, double rightX, double rightY)
        {
            // Median horizontal distance from the true point. For an even count, index Length/2
            // picks the upper of the two middle values, so sorted {1,2,3,4} gives 3. An empty x
            // leaves r empty, and r[0] throws IndexOutOfRangeException. y must be at least as long
            // as x.
            double result;
            double[] r = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                r[i] = Math.Sqrt(Math.Pow((x[i] - rightX), 2) + Math.Pow((y[i] - rightY), 2));
            }
            // Sorting the local array r leaves the caller's arrays untouched.
            Array.Sort(r);
            int m = r.Length / 2;
            result = r[m];
            return result;
        }

        //funkce Ellipse
        public static double[] Ellipse(double[] x, double[] y, double rightX, double rightY, double probability = 0.39)
        {
            // Holds the two semi-axes and an orientation angle in degrees, for an ellipse at the
            // given probability. The ellipse is built from second moments about the true point.
            double[] result = new double[3];
            double E_2x, E_2y, E_xy, sxy = 0, sx = 0, sy = 0;
            int N = x.Length;
            //vypocity pro koeficienty
            E_2x = Math.Pow(RMS_1D(x, rightX), 2);
            E_2y = Math.Pow(RMS_1D(y, rightY), 2);
            for (int i = 0; i < N; i++)
            {
                sxy += (x[i] - rightX) * (y[i] - rightY);
                sx += x[i] - rightX;
                sy += y[i] - rightY;
            }
            // The cross moment about the true point minus the product of the mean offsets: sxy/N -
            // (sx/N)(sy/N). 1.0/N forces floating-point division, and Math.Pow already returns a
            // double.
            E_xy = 1.0 / N * sxy - 1 / Math.Pow(N, 2) * sx * sy;

            // Math.Log with base Math.E is the natural log, so probability 0.39 gives a factor of
            // -ln(0.61)≈0.494. Subtracting the root makes this denominator the smaller one, so
            // result[0] is the larger semi-axis. Example: E_2x=4, E_2y=1 and E_xy=0 give a root of
            // 3, a denominator of 2 and result[0]=sqrt(4·0.494·4/2)≈1.99.
            result[0] = Math.Sqrt((4 * ((-Math.Log((1 - probability), Math.E))) * (E_2x * E_2y - Math.Pow(E_xy, 2))) / (E_2x + E_2y - Math.Sqrt(Math.Pow(E_2y - E_2x, 2) + 4 * Math.Pow(E_xy, 2))));
            // Same numerator with the root added instead. In the example above, the denominator is
            // 8 and result[1]≈0.99.
            result[1] = Math.Sqrt((4 * ((-Math.Log((1 - probability), Math.E))) * (E_2x * E_2y - Math.Pow(E_xy, 2))) / (E_2x + E_2y + Math.Sqrt(Math.Pow(E_2y - E_2x, 2) + 4 * Math.Pow(E_xy, 2))));
            // Half the atan2 of the moment terms, converted to degrees. In the example, this is
            // atan2(0,3)=0.
            result[2] = 0.5 * Math.Atan2(2 * E_xy, (E_2x - E_2y)) * 180 / Math.PI;
            // The sign of the angle flips whenever the second semi-axis is strictly smaller. Equal
            // semi-axes keep the sign.
            if (result[1] < result[0]) result[2] *= (-1);
            
            return result;
        }

        //MRSE 3D
        public static double MRSE(double[] x, double[] y, double[] z, double rightX, double rightY, double rightZ)
        {
            // Three-axis analogue of DRMS: the square root of the summed squared per-axis RMS
            // values.
            double result = Math.Sqrt(Math.Pow(RMS_1D(x, rightX), 2) + Math.Pow(RMS_1D(y, rightY), 2) + Math.Pow(RMS_1D(z, rightZ), 2));
            return result;
        }

        //SEP 3D
        public static double SEP(double[] x, double[] y, double[] z, double rightX, double rightY, double rightZ)
        {
            double result;
            // 3D counterpart of CEP: the median of spatial distances. It makes the same
            // upper-middle choice for even counts and fails the same way on empty input.
            double[] r = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                r[i] = Math.Sqrt(Math.Pow((x[i] - rightX), 2) + Math.Pow((y[i] - rightY), 2) + Math.Pow((z[i] - rightZ), 2));
            }
            Array.Sort(r);
            int m = r.Length / 2;
            result = r[m];
            return result;
        }


        //transformace mereni ze systemu senzoru do globalniho systemu
        public static double[,] Trans_Global(double[] lat, double[] longit, double[] h, double[] alfa, double[] beta, double[] gama, double[] odch1, double[] odch2, double[] odch3, double x, double y, double z)
        {
            double[] a = new double[alfa.Length];
            double[] b = new double[beta.Length];
            double[] c = new double[gama.Length];
            double alfaNull = 0;
            double betaNull = 0;
            double gamaNull = 0;

            double[] lata = new double[lat.Length];


            double DRa1, DRa2, DRa3;
            double DRb1, DRb2, DRb3, DRc1, DRc2, DRc3;
            double DRb1a1, DRb1a2, DRb1a3, DRb2a1, DRb2a2, DRb2a3, DRb3a1, DRb3a2, DRb3a3;
            double DRc1a1, DRc1a2, DRc1a3;
            double F0k = 1;
            double F0b = 0;
            double F0a = 0;

            double A1, A2, A3;


            // Column i holds three combined error components for sample i. Latitude and angles
            // arrive in degrees, and x, y, z is a fixed offset in the sensor frame. Every input
            // array must be at least lat.Length long.
            double[,] result = new double[3, lat.Length];

            double R = 6378137; //rovnikový polomer - m
            double Rp = 6356752.31425; //polarní polomer - m
            double e = Math.Sqrt(1 - Math.Pow(Rp / R, 2));    //numerická výstřednost


            //prevod na radiany a vypravkovani uhlu vybocenim
            for (int i = 0; i < lat.Length; i++)
            {
                lata[i] = lat[i] * Math.PI / 180;

                a[i] = alfa[i] * Math.PI / 180;
                b[i] = beta[i] * Math.PI / 180;
                c[i] = gama[i] * Math.PI / 180;

                // Accumulates the means of the raw degree angles. Later, each sample's deviation
                // from these means is multiplied by the sensitivity terms.
                alfaNull += alfa[i] / lat.Length;

                betaNull += beta[i] / lat.Length;

                gamaNull += gama[i] / lat.Length;
            }
            // Writes the three mean angles and the sample count to the console as a side effect.
            Console.WriteLine(alfaNull + "  " + betaNull + "  " + gamaNull + " delka=" + lat.Length);

            for (int i = 0; i < lat.Length; i++)
            {
                // Radius of curvature in the prime vertical at latitude i, from the equatorial
                // radius and the eccentricity above.
                double Ni = R / Math.Sqrt(1 - Math.Pow(e, 2) * (Math.Pow(Math.Sin(lata[i]), 2)));

                // A1 to A3 are the offset rotated by the three angles of the sample.
                A1 = (Math.Cos(c[i]) * Math.Cos(b[i]) - Math.Sin(a[i]) * Math.Sin(b[i]) * Math.Sin(c[i])) * x - Math.Cos(a[i]) * Math.Sin(c[i]) * y + (Math.Cos(c[i]) * Math.Sin(b[i]) + Math.Sin(c[i]) * Math.Sin(a[i]) * Math.Cos(b[i])) * z;
                A2 = (Math.Cos(b[i]) * Math.Sin(c[i]) + Math.Sin(a[i]) * Math.Sin(b[i]) * Math.Cos(c[i])) * x + Math.Cos(a[i]) * Math.Cos(c[i]) * y + (Math.Sin(c[i]) * Math.Sin(b[i]) - Math.Sin(a[i]) * Math.Cos(b[i]) * Math.Cos(c[i])) * z;
                A3 = -Math.Cos(a[i]) * Math.Sin(b[i]) * x + Math.Sin(a[i]) * y + Math.Cos(a[i]) * Math.Cos(b[i]) * z;

                // The DR terms are analytic sensitivities of the rotated offset to each angle.
                // DRc3 is zero, so the gamma term drops out of the third output row.
                DRb1 = Math.Sin(c[i]) * (Math.Cos(a[i]) * (z * Math.Cos(b[i]) - x * Math.Sin(b[i])) + y * Math.Sin(a[i]));
                DRb2 = -Math.Cos(c[i]) * (Math.Cos(a[i]) * (z * Math.Cos(b[i]) - x * Math.Sin(b[i])) + y * Math.Sin(a[i]));
                DRb3 = Math.Sin(a[i]) * (x * Math.Sin(b[i]) + z * Math.Cos(b[i])) - y * Math.Cos(a[i]);

                DRa1 = Math.Cos(b[i]) * (z * Math.Cos(c[i]) - x * Math.Sin(a[i]) * Math.Sin(c[i])) - Math.Sin(b[i]) * (z * Math.Sin(a[i]) * Math.Sin(c[i]) + x * Math.Cos(c[i]));
                DRa2 = Math.Sin(b[i]) * (z * Math.Sin(a[i]) * Math.Cos(c[i]) - x * Math.Sin(c[i])) + Math.Cos(b[i]) * (x * Math.Sin(a[i]) * Math.Cos(c[i]) + z * Math.Sin(c[i]));
                DRa3 = Math.Cos(a[i]) * (z * Math.Sin(b[i]) - x * Math.Cos(b[i]));

                DRc1 = -Math.Cos(b[i]) * (z * Math.Sin(a[i]) * Math.Cos(c[i]) - x * Math.Sin(c[i])) - Math.Sin(b[i]) * (x * Math.Sin(a[i]) * Math.Cos(c[i]) + z * Math.Sin(c[i])) - y * Math.Cos(a[i]) * Math.Cos(c[i]);
                DRc2 = -Math.Sin(c[i]) * (x * Math.Sin(a[i]) * Math.Sin(b[i]) + y * Math.Cos(a[i])) + Math.Cos(b[i]) * (z * Math.Sin(a[i]) * Math.Sin(c[i]) + x * Math.Cos(c[i])) + z * Math.Sin(b[i]) * Math.Cos(c[i]);
                DRc3 = 0;

                // These terms divide by (Ni + h) and the cosine of latitude. The square roots give
                // NaN if A1 exceeds (Ni + h)·cos(lat) or A2 exceeds Ni + h. A cosine of zero
                // divides by zero.
                DRb1a1 = Math.Tan(lata[i]) * A1 / ((Ni + h[i]) * Math.Cos(lata[i]) * Math.Sqrt(1 - (Math.Pow(A1, 2) / (Math.Pow(Ni + h[i], 2) * Math.Pow(Math.Cos(lata[i]), 2)))));
                DRb1a2 = A2 / (Math.Pow(Ni + h[i], 2) * Math.Sqrt(1 - Math.Pow(A2, 2) / Math.Pow(Ni + h[i], 2)));
                DRb1a3 = -A1 / (Math.Pow(Ni + h[i], 2) * Math.Cos(lata[i]) * Math.Sqrt(1 - 1 / (Math.Pow(Ni + h[i], 2) * Math.Pow(Math.Cos(lata[i]), 2))));

                DRb2a1 = DRb2 / ((Ni + h[i]) * Math.Sqrt(1 - (Math.Pow(A2, 2) / Math.Pow(Ni + h[i], 2))));
                DRb2a2 = DRb1 / ((Ni + h[i]) * Math.Cos(lata[i]) * Math.Sqrt(1 - (Math.Pow(A1, 2) / (Math.Pow(Ni + h[i], 2) * Math.Pow(Math.Cos(lata[i]), 2)))));
                DRb2a3 = DRb3;

                DRb3a1 = DRa2 / ((Ni + h[i]) * Math.Sqrt(1 - Math.Pow(A2, 2) / Math.Pow(Ni + h[i], 2)));
                DRb3a2 = DRa1 / ((Ni + h[i]) * Math.Cos(lata[i]) * Math.Sqrt(1 - Math.Pow(A1, 2) / (Math.Pow(Ni + h[i], 2) * Math.Pow(Math.Cos(lata[i]), 2))));
                DRb3a3 = DRa3;

                DRc1a1 = DRc2 / ((Ni + h[i]) * Math.Sqrt(1 - Math.Pow(A2, 2) / Math.Pow(Ni + h[i], 2)));
                DRc1a2 = DRc1 / ((Ni + h[i]) * Math.Cos(lata[i]) * Math.Sqrt(1 - Math.Pow(A1, 2) / (Math.Pow(Ni + h[i], 2) * Math.Pow(Math.Cos(lata[i]), 2))));
                DRc1a3 = DRc3;

                // Each row is a root-sum-square of separate terms. With F0k=1 and F0b=F0a=0, odch1
                // enters row 0 directly, odch2 enters row 1 and odch3 enters row 2. The
                // zero-weighted terms vanish.
                result[0, i] = Math.Sqrt(Math.Pow((F0k * odch1[i]), 2) + Math.Pow((F0b * odch2[i]), 2) + Math.Pow((DRb1a2 * odch3[i]), 2) + Math.Pow((DRb2a1 * (alfa[i] - alfaNull)), 2) + Math.Pow((DRb3a1 * (beta[i] - betaNull)), 2) + Math.Pow((DRc1a1 * (gama[i] - gamaNull)), 2));
                result[1, i] = Math.Sqrt(Math.Pow((DRb1a1 * odch1[i]), 2) + Math.Pow((F0k * odch2[i]), 2) + Math.Pow((DRb1a3 * odch3[i]), 2) + Math.Pow((DRb2a2 * (alfa[i] - alfaNull)), 2) + Math.Pow((DRb3a2 * (beta[i] - betaNull)), 2) + Math.Pow((DRc1a2 * (gama[i] - gamaNull)), 2));
                result[2, i] = Math.Sqrt(Math.Pow((F0a * odch1[i]), 2) + Math.Pow((F0a * odch2[i]), 2) + Math.Pow((F0k * odch3[i]), 2) + Math.Pow((DRb2a3 * (alfa[i] - alfaNull)), 2) + Math.Pow((DRb3a3 * (beta[i] - betaNull)), 2) + Math.Pow((DRc1a3 * (gama[i] - gamaNull)), 2));
            }
            return result;
        }
    }
}
