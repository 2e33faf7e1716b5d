/*
 * Checks the lever-arm corrections of S1DOFTrans and S3DOFTrans, which move a fix or inertial
 * reading by a lever arm turned by attitude. Results come in WGS84 degrees, ETRS89 degrees or
 * local metres from a reference point. The expected values use type 0 as a WGS fix, type 2 as an
 * ETRS fix and type 1 as an inertial sensor. Set_OperPoint_WGS and Set_OperPoint_ETRS fill static
 * fields on S1DOFTrans that every instance then reads. The N helper recomputes the expected radii
 * independently of the code under test.
 */
using System;
using SensorMain;
using sensor3DOF;
using Xunit;

namespace SensorMain.Tests
{
    // every test here sets or reads the static operating point of S1DOFTrans: one class, so none runs side by side
    public class TranslationTests
    {
        /// <summary>
        /// This is degrees per radian: divide by Deg to get radians and multiply to get degrees
        /// back.
        /// </summary>
        private const double Deg = 180 / Math.PI;
        private static readonly double[] LeverArm = { 10, 5, 2 };

        // WGS84 radius of curvature in the prime vertical: a / sqrt(1 - e^2 sin^2 lat)
        private static double N(double lat)
        {
            double a = 6378137.0;
            double f = 1 / 298.257223563;
            double sin = Math.Sin(lat / Deg);
            // f(2 - f) is the squared first eccentricity, e^2.
            return a / Math.Sqrt(1 - f * (2 - f) * sin * sin);
        }

        /// <summary>
        /// The antenna uses the shared lever arm 10, 5, 2, zero mounting angles and the given type.
        /// </summary>
        private static S3DOFTrans Antenna(int type)
        {
            return new S3DOFTrans(LeverArm[0], LeverArm[1], LeverArm[2], 0, 0, 0, "gps", type);
        }

        [Fact]
        public void S1DOFTrans_GivesItsAxisShare()
        {
            // This sets the static operating point through one instance so that the separate
            // S1DOFTrans below reads it.
            Antenna(0).Set_OperPoint_WGS(50, 14, 300);
            var east = new S1DOFTrans(10, 5, 2, 0, 0, 0, "gps", 2);
            // This is the reference longitude that the local result below is measured from.
            east.iRefPoint_wgs = 14;
            double dlon = Math.Sin(0.001 / Deg);

            // The expected longitude subtracts asin(10 / parallel radius), where the radius
            // includes the altitude 300 and uses the operating latitude 50. The other slots stay
            // 0.
            Near.Vector(new[] { 0, 14.001 - Math.Asin(10 / (Math.Cos(50 / Deg) * (N(50) + 300))) * Deg, 0 }, east.Correction_WGS(14.001, 0, 0, 0), 1e-9);
            // Locally, the 0.001° step becomes N(50)·cos 50·sin(step) metres, plus the lever arm
            // of 10, with no altitude in the radius.
            Near.Vector(new[] { N(50) * Math.Cos(50 / Deg) * dlon + 10, 0, 0 }, east.Correction_Local(14.001, 0, 0, 0), 1e-6);
            // In ETRS the share is added instead of subtracted, and the radius leaves out the
            // altitude.
            Near.Vector(new[] { 0, 14.001 + Math.Asin(10 / (Math.Cos(50 / Deg) * N(50))) * Deg, 0 }, east.Correction_ETRS(14.001, 0, 0, 0), 1e-9);
        }

        [Fact]
        public void RefPoint_IsKeptInBothSystems()
        {
            // at the reference point itself only the lever arm is left, whichever system the point was given in
            S3DOFTrans etrsAntenna = Antenna(2);
            etrsAntenna.Set_RefPoint_WGS(50, 14, 300);
            // Converting the reference point itself makes the fix fall exactly on the reference,
            // so only the lever arm is left.
            double[] etrs = etrsAntenna.WGStoETRS(50, 14, 300);
            Near.Vector(LeverArm, etrsAntenna.Correction_Local(etrs[0], etrs[1], etrs[2], 0, 0, 0), 1e-9);

            S3DOFTrans wgsAntenna = Antenna(0);
            wgsAntenna.Set_RefPoint_ETRS(50, 14, 300);
            double[] wgs = wgsAntenna.ETRStoWGS(50, 14, 300);
            Near.Vector(LeverArm, wgsAntenna.Correction_Local(wgs[0], wgs[1], wgs[2], 0, 0, 0), 1e-9);
        }

