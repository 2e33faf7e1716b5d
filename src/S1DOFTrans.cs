/*
 * Corrects a single-axis sensor reading for the sensor's mounting offset (iX, iY, iZ) and for
 * three rotation angles passed in on each call. The result is a three-element array in one of
 * three frames. Each Correction method builds a 3x3 rotation matrix from the angles, in degrees,
 * and branches first on iType and then on iAxis. Geodetic results turn a linear offset into
 * degrees through Math.Asin over a radius. Local results turn an angle difference back into a
 * length through Math.Sin. The static radius, cosine and operating-point fields are shared by
 * every instance and must be set before any call; left at zero, the divisions produce infinity or
 * NaN.
 */
using System;

namespace SensorMain
{

    public class S1DOFTrans
    {
        private string iName;
        private double iX;
        private double iY;
        private double iZ;

        private double iRotX;
        private double iRotY;
        private double iRotZ;
        private Etype iType;
        private Eaxis iAxis;
        /// <summary>
        /// These statics are shared by all instances. Correction_WGS converts OperPoint1_wgs from
        /// degrees before taking its cosine, and adds OperPoint3_wgs to iR_wgs as the divisor of
        /// every Math.Asin in that method.
        /// </summary>
        public static double OperPoint1_wgs;
        public static double OperPoint2_wgs;
        public static double OperPoint3_wgs;
        public static double iR_wgs;
        /// <summary>
        /// cosPhi_wgs is set from outside and is not derived here from OperPoint1_wgs. The WGS84
        /// and ETRS89 Y cases of Correction_WGS compute their own cosine from OperPoint1_wgs
        /// instead.
        /// </summary>
        public static double cosPhi_wgs;
        public static double OperPoint1_etrs;
        public static double OperPoint2_etrs;
        public static double OperPoint3_etrs;
        public static double iR_etrs;
        public static double cosPhi_etrs;
        /// <summary>
        /// Unlike the statics, each instance has its own reference values. They are added to, or
        /// subtracted from, only the component that matches iAxis.
        /// </summary>
        public double iRefPoint_wgs { get; set; }
        public double iRefPoint_etrs { get; set; }

