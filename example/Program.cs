/*
 * Runs a console demonstration of the sensor3DOF and errors libraries. It builds a GNSS-style
 * sensor offset from the carrier origin and converts a reference point from WGS84 to ETRS89 and
 * back. It then prints position corrections for one attitude in three forms and corrections from
 * tilted rotation sensors. Last come error statistics over five sample positions and the
 * deviations Trans_Global returns for two points. Show formats every array result for printing.
 */
using System;
using errors;
using sensor3DOF;

namespace Example
{
    public class Program
    {
        static string Show(double[] v)
        {
            // Each element becomes an eight-decimal string in the current culture, joined by two
            // spaces; for example {1.5, -2} prints as "1.50000000  -2.00000000" where the
            // separator is a period.
            return string.Join("  ", Array.ConvertAll(v, d => d.ToString("F8")));
        }

        public static void Main()
        {
            // GNSS antenna 10 m east, 5 m north, 2 m up of the carrier's origin (sensor type 0 = WGS84)
            S3DOFTrans gps = new S3DOFTrans(10, 5, 2, 0, 0, 0, "gps", 0);
            gps.Set_RefPoint_WGS(50, 14, 300);
            double[] etrs = gps.WGStoETRS(50, 14, 300);
            Console.WriteLine("reference point in ETRS89:  " + Show(etrs));
            // Feeds the three ETRS components straight back, so the printed round trip can be
            // compared by eye with the input 50, 14, 300.
            Console.WriteLine("and back to WGS84:          " + Show(gps.ETRStoWGS(etrs[0], etrs[1], etrs[2])));

            // a fix with the carrier turned 90 degrees about z
            Console.WriteLine("Correction_WGS:             " + Show(gps.Correction_WGS(50.001, 14.001, 310, 0, 0, 90)));
            Console.WriteLine("Correction_Local (m):       " + Show(gps.Correction_Local(50.001, 14.001, 310, 0, 0, 90)));
            Console.WriteLine("Correction_ETRS:            " + Show(gps.Correction_ETRS(50.001, 14.001, 310, 0, 0, 90)));
            Console.WriteLine("cos(lat) of the operating point: " + SensorMain.S1DOFTrans.cosPhi_wgs);
            Console.WriteLine("east axis alone:            " + Show(new SensorMain.S1DOFTrans(10, 5, 2, 0, 0, 0, "gps", 2).Correction_WGS(14.001, 0, 0, 90)));

            // rotation sensors mounted with a tilt
            Console.WriteLine("S1DOFRot z at roty=30:      " + Show(new SensorMain.S1DOFRot(0, 30, 0, "r", 3).Correction(1)));
            Console.WriteLine("S2DOFRot at rotx=30:        " + Show(new S2DOFRot(30, 0, 0, "tilt").Correction(1, 2)));
            Console.WriteLine("S3DOFRot at rotz=90:        " + Show(new S3DOFRot(0, 0, 90, "imu").Correction(1, 2, 3)));

            // a handful of positions (m) about the reference point
            double[] x = { 0.3, -0.2, 0.1, -0.4, 0.2 };
            // x, y and z hold five values each and are paired by index, so element i of all three
            // arrays forms one position.
            double[] y = { 0.1, 0.2, -0.3, 0.0, -0.1 };
            double[] z = { 0.5, -0.4, 0.2, 0.1, -0.3 };
            Console.WriteLine("RMS_1D x: " + ErrChar.RMS_1D(x, 0) + "  R95_1D x: " + ErrChar.R95_1D(x, 0));
            Console.WriteLine("DRMS: " + ErrChar.DRMS(x, y, 0, 0) + "  R95_2D: " + ErrChar.R95_2D(x, y, 0, 0) + "  CEP: " + ErrChar.CEP(x, y, 0, 0));
            Console.WriteLine("Ellipse (a, b, angle): " + Show(ErrChar.Ellipse(x, y, 0, 0)));
            Console.WriteLine("MRSE: " + ErrChar.MRSE(x, y, z, 0, 0, 0) + "  SEP: " + ErrChar.SEP(x, y, z, 0, 0, 0));

            // the sensor's deviations carried to lat, lon, h under a steady attitude
            double[] lat = { 50, 50.0001 };
            double[] lon = { 14, 14.0001 };
            double[] h = { 300, 300.5 };
            // The same array is passed for all three attitude arguments, so both points use 1 for
            // each of them.
            double[] attitude = { 1, 1 };
            double[,] dev = ErrChar.Trans_Global(lat, lon, h, attitude, attitude, attitude, new[] { 0.01, 0.02 }, new[] { 0.03, 0.01 }, new[] { 0.05, 0.04 }, 10, 5, 2);
            // The result is read as [row, point]: column 0 is the first point and rows 0 to 2 are
            // printed, so the array needs at least three rows.
            Console.WriteLine("Trans_Global first point: " + dev[0, 0] + "  " + dev[1, 0] + "  " + dev[2, 0]);
        }
    }
}