        [Fact]
        public void OperPoint_IsSetForBothSystems()
        {
            S3DOFTrans gps = Antenna(0);

            gps.Set_OperPoint_WGS(50, 14, 300);
            double[] etrs = gps.WGStoETRS(50, 14, 300);
            // The altitude is stored unchanged, while iR_wgs is N at the latitude without the
            // altitude added.
            Assert.Equal(300, S1DOFTrans.OperPoint3_wgs);
            Assert.Equal(N(50), S1DOFTrans.iR_wgs, 1e-3);
            Assert.Equal(Math.Cos(50 / Deg), S1DOFTrans.cosPhi_wgs, 1e-12);
            // Setting the WGS point also fills the ETRS fields through WGStoETRS.
            Assert.Equal(etrs[0], S1DOFTrans.OperPoint1_etrs);
            Assert.Equal(Math.Cos(etrs[0] / Deg), S1DOFTrans.cosPhi_etrs, 1e-12);

            // This overwrites the WGS values too, this time by converting from ETRS.
            gps.Set_OperPoint_ETRS(40, 10, 200);
            double[] wgs = gps.ETRStoWGS(40, 10, 200);
            Assert.Equal(40, S1DOFTrans.OperPoint1_etrs);
            Assert.Equal(Math.Cos(40 / Deg), S1DOFTrans.cosPhi_etrs, 1e-12);
            Assert.Equal(wgs[0], S1DOFTrans.OperPoint1_wgs);
            Assert.Equal(N(wgs[0]), S1DOFTrans.iR_wgs, 1e-3);
            Assert.Equal(Math.Cos(wgs[0] / Deg), S1DOFTrans.cosPhi_wgs, 1e-12);
        }

        [Fact]
        public void WGSAndETRS_UndoEachOther()
        {
            S3DOFTrans gps = Antenna(0);
            double[] etrs = gps.WGStoETRS(50, 14, 300);
            double[] back = gps.ETRStoWGS(etrs[0], etrs[1], etrs[2]);

            // The round trip must come back within 1e-6° and 1e-3 m.
            Near.Vector(new double[] { 50, 14 }, new[] { back[0], back[1] }, 1e-6);
            Assert.Equal(300, back[2], 1e-3);
            // plate drift since 1989: about a metre by now, below 2 m
            double north = (etrs[0] - 50) / Deg * N(50);
            double east = (etrs[1] - 14) / Deg * N(50) * Math.Cos(50 / Deg);
            double up = etrs[2] - 300;
            Assert.InRange(Math.Sqrt(north * north + east * east + up * up), 0.5, 2);
        }

        [Fact]
        public void Correction_WGS_TakesTheTurnedLeverArmFromTheFix()
        {
            // attitude rotz=90 turns the lever arm (10, 5, 2) into east -5, north 10, up 2
            double[] r = Antenna(0).Correction_WGS(50.001, 14.001, 310, 0, 0, 90);
            // The radius uses the fix's own latitude plus its altitude, not the operating point.
            double radius = N(50.001) + 310;

            Assert.Equal(50.001 - Math.Asin(10 / radius) * Deg, r[0], 1e-9);
            Assert.Equal(14.001 - Math.Asin(-5 / (Math.Cos(50.001 / Deg) * radius)) * Deg, r[1], 1e-9);
            // The up share of 2 is subtracted: 310 - 2 = 308.
            Assert.Equal(308, r[2], 1e-9);
        }