        /// <summary>
        /// The offsets are stored as given and the angles are converted from degrees to radians.
        /// Type and axis are cast to their enums without range checks, and type defaults to 0.
        /// </summary>
        public S1DOFTrans(double x, double y, double z, double rotx, double roty, double rotz, string name, int axis, int type = 0)
        {
            iX = x;
            iY = y;
            iZ = z;

            iRotX = rotx * Math.PI / 180.0;
            iRotY = roty * Math.PI / 180.0;
            iRotZ = rotz * Math.PI / 180.0;

            iType = (Etype)type;
            iAxis = (Eaxis)axis;
            iName = name;
        }
        /// <summary>
        /// Leaves every field at its default, so the offsets are zero and iName is null.
        /// </summary>
        public S1DOFTrans()
        {
        }
        public S1DOFTrans(string name, int axis, int type = 0) : this(0, 0, 0, 0, 0, 0, name, axis, type)
        {
        }
        public S1DOFTrans(double rotx, double roty, double rotz, string name, int axis, int type = 0) : this(0, 0, 0, rotx, roty, rotz, name, axis, type)
        {
        }
        /// <summary>
        /// Builds the same matrix form as S1DOFRot.Correction from Rot1, Rot2 and Rot3, given in
        /// degrees. It divides by iR_wgs + OperPoint3_wgs, and its results are in degrees except
        /// for the height-like third component.
        /// </summary>
        public double[] Correction_WGS(double value, double Rot1, double Rot2, double Rot3)
        {
            double[,] Rot = new double[3, 3];
            double[] vector = new double[3];
            double[] Translation = new double[3];

            double alpha1 = Rot1 * Math.PI / 180.0;
            double alpha2 = Rot2 * Math.PI / 180.0;
            double alpha3 = Rot3 * Math.PI / 180.0;

            //Grouid
            //https://www.grc.nasa.gov/WWW/k-12/airplane/rotations.html
            //http://www.aerospaceweb.org/question/mathematics/q0106.shtml
            
            Rot[0, 0] =  Math.Cos(alpha2)*Math.Cos(alpha3);
            Rot[1, 0] =  Math.Cos(alpha1) * Math.Sin(alpha3) - Math.Sin(alpha1) * Math.Sin(alpha2) * Math.Cos(alpha3);
            Rot[2, 0] =  Math.Sin(alpha1) * Math.Sin(alpha3) + Math.Sin(alpha2) * Math.Cos(alpha1) * Math.Cos(alpha3);

            Rot[0, 1] = -Math.Cos(alpha2) * Math.Sin(alpha3);
            Rot[1, 1] =  Math.Cos(alpha1) * Math.Cos(alpha3) + Math.Sin(alpha1) * Math.Sin(alpha2) * Math.Sin(alpha3); 
            Rot[2, 1] =  Math.Sin(alpha1) * Math.Cos(alpha3) - Math.Sin(alpha2) * Math.Cos(alpha1) * Math.Sin(alpha3);
            
            Rot[0, 2] = -Math.Sin(alpha2);
            Rot[1, 2] = -Math.Cos(alpha2)*Math.Sin(alpha1);
            Rot[2, 2] =  Math.Cos(alpha1) * Math.Cos(alpha2);


            // vector is the rotated mounting offset. With all three angles zero it equals (iX, iY,
            // iZ).
            vector[0] = Rot[0, 0] * iX + Rot[0, 1] * iY + Rot[0, 2] * iZ;
            vector[1] = Rot[1, 0] * iX + Rot[1, 1] * iY + Rot[1, 2] * iZ;
            vector[2] = Rot[2, 0] * iX + Rot[2, 1] * iY + Rot[2, 2] * iZ;

            switch (iType)
            {
                case Etype.inercial:
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            // Every Math.Asin argument must lie in [-1, 1], or the component
                            // becomes NaN. Worked example with zero angles, iX + value = 50,
                            // iR_wgs + OperPoint3_wgs = 100 and cosPhi_wgs = 1: Rot[1,0] is 0, so
                            // Translation[0] is just iRefPoint_wgs, and Translation[1] = asin(0.5)
                            // = 30 degrees.
                            Translation[0] = iRefPoint_wgs + Math.Asin(Rot[1, 0] * (iX + value) / (iR_wgs + OperPoint3_wgs)) / Math.PI * 180.0;
                            Translation[1] = Math.Asin(Rot[0, 0] * (iX + value) / (cosPhi_wgs * (iR_wgs + OperPoint3_wgs))) / Math.PI * 180.0;
                            Translation[2] = Rot[2, 0] * (iX + value);
                            break;
                        case Eaxis.Y:
                            Translation[0] = Math.Asin(Rot[1, 1] * (iY + value) / (iR_wgs + OperPoint3_wgs)) / Math.PI * 180.0;
                            Translation[1] = iRefPoint_wgs + Math.Asin(Rot[0, 1] * (iY + value) / (cosPhi_wgs * (iR_wgs + OperPoint3_wgs))) / Math.PI * 180.0;
                            Translation[2] = Rot[2, 1] * (iY + value);
                            break;
                        case Eaxis.Z:
                            Translation[0] = Math.Asin(Rot[1, 2] * (iZ + value) / (iR_wgs + OperPoint3_wgs)) / Math.PI * 180.0;
                            Translation[1] = Math.Asin(Rot[0, 2] * (iZ + value) / (cosPhi_wgs * (iR_wgs + OperPoint3_wgs))) / Math.PI * 180.0;
                            // The third component is linear: the rotated offset plus the reading
                            // is added to the reference value with no arc conversion.
                            Translation[2] = iRefPoint_wgs + Rot[2, 2] * (iZ + value);
                            break;
                    }
                    break;
                // This branch subtracts the angle that the rotated offset spans at the radius from
                // the reading. Only the component for iAxis is set. Example for Y: OperPoint1_wgs
                // = 60 gives a cosine of 0.5; with a radius of 100 and vector[0] = 25, asin(25 /
                // 50) = 30 degrees, so the result is value - 30.
                case Etype.WGS84:
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            Translation[0] = value - (Math.Asin(vector[1] / (iR_wgs + OperPoint3_wgs))) / Math.PI * 180.0;
                            Translation[1] = 0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Y:
                            Translation[0] = 0;
                            Translation[1] = value - (Math.Asin(vector[0] / (Math.Cos(OperPoint1_wgs * Math.PI / 180.0) * (iR_wgs + OperPoint3_wgs)))) / Math.PI * 180.0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Z:
                            Translation[0] = 0;
                            Translation[1] = 0;
                            Translation[2] = value - vector[2];
                            break;
                    }
                    break;
                // This branch performs the same arithmetic as the WGS84 branch and also reads the
                // _wgs statics, not the _etrs ones.
                case Etype.ETRS89:
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            Translation[0] = value - (Math.Asin(vector[1] / (iR_wgs + OperPoint3_wgs))) / Math.PI * 180.0;
                            Translation[1] = 0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Y:
                            Translation[0] = 0;
                            Translation[1] = value - (Math.Asin(vector[0] / (Math.Cos(OperPoint1_wgs * Math.PI / 180.0) * (iR_wgs + OperPoint3_wgs)))) / Math.PI * 180.0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Z:
                            Translation[0] = 0;
                            Translation[1] = 0;
                            Translation[2] = value - vector[2];
                            break; 
                    }
                    break;
                // An unmatched type returns three zeros.
                default:
                    break;
            }
            return Translation;

        }
        /// <summary>
        /// Uses a second rotation-matrix form, shared with Correction_ETRS, and returns lengths
        /// rather than degrees. The arc conversions here use Math.Sin, so they never produce NaN
        /// for any finite input.
        /// </summary>
        public double[] Correction_Local(double value, double Rot1, double Rot2, double Rot3)
        {
            double[,] Rot = new double[3, 3];
            double[] vector = new double[3];

            double[] Translation = new double[3];

            double alpha1 = Rot1 * Math.PI / 180.0;
            double alpha2 = Rot2 * Math.PI / 180.0;
            double alpha3 = Rot3 * Math.PI / 180.0;

            //Local
            Rot[0, 0] =  Math.Cos(alpha3) * Math.Cos(alpha2) - Math.Sin(alpha3) * Math.Sin(alpha1) * Math.Sin(alpha2);
            Rot[1, 0] =  Math.Sin(alpha3) * Math.Cos(alpha2) + Math.Sin(alpha1) * Math.Cos(alpha3) * Math.Sin(alpha2);
            Rot[2, 0] = -Math.Cos(alpha1) * Math.Sin(alpha2);
            
            Rot[0, 1] = -Math.Cos(alpha1) * Math.Sin(alpha3);
            Rot[1, 1] = Math.Cos(alpha3) * Math.Cos(alpha1);
            Rot[2, 1] = Math.Sin(alpha1);
            
            Rot[0, 2] = Math.Cos(alpha3) * Math.Sin(alpha2) + Math.Sin(alpha3) * Math.Sin(alpha1) * Math.Cos(alpha2);
            Rot[1, 2] = Math.Sin(alpha3) * Math.Sin(alpha2) - Math.Sin(alpha1) * Math.Cos(alpha3) * Math.Cos(alpha2);
            Rot[2, 2] = Math.Cos(alpha1) * Math.Cos(alpha2);


            switch (iType)
            {
                // Returns the matrix column for iAxis scaled by offset plus reading, the same way
                // as S1DOFRot.Correction but with the mounting offset added.
                case Etype.inercial:
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            Translation[0] = Rot[0, 0] * (iX + value);
                            Translation[1] = Rot[1, 0] * (iX + value);
                            Translation[2] = Rot[2, 0] * (iX + value);
                            break;
                        case Eaxis.Y:
                            Translation[0] = Rot[0, 1] * (iY + value);
                            Translation[1] = Rot[1, 1] * (iY + value);
                            Translation[2] = Rot[2, 1] * (iY + value);
                            break;
                        case Eaxis.Z:
                            Translation[0] = Rot[0, 2] * (iZ + value);
                            Translation[1] = Rot[1, 2] * (iZ + value);
                            Translation[2] = Rot[2, 2] * (iZ + value);
                            break;
                    }
                    break;
                case Etype.WGS84:
                    // Only the geodetic branches of this method need the rotated offset, so it is
                    // computed here rather than before the switch.
                    vector[0] = Rot[0, 0] * iX + Rot[0, 1] * iY + Rot[0, 2] * iZ;
                    vector[1] = Rot[1, 0] * iX + Rot[1, 1] * iY + Rot[1, 2] * iZ;
                    vector[2] = Rot[2, 0] * iX + Rot[2, 1] * iY + Rot[2, 2] * iZ;
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            Translation[0] = 0;
                            // Converts the angle between the reading and the reference back into
                            // an arc-like length and adds the rotated offset. Example: iR_wgs =
                            // 100 and value - iRefPoint_wgs = 30 give 100 * sin(30°) = 50, plus
                            // vector[1]. The X axis writes component 1 here and the Y axis writes
                            // component 0.
                            Translation[1] = iR_wgs * Math.Sin((value - iRefPoint_wgs) * Math.PI / 180.0) + vector[1];
                            Translation[2] = 0;
                            break;
                        case Eaxis.Y:
                            Translation[0] = iR_wgs * cosPhi_wgs * Math.Sin((value - iRefPoint_wgs) * Math.PI / 180.0) + vector[0];
                            Translation[1] = 0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Z:
                            Translation[0] = 0;
                            Translation[1] = 0;
                            // The Z difference stays linear and involves no radius or
                            // trigonometry.
                            Translation[2] = value - iRefPoint_wgs + vector[2];
                            break;       
                    }
                    break;
                // Same shape as the WGS84 branch, but it reads iR_etrs, cosPhi_etrs and
                // iRefPoint_etrs.
                case Etype.ETRS89:
                    vector[0] = Rot[0, 0] * iX + Rot[0, 1] * iY + Rot[0, 2] * iZ;
                    vector[1] = Rot[1, 0] * iX + Rot[1, 1] * iY + Rot[1, 2] * iZ;
                    vector[2] = Rot[2, 0] * iX + Rot[2, 1] * iY + Rot[2, 2] * iZ;
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            Translation[0] = 0;
                            Translation[1] = iR_etrs * Math.Sin((value - iRefPoint_etrs) * Math.PI / 180.0) + vector[1];
                            Translation[2] = 0;
                            break;
                        case Eaxis.Y:
                            Translation[0] = iR_etrs * cosPhi_etrs * Math.Sin((value - iRefPoint_etrs) * Math.PI / 180.0) + vector[0];
                            Translation[1] = 0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Z:
                            Translation[0] = 0;
                            Translation[1] = 0;
                            Translation[2] = value - iRefPoint_etrs + vector[2];
                            break;
                    }
                    break;
                default:
                    break;
            }
            return Translation;


        }
        /// <summary>
        /// Uses the same matrix form as Correction_Local. Its Math.Asin divisors are iR_etrs alone,
        /// with no operating-point height added, and the WGS84 and ETRS89 branches add the offset
        /// angle to the reading instead of subtracting it as Correction_WGS does.
        /// </summary>
        public double[] Correction_ETRS(double value, double Rot1, double Rot2, double Rot3)
        {
            double[,] Rot = new double[3, 3];
            double[] vector = new double[3];
            double[] Translation = new double[3];

            double alpha1 = Rot1 * Math.PI / 180.0;
            double alpha2 = Rot2 * Math.PI / 180.0;
            double alpha3 = Rot3 * Math.PI / 180.0;

            Rot[0, 0] = Math.Cos(alpha3) * Math.Cos(alpha2) - Math.Sin(alpha3) * Math.Sin(alpha1) * Math.Sin(alpha2);
            Rot[1, 0] = Math.Sin(alpha3) * Math.Cos(alpha2) + Math.Sin(alpha1) * Math.Cos(alpha3) * Math.Sin(alpha2);
            Rot[2, 0] = -Math.Cos(alpha1) * Math.Sin(alpha2);

            Rot[0, 1] = -Math.Cos(alpha1) * Math.Sin(alpha3);
            Rot[1, 1] = Math.Cos(alpha3) * Math.Cos(alpha1);
            Rot[2, 1] = Math.Sin(alpha1);

            Rot[0, 2] = Math.Cos(alpha3) * Math.Sin(alpha2) + Math.Sin(alpha3) * Math.Sin(alpha1) * Math.Cos(alpha2);
            Rot[1, 2] = Math.Sin(alpha3) * Math.Sin(alpha2) - Math.Sin(alpha1) * Math.Cos(alpha3) * Math.Cos(alpha2);
            Rot[2, 2] = Math.Cos(alpha1) * Math.Cos(alpha2);

            // The rotated offset is computed before the switch, but only the WGS84 and ETRS89
            // branches read it.
            vector[0] = Rot[0, 0] * iX + Rot[0, 1] * iY + Rot[0, 2] * iZ;
            vector[1] = Rot[1, 0] * iX + Rot[1, 1] * iY + Rot[1, 2] * iZ;
            vector[2] = Rot[2, 0] * iX + Rot[2, 1] * iY + Rot[2, 2] * iZ;

            switch (iType)
            {
                case Etype.inercial:
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            // The inercial case mirrors Correction_WGS, but here it uses the etrs
                            // radius, cosine and reference value. An Asin argument outside [-1, 1]
                            // again gives NaN.
                            Translation[0] = iRefPoint_etrs + Math.Asin(Rot[1, 0] * (iX + value) / iR_etrs) / Math.PI * 180.0;
                            Translation[1] = Math.Asin(Rot[0, 0] * (iX + value) / (cosPhi_etrs * iR_etrs)) / Math.PI * 180.0;
                            Translation[2] = Rot[2, 0] * (iX + value);
                            break;
                        case Eaxis.Y:
                            Translation[0] = Math.Asin(Rot[1, 1] * (iY + value) / iR_etrs) / Math.PI * 180.0;
                            Translation[1] = iRefPoint_etrs + Math.Asin(Rot[0, 1] * (iY + value) / (cosPhi_etrs * iR_etrs)) / Math.PI * 180.0;
                            Translation[2] = Rot[2, 1] * (iY + value);
                            break;
                        case Eaxis.Z:
                            Translation[0] = Math.Asin(Rot[1, 2] * (iZ + value) / iR_etrs) / Math.PI * 180.0;
                            Translation[1] = Math.Asin(Rot[0, 2] * (iZ + value) / (cosPhi_etrs * iR_etrs)) / Math.PI * 180.0;
                            Translation[2] = iRefPoint_etrs + Rot[2, 2] * (iZ + value);


                            break;
                    }
                    break;
                case Etype.WGS84:
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            // Example: iR_etrs = 100 and vector[1] = 50 give asin(0.5) = 30
                            // degrees, so the result is value + 30.
                            Translation[0] = value + Math.Asin(vector[1] / (iR_etrs)) / Math.PI * 180.0;
                            Translation[1] = 0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Y:
                            Translation[0] = 0;
                            Translation[1] = value + Math.Asin(vector[0] / (cosPhi_etrs * iR_etrs)) / Math.PI * 180.0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Z:
                            Translation[0] = 0;
                            Translation[1] = 0;
                            Translation[2] = value + vector[2];
                            break;
                    }
                    break;
                // This branch computes exactly what the WGS84 branch computes.
                case Etype.ETRS89:
                    switch (iAxis)
                    {
                        case Eaxis.X:
                            Translation[0] = value + Math.Asin(vector[1] / (iR_etrs)) / Math.PI * 180.0;
                            Translation[1] = 0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Y:
                            Translation[0] = 0;
                            Translation[1] = value + Math.Asin(vector[0] / (cosPhi_etrs * iR_etrs)) / Math.PI * 180.0;
                            Translation[2] = 0;
                            break;
                        case Eaxis.Z:
                            Translation[0] = 0;
                            Translation[1] = 0;
                            Translation[2] = value + vector[2];
                            break;
                    }
                    break;
                // An unmatched type leaves all three components zero.
                default:
                    break;
            }
            return Translation;
        }
    }
}
