/*
 * Checks that the mounting rotations of S1DOFRot, S2DOFRot and S3DOFRot turn sensor readings into
 * the carrier frame. Each object is built from rotx, roty and rotz in degrees plus a name.
 * Correction takes one, two or three readings and returns a three-element vector. Near.Vector
 * compares vectors element by element and is also used by the other test classes.
 */
using System;
using SensorMain;
using sensor3DOF;
using Xunit;

namespace SensorMain.Tests
{
    public class RotationTests
    {
        [Fact]
        public void S1DOFRot_TurnsTheReadingIntoTheCarrierFrame()
        {
            // mounted at roty=30: the sensor's z axis leans to (-sin 30, 0, cos 30)
            double[] r = new S1DOFRot(0, 30, 0, "r", 3).Correction(1);

            // A reading of 1 along the leaned axis gives (-0.5, 0, sqrt(3)/2).
            Near.Vector(new[] { -0.5, 0, Math.Sqrt(3) / 2 }, r, 1e-12);
        }

        [Fact]
        public void S2DOFRot_SumsTheTwoTurnedAxesInXAndY()
        {
            // mounted at rotx=30: y reading 2 turns to (0, 2 cos 30, 2 sin 30); element 2 stays 0
            double[] r = new S2DOFRot(30, 0, 0, "tilt").Correction(1, 2);

            // The x reading (1, 0, 0) is untouched by rotx. Adding it to the turned y reading
            // gives (1, sqrt(3)) in x and y, and the z share of 1 is dropped.
            Near.Vector(new[] { 1, Math.Sqrt(3), 0 }, r, 1e-12);
        }

        [Fact]
        public void S3DOFRot_TurnsTheVector()
        {
            double[] r = new S3DOFRot(0, 0, 90, "imu").Correction(1, 2, 3);

            // With rotz=90, x maps to y and y to -x, so (1, 2, 3) becomes (-2, 1, 3) and z is
            // unchanged.
            Near.Vector(new[] { -2.0, 1, 3 }, r, 1e-12);
        }

        [Fact]
        public void MountingMatrix_IsARotationForAnyAngles()
        {
            var imu = new S3DOFRot(20, 30, 40, "imu");
            // The images of the unit vectors are the columns of the mounting matrix. A rotation
            // needs every pair to have dot product 1 on the diagonal and 0 elsewhere.
            double[][] axes = { imu.Correction(1, 0, 0), imu.Correction(0, 1, 0), imu.Correction(0, 0, 1) };

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    double dot = axes[i][0] * axes[j][0] + axes[i][1] * axes[j][1] + axes[i][2] * axes[j][2];
                    Assert.Equal(i == j ? 1 : 0, dot, 1e-12);
                }
            }
        }
    }

    internal static class Near
    {
        public static void Vector(double[] expected, double[] actual, double tolerance)
        {
            // The lengths are compared first so that the loop never indexes past the end of
            // actual.
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], actual[i], tolerance);
            }
        }
    }
}