        [Fact]
        public void Correction_WGS_OfAnETRSFixCorrectsItsWGSPosition()
        {
            S3DOFTrans gnss = Antenna(2);
            // A type 2 fix is first converted to WGS, and the correction then works from that
            // position.
            double[] wgs = gnss.ETRStoWGS(50.001, 14.001, 310);
            double[] r = gnss.Correction_WGS(50.001, 14.001, 310, 0, 0, 0);
            double radius = N(wgs[0]) + wgs[2];

            // With zero attitude, the lever arm is east 10, north 5, up 2, and each share is
            // subtracted.
            Assert.Equal(wgs[0] - Math.Asin(5 / radius) * Deg, r[0], 1e-10);
            Assert.Equal(wgs[1] - Math.Asin(10 / (Math.Cos(wgs[0] / Deg) * radius)) * Deg, r[1], 1e-8);
            Assert.Equal(wgs[2] - 2, r[2], 1e-9);
        }

        [Fact]
        public void Correction_WGS_OfAnInertialSensorAddsTheTurnedReadingsToTheRefPoint()
        {
            // attitude rotx=30: readings plus lever arm (11, 7, 5) turn into east 11, north 7 cos 30 - 2.5, up 3.5 + 5 cos 30
            S3DOFTrans ins = Antenna(1);
            // The operating point and the reference point coincide, so the result is the reference
            // plus the turned offset.
            ins.Set_OperPoint_WGS(50, 14, 300);
            ins.Set_RefPoint_WGS(50, 14, 300);
            double radius = N(50) + 300;

            double[] r = ins.Correction_WGS(1, 2, 3, 30, 0, 0);

            // For an inertial sensor the shares are added instead of subtracted.
            Assert.Equal(50 + Math.Asin((7 * Math.Cos(30 / Deg) - 2.5) / radius) * Deg, r[0], 1e-10);
            Assert.Equal(14 + Math.Asin(11 / (Math.Cos(50 / Deg) * radius)) * Deg, r[1], 1e-10);
            Assert.Equal(300 + 3.5 + 5 * Math.Cos(30 / Deg), r[2], 1e-9);

            // the same slots in ETRS89: latitude first
            double[] etrs = ins.WGStoETRS(50, 14, 300);
            double[] e = ins.Correction_ETRS(1, 2, 3, 30, 0, 0);
            // A tolerance of 1e-3°, about a hundred metres in latitude, only checks the slot order
            // and the reference point.
            Near.Vector(new[] { etrs[0], etrs[1] }, new[] { e[0], e[1] }, 1e-3);
        }

        [Fact]
        public void Correction_Local_GivesMetresFromTheRefPoint()
        {
            S3DOFTrans gps = Antenna(0);
            gps.Set_RefPoint_WGS(50, 14, 300);
            double[] r = gps.Correction_Local(50.001, 14.001, 310, 0, 0, 90);
            double step = Math.Sin(0.001 / Deg);

            // East is N·cos·sin(step) - 5 and north is N·sin(step) + 10. Up is the altitude
            // difference of 10 plus 2, which gives 12.
            Near.Vector(new[] { N(50.001) * Math.Cos(50.001 / Deg) * step - 5, N(50.001) * step + 10, 12 }, r, 1e-6);
        }

        [Fact]
        public void Correction_Local_OfAnInertialSensorTurnsReadingsPlusLeverArm()
        {
            double[] r = Antenna(1).Correction_Local(1, 2, 3, 0, 0, 90);

            // The readings (1, 2, 3) plus the lever arm give (11, 7, 5), and rotz=90 turns that
            // into (-7, 11, 5).
            Near.Vector(new[] { -7.0, 11, 5 }, r, 1e-12);
        }

        [Fact]
        public void Correction_ETRS_AddsTheTurnedLeverArmToTheETRSPosition()
        {
            S3DOFTrans gps = Antenna(0);
            double[] etrs = gps.WGStoETRS(50.001, 14.001, 310);
            double[] r = gps.Correction_ETRS(50.001, 14.001, 310, 0, 0, 90);

            // ETRS adds the turned lever arm, using N at the ETRS latitude with no altitude in the
            // radius.
            Assert.Equal(etrs[0] + Math.Asin(10 / N(etrs[0])) * Deg, r[0], 1e-8);
            Assert.Equal(etrs[1] + Math.Asin(-5 / (Math.Cos(etrs[0] / Deg) * N(etrs[0]))) * Deg, r[1], 1e-8);
            Assert.Equal(etrs[2] + 2, r[2], 1e-9);
        }
    }
}
