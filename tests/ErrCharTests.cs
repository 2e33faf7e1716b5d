/*
 * Checks the ErrChar error figures against values worked out by hand from small point sets, each
 * measured from the origin. The 1D, 2D and 3D tests feed coordinate arrays plus reference values
 * of 0 and compare with RMS, DRMS, MRSE and median radii. The ellipse test also checks orientation
 * by turning its point set. The last test checks that Trans_Global returns one row per axis and
 * one column per sample.
 */
using System;
using errors;
using Xunit;

namespace SensorMain.Tests
{
    public class ErrCharTests
    {
        [Fact]
        public void OneDimensionalFigures()
        {
            // The squares are 1, 1, 9 and 9, which sum to 20; over 4 samples that gives 5, so the
            // RMS is sqrt(5).
            double[] values = { 1, -1, 3, -3 };

            Assert.Equal(Math.Sqrt(5), ErrChar.RMS_1D(values, 0), 1e-12);
            // R95_1D is expected to be exactly 1.96 times the RMS for the same data.
            Assert.Equal(1.96 * Math.Sqrt(5), ErrChar.R95_1D(values, 0), 1e-12);
        }

        [Fact]
        public void TwoDimensionalFigures()
        {
            // radii 3, 1, 2: mean squares 9/3 in x and 5/3 in y
            double[] x = { 3, 0, 0 };
            double[] y = { 0, 1, 2 };

            // DRMS is the root of the summed mean squares: 9/3 + 5/3 = 14/3.
            Assert.Equal(Math.Sqrt(14.0 / 3), ErrChar.DRMS(x, y, 0, 0), 1e-12);
            // R95_2D is expected to be 1.9 times DRMS, not the 1.96 used in one dimension.
            Assert.Equal(1.9 * Math.Sqrt(14.0 / 3), ErrChar.R95_2D(x, y, 0, 0), 1e-12);
            // CEP is the middle radius: 3, 1, 2 sorted is 1, 2, 3, so the result is 2.
            Assert.Equal(2, ErrChar.CEP(x, y, 0, 0));
            // Two points with radius 1 each give 1, so this even count cannot tell whether the two
            // middle radii are averaged.
            Assert.Equal(1, ErrChar.CEP(new double[] { 1, 0 }, new double[] { 0, 1 }, 0, 0));
        }

        [Fact]
        public void Ellipse_SemiAxesFollowTheSpreads()
        {
            // uncorrelated spreads 2 in x and 1 in y: semi-axes sqrt(-2 ln(1 - p)) times each spread
            double[] e = ErrChar.Ellipse(new double[] { 2, -2, 2, -2 }, new double[] { 1, 1, -1, -1 }, 0, 0);
            // The points (±2, ±1) give mean squares of 4 and 1 and a zero cross term, so the
            // expected result is semi-axes 2k and k and angle 0, in the order major, minor, angle.
            double k = Math.Sqrt(-2 * Math.Log(1 - 0.39));

            Near.Vector(new[] { 2 * k, k, 0 }, e, 1e-12);

            // the same points turned by 30 deg: same semi-axes, the major one at 30 deg, reported with the sign the code turns
            double c = Math.Cos(Math.PI / 6), s = Math.Sin(Math.PI / 6);
            // Each point (x, y) becomes (x c - y s, x s + y c); for example, (2, 1) becomes (2c -
            // s, 2s + c).
            double[] tx = { 2 * c - s, -2 * c - s, 2 * c + s, -2 * c + s };
            double[] ty = { 2 * s + c, -2 * s + c, 2 * s - c, -2 * s - c };
            // The tolerance is looser here because the turned coordinates carry rounding from the
            // cosine and sine.
            Near.Vector(new[] { 2 * k, k, -30 }, ErrChar.Ellipse(tx, ty, 0, 0), 1e-9);
        }

        [Fact]
        public void ThreeDimensionalFigures()
        {
            // spherical radii 1, 3, 2
            double[] x = { 1, 0, 0 };
            double[] y = { 0, 3, 0 };
            double[] z = { 0, 0, 2 };

            // MRSE is sqrt((1 + 9 + 4) / 3) = sqrt(14/3).
            Assert.Equal(Math.Sqrt(14.0 / 3), ErrChar.MRSE(x, y, z, 0, 0, 0), 1e-12);
            // SEP is expected to be the middle spherical radius, 2.
            Assert.Equal(2, ErrChar.SEP(x, y, z, 0, 0, 0));
        }

        [Fact]
        public void Trans_Global_KeepsTheSensorsDeviationsUnderASteadyAttitude()
        {
            // All three attitude angles hold the value 1 at both samples, so the attitude never
            // changes between them.
            double[] steady = { 1, 1 };
            double[] odch1 = { 0.01, 0.02 };
            double[] odch2 = { 0.03, 0.01 };
            double[] odch3 = { 0.05, 0.04 };

            // The arguments are latitudes, longitudes, altitudes, three attitude arrays, three
            // deviation arrays and the lever arm 10, 5, 2.
            double[,] r = ErrChar.Trans_Global(new double[] { 50, 50.0001 }, new double[] { 14, 14 }, new double[] { 300, 300 },
                steady, steady, steady, odch1, odch2, odch3, 10, 5, 2);

            // The result has one row per axis and one column per sample.
            Assert.Equal(3, r.GetLength(0));
            Assert.Equal(2, r.GetLength(1));
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(odch1[i], r[0, i], 1e-9);
                Assert.Equal(odch2[i], r[1, i], 1e-9);
                Assert.Equal(odch3[i], r[2, i], 1e-9);
            }

            // a lever arm with no east share: a latitude deviation moves no longitude
            double[] level = { 0 };
            double[,] north = ErrChar.Trans_Global(new double[] { 50 }, new double[] { 14 }, new double[] { 300 },
                level, level, level, new double[] { 1 }, level, level, 0, 5, 0);
            // Row 1 holds the second axis, which here gets only a first-axis deviation of 1 with
            // zero attitude.
            Assert.Equal(0, north[1, 0], 1e-12);
        }
    }
}
