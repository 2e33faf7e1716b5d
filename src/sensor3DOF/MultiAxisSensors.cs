/*
 * Combines one-axis sensor objects from SensorMain into multi-axis sensors: S3DOFTrans builds
 * three translation axes from one pose, and S2DOFRot and S3DOFRot build two or three rotation
 * axes. Each multi-axis Correction method passes one measured value to each axis, gets a vector
 * back from each, and returns their componentwise sum. S3DOFTrans also converts coordinates
 * between WGS and ETRS form. It does this through Cartesian coordinates with a shift and a
 * year-scaled rotation. Before each correction it writes an operating point to static S1DOFTrans
 * fields that every instance shares. Reference points are stored per axis and kept in both forms.
 */
namespace sensor3DOF
{
    using System;

    /// <summary>
    /// Three-axis translation sensor whose axes share the same position, rotation, name and type
    /// and differ only in the axis number 1, 2 or 3 passed to each. Its coordinate type decides
    /// which operating-point setter and which conversion the Correction methods use.
    /// </summary>
    public class S3DOFTrans
    {
        // init class with several axes
        SensorMain.S1DOFTrans iAxes1;
        SensorMain.S1DOFTrans iAxes2;
        SensorMain.S1DOFTrans iAxes3;
        
        // define sensor's TYPE
        SensorMain.Etype iType;

        /**
          *  Input paramters
          *  x,               sensor's position x
          *  y,               sensor's position y
          *  z,                sensor's position z
          *  rotx,            sensor's rotation around x
          *  roty,            sensor's rotation around y
          *  rotz,            sensor's rotation around z
          *  name,            sensor's name
          *  type = {0,1,2}   sensor's type (0= WGS84, 1= Inercial, 2= ETRS89)
        */
        public S3DOFTrans(double x, double y, double z, double rotx, double roty, double rotz, string name, int type = 0)
        {
            // class definition
            iAxes1 = new SensorMain.S1DOFTrans(x, y, z, rotx, roty, rotz, name, 1, type);
            // Same arguments as the first axis except the axis number; 1, 2 and 3 equal the X, Y
            // and Z values of Eaxis.
            iAxes2 = new SensorMain.S1DOFTrans(x, y, z, rotx, roty, rotz, name, 2, type);
            // The type int is cast to Etype below without a range check, so any value is accepted.
            // A value outside 0 to 2 sets no operating point in the Correction methods.
            // Correction_WGS handles it like WGS84 and Correction_ETRS like ETRS89.
            iAxes3 = new SensorMain.S1DOFTrans(x, y, z, rotx, roty, rotz, name, 3, type);
            
            // type definition (0= WGS84, 1= Inercial, 2= ETRS89)
            iType = (SensorMain.Etype)type;
        }

        /**
          *  Input paramters
          *  rotx,        sensor's rotation around x
          *  roty,        sensor's rotation around y
          *  rotz,        sensor's rotation around z
          *  name,        sensor's name
          *  type = {0,1,2}   sensor's type (0= WGS84, 1= Inercial, 2= ETRS89)
        */
        public S3DOFTrans(double rotx, double roty, double rotz, string name, int type = 0)
            : this(0, 0, 0, rotx, roty, rotz, name, type)
        { }
        /**
          *  Input paramters
          *  value1, value2, value3,   refpoint paramters
        */
        public void Set_RefPoint_WGS(double value1, double value2, double value3)
        {
            // first step: load wgs parameters
            iAxes1.iRefPoint_wgs=value1;
            // Each axis keeps one component: axis 1 the first value, axis 2 the second, axis 3 the
            // third.
            iAxes2.iRefPoint_wgs=value2;
            iAxes3.iRefPoint_wgs=value3;

            // second step: compute etrs parameters
            double[] etrs=WGStoETRS(value1, value2, value3);

            // The ETRS form is derived from the WGS values just stored, so both forms on each axis
            // describe the same point; a later call to either setter overwrites both.
            iAxes1.iRefPoint_etrs=etrs[0];
            iAxes2.iRefPoint_etrs=etrs[1];
            iAxes3.iRefPoint_etrs=etrs[2];
        }

        /**
          *  Input paramters
          *  value1, value2, value3,   refpoint paramters
        */
        public void Set_RefPoint_ETRS(double value1, double value2, double value3)
        {
            // first step: load etrs parameters
            iAxes1.iRefPoint_etrs = value1;
            // Mirror of Set_RefPoint_WGS: the ETRS values are stored as given and the WGS form is
            // derived from them.
            iAxes2.iRefPoint_etrs = value2;
            iAxes3.iRefPoint_etrs = value3;

            // second step: compute wgs parameters
            double[] wgs = ETRStoWGS(value1, value2, value3);

            iAxes1.iRefPoint_wgs = wgs[0];
            iAxes2.iRefPoint_wgs = wgs[1];
            iAxes3.iRefPoint_wgs = wgs[2];
        }

        /**
          *  Input paramters
          *  value1, value2, value3,   operpoint paramters
        */
        public void Set_OperPoint_WGS(double value1, double value2, double value3)
        {
            // initial parameters
            double Re=6378137.000;
            // Re and Rp are the radius pair for the WGS side; the ETRS block below reuses Re with
            // a slightly different Rp, matching the pairs in WGStoETRS.
            double Rp=6356752.31425;

            double e,iR;
            // e is the eccentricity from the ratio of the two radii: e² = 1 − (Rp/Re)².
            e = Math.Sqrt(1 - Math.Pow(Rp / Re, 2));
            // Radius of curvature in the prime vertical at latitude value1, converted from
            // degrees. At value1 = 0 the sine is zero and iR equals Re; at ±90 it reaches its
            // largest value, Re/sqrt(1 − e²) = Re²/Rp.
            iR = Re / Math.Sqrt(1 - Math.Pow(e,2) * Math.Pow(Math.Sin(value1*Math.PI/180), 2));
            // These targets are static members of S1DOFTrans, so the operating point is shared by
            // every axis of every sensor and each call replaces the previous one.
            SensorMain.S1DOFTrans.OperPoint1_wgs =value1;
            SensorMain.S1DOFTrans.OperPoint2_wgs =value2;
            SensorMain.S1DOFTrans.OperPoint3_wgs =value3;
            SensorMain.S1DOFTrans.iR_wgs=iR;
            SensorMain.S1DOFTrans.cosPhi_wgs=Math.Cos(value1*Math.PI/180);

            // Computation od ETRS parameters
            double e2, iR2;
            // The operating point is converted once and its latitude ETRS[0] drives the ETRS
            // radius and cosine, so both forms stay tied to the same point.
            double[] ETRS=WGStoETRS(value1, value2, value3);
            Re = 6378137.000;
            // Re is reassigned to the same value; only Rp changes for the ETRS side.
            Rp = 6356752.31414;

            e2 = Math.Sqrt(1 - Math.Pow(Rp / Re, 2));
            iR2 = Re / Math.Sqrt(1 - Math.Pow(e2, 2) * Math.Pow(Math.Sin(ETRS[0] * Math.PI / 180), 2));
            SensorMain.S1DOFTrans.OperPoint1_etrs = ETRS[0];
            SensorMain.S1DOFTrans.OperPoint2_etrs = ETRS[1];
            SensorMain.S1DOFTrans.OperPoint3_etrs = ETRS[2];
            // Unlike Set_OperPoint_ETRS, the ETRS radius stored here does not include the height.
            SensorMain.S1DOFTrans.iR_etrs=iR2;
            SensorMain.S1DOFTrans.cosPhi_etrs=Math.Cos(ETRS[0]*Math.PI/180);
        }

        /**
          *  Input paramters
          *  value1, value2, value3,   operpoint paramters
        */
        public void Set_OperPoint_ETRS(double value1, double value2, double value3)
        {
            // initial parameters
            double Re = 6378137.000;
            // The first pair serves the WGS side and the second the ETRS side, the same pairs as
            // in WGStoETRS and ETRStoWGS.
            double Rp = 6356752.31425;
            double Re2 = 6378137.000;
            double Rp2 = 6356752.31414;

            double e, e2, iR, iR2;
            e2 = Math.Sqrt(1 - Math.Pow(Rp2 / Re2, 2));
            // Radius of curvature at the given ETRS latitude, computed with the ETRS pair.
            iR2 = Re2 / Math.Sqrt(1 - Math.Pow(e2, 2) * Math.Pow(Math.Sin(value1 * Math.PI / 180), 2));

            SensorMain.S1DOFTrans.OperPoint1_etrs = value1;
            SensorMain.S1DOFTrans.OperPoint2_etrs = value2;
            SensorMain.S1DOFTrans.OperPoint3_etrs = value3;
            // The stored ETRS radius adds the height value3 to the curvature radius; the WGS
            // radius stored further down has no height term.
            SensorMain.S1DOFTrans.iR_etrs = iR2 + value3;
            SensorMain.S1DOFTrans.cosPhi_etrs = Math.Cos(value1 * Math.PI / 180);

            // Computation of WGS parameters
            double[] WGS = ETRStoWGS(value1, value2, value3);
            e = Math.Sqrt(1 - Math.Pow(Rp / Re, 2));
            iR = Re / Math.Sqrt(1 - Math.Pow(e, 2) * Math.Pow(Math.Sin(WGS[0] * Math.PI / 180), 2));

            SensorMain.S1DOFTrans.OperPoint1_wgs = WGS[0];
            SensorMain.S1DOFTrans.OperPoint2_wgs = WGS[1];
            SensorMain.S1DOFTrans.OperPoint3_wgs = WGS[2];
            SensorMain.S1DOFTrans.iR_wgs = iR;
            SensorMain.S1DOFTrans.cosPhi_wgs = Math.Cos(WGS[0] * Math.PI / 180);
        }

        /**
          *  Input paramters
          *  Parameters WGS: val1, val2, val3   
          *  Output paramters
          *  Parameters ETRS: lat, lon, h
        */
        public double[]WGStoETRS(double val1,double val2,double val3)
        {
            // Both radius pairs are needed: the first turns the WGS input into Cartesian
            // coordinates and the second turns the shifted result back into ETRS latitude and
            // height.
            double Re = 6378137.000; 
            double Rp = 6356752.31425;
            double Re2 = 6378137.000;
            double Rp2 = 6356752.31414;
            double [] ETRS=new double[3];
            double [] ECEF=new double[3];
            double [] ECEF1=new double[3];
            double [] ECEF2=new double[3];
            double [] ECEF3=new double[3];
            double e, e2, v, phi,lamda;
            // The three translations are added in full. The three small rotation factors below are
            // multiplied by the whole number of years elapsed since the base year in the code,
            // read from DateTime.Today. The same input therefore yields a different result when
            // the year changes.
            double adjustParam1Translation = 0.056;
            double adjustParam2Translation = 0.048;
            double adjustParam3Translation = -0.037;
            double adjustParam1Epsilon = 2.6179938779914943e-10;
            double adjustParam2Epsilon = 2.511334868147396e-09;
            double adjustParam3Epsilon = -3.786394849465476e-09;
            // Latitude and longitude arrive in degrees; the height val3 is used as is.
            phi=val1*Math.PI/180;
            lamda = val2*Math.PI / 180;
            e=Math.Sqrt(1-Math.Pow(Rp/Re,2));
            e2= Math.Sqrt(1 - Math.Pow(Rp2 / Re2, 2));
            // v is the curvature radius at the input latitude, the same formula as in
            // Set_OperPoint_WGS.
            v = Re / Math.Sqrt(1-Math.Pow(e,2)*Math.Pow(Math.Sin(phi),2));
            // ECEF1 is the input point in Cartesian coordinates including the height; the Z term
            // uses (1 − e²)·v because the ellipsoid is flattened.
            ECEF1[0]=(v+val3)*Math.Cos(phi)*Math.Cos(lamda);
            ECEF1[1]=(v + val3) * Math.Cos(phi) * Math.Sin(lamda);
            ECEF1[2] = ((1-Math.Pow(e, 2))*v + val3) * Math.Sin(phi);

            // ECEF2 is the same latitude and longitude at zero height, a point on the ellipsoid
            // surface, used only to obtain the output latitude.
            ECEF2[0] = v * Math.Cos(phi) * Math.Cos(lamda);
            ECEF2[1] = v * Math.Cos(phi) * Math.Sin(lamda);
            ECEF2[2] = (1 - Math.Pow(e, 2)) * v * Math.Sin(phi);

            // ECEF1 is shifted by the translations plus a small rotation, each component taking
            // cross terms of the other two scaled by the year count. Example with a year count of
            // 0: only the translations apply, so X grows by 0.056, Y by 0.048 and Z shrinks by
            // 0.037.
            ECEF[0] = ECEF1[0] + adjustParam1Translation + (-adjustParam3Epsilon * ECEF1[1] + adjustParam2Epsilon * ECEF1[2])*(DateTime.Today.Year-1989);
            ECEF[1] = ECEF1[1] + adjustParam2Translation + (adjustParam3Epsilon * ECEF1[0] - adjustParam1Epsilon * ECEF1[2]) * (DateTime.Today.Year - 1989);
            ECEF[2] = ECEF1[2] + adjustParam3Translation + (-adjustParam2Epsilon * ECEF1[0] + adjustParam1Epsilon * ECEF1[1]) * (DateTime.Today.Year - 1989);

            // The surface point ECEF2 receives the same shift and rotation, giving ECEF3.
            ECEF3[0] = ECEF2[0] + adjustParam1Translation + (-adjustParam3Epsilon * ECEF2[1] + adjustParam2Epsilon * ECEF2[2]) * (DateTime.Today.Year - 1989);
            ECEF3[1] = ECEF2[1] + adjustParam2Translation + (adjustParam3Epsilon * ECEF2[0] - adjustParam1Epsilon * ECEF2[2]) * (DateTime.Today.Year - 1989);
            ECEF3[2] = ECEF2[2] + adjustParam3Translation + (-adjustParam2Epsilon * ECEF2[0] + adjustParam1Epsilon * ECEF2[1]) * (DateTime.Today.Year - 1989);
            // p is the distance of the shifted point from the Z axis.
            double p = Math.Sqrt(Math.Pow(ECEF[0], 2) + Math.Pow(ECEF[1], 2));
            // Asin of Z over the distance of the shifted surface point from the centre gives its
            // geocentric latitude. Dividing its tangent by (1 − e2²) turns that into geodetic
            // latitude for the ETRS pair, returned in degrees.
            ETRS[0] = Math.Atan(Math.Tan(Math.Asin(ECEF3[2] / Math.Sqrt(Math.Pow(ECEF3[0], 2) + Math.Pow(ECEF3[1], 2) + Math.Pow(ECEF3[2], 2)))) / (1 - Math.Pow(e2, 2))) * 180 / Math.PI;
            // Longitude comes from asin(Y/p) on the height-including point, so the result lies
            // within −90 to 90 degrees.
            ETRS[1] = Math.Asin(ECEF[1] / p) * 180 / Math.PI;

            // v is recomputed at the new latitude with the ETRS eccentricity and the shared Re.
            v = Re / Math.Sqrt(1 - Math.Pow(e2, 2) * Math.Pow(Math.Sin(ETRS[0] * Math.PI / 180), 2));
            // Height is Z divided by the sine of the latitude, minus (1 − e2²)·v, the Z equation
            // used for ECEF1 rearranged for the height.
            ETRS[2] = (ECEF[2] / (Math.Sin(ETRS[0] * Math.PI / 180))) - ((1 - Math.Pow(e2, 2)) * v);
            // Returns a new array holding latitude and longitude in degrees and the height.
            return ETRS;
           
        }
        /**
          *  Input paramters
          *  Parameters ETRS: val1, val2, val3   
          *  Output paramters
          *  Parameters WGS: lat, lon, h
        */
        public double[] ETRStoWGS(double val1, double val2, double val3)
        {
            // Same steps as WGStoETRS with the roles swapped: the ETRS pair builds the Cartesian
            // point and the WGS pair reads latitude and height back.
            double Re = 6378137.000;
            double Rp = 6356752.31425;
            double Re2 = 6378137.000;
            double Rp2 = 6356752.31414;
            double[] WGS = new double[3];
            double[] ECEF = new double[3];
            double[] ECEF1 = new double[3];
            double[] ECEF2 = new double[3];
            double[] ECEF3 = new double[3];
            double e, e2, v, v2, phi, lamda;
            double adjustParam1Translation = 0.056;
            double adjustParam2Translation = 0.048;
            double adjustParam3Translation = -0.037;
            double adjustParam1Epsilon = 2.6179938779914943e-10;
            double adjustParam2Epsilon = 2.511334868147396e-09;
            double adjustParam3Epsilon = -3.786394849465476e-09;
            phi = val1 * Math.PI / 180;
            lamda = val2 * Math.PI / 180;
            e = Math.Sqrt(1 - Math.Pow(Rp / Re, 2));
            e2 = Math.Sqrt(1 - Math.Pow(Rp2 / Re2, 2));
            // v2 uses the ETRS pair because the input is in ETRS form.
            v2 = Re2 / Math.Sqrt(1 - Math.Pow(e2, 2) * Math.Pow(Math.Sin(phi), 2));
            ECEF1[0] = (v2 + val3) * Math.Cos(phi) * Math.Cos(lamda);
            ECEF1[1] = (v2 + val3) * Math.Cos(phi) * Math.Sin(lamda);
            ECEF1[2] = ((1 - Math.Pow(e2, 2)) * v2 + val3) * Math.Sin(phi);

            ECEF2[0] = v2 * Math.Cos(phi) * Math.Cos(lamda);
            ECEF2[1] = v2 * Math.Cos(phi) * Math.Sin(lamda);
            ECEF2[2] = (1 - Math.Pow(e2, 2)) * v2 * Math.Sin(phi);

            // Translations and year-scaled rotations are subtracted, the opposite sign to
            // WGStoETRS; with a year count of 0, X falls by 0.056, Y by 0.048 and Z rises by
            // 0.037.
            ECEF[0] = ECEF1[0] - adjustParam1Translation - (-adjustParam3Epsilon * ECEF1[1] + adjustParam2Epsilon * ECEF1[2]) * (DateTime.Today.Year - 1989);
            ECEF[1] = ECEF1[1] - adjustParam2Translation - (adjustParam3Epsilon * ECEF1[0] - adjustParam1Epsilon * ECEF1[2]) * (DateTime.Today.Year - 1989);
            ECEF[2] = ECEF1[2] - adjustParam3Translation - (-adjustParam2Epsilon * ECEF1[0] + adjustParam1Epsilon * ECEF1[1]) * (DateTime.Today.Year - 1989);

            ECEF3[0] = ECEF2[0] - adjustParam1Translation - (-adjustParam3Epsilon * ECEF2[1] + adjustParam2Epsilon * ECEF2[2]) * (DateTime.Today.Year - 1989);
            ECEF3[1] = ECEF2[1] - adjustParam2Translation - (adjustParam3Epsilon * ECEF2[0] - adjustParam1Epsilon * ECEF2[2]) * (DateTime.Today.Year - 1989);
            ECEF3[2] = ECEF2[2] - adjustParam3Translation - (-adjustParam2Epsilon * ECEF2[0] + adjustParam1Epsilon * ECEF2[1]) * (DateTime.Today.Year - 1989);
            double p = Math.Sqrt(Math.Pow(ECEF[0], 2) + Math.Pow(ECEF[1], 2));
            // Latitude comes from the shifted surface point ECEF3 and is converted with the WGS
            // eccentricity e.
            WGS[0] = Math.Atan(Math.Tan(Math.Asin(ECEF3[2] / Math.Sqrt(Math.Pow(ECEF3[0], 2) + Math.Pow(ECEF3[1], 2) + Math.Pow(ECEF3[2], 2)))) / (1 - Math.Pow(e, 2))) * 180 / Math.PI;
            WGS[1] = Math.Asin(ECEF[1] / p) * 180 / Math.PI;

            // Height uses the WGS curvature radius at the new latitude, mirroring WGStoETRS.
            v = Re / Math.Sqrt(1 - Math.Pow(e, 2) * Math.Pow(Math.Sin(WGS[0] * Math.PI / 180), 2));
            WGS[2] = (ECEF[2] / (Math.Sin(WGS[0] * Math.PI / 180))) - ((1 - Math.Pow(e, 2)) * v);
            return WGS;
        }

        /**
          *  Input paramters WGS84
          *  val1, val2, val3,   operpoint paramters
          *  Rot1, Rot2, Rot3, rotation parameters
          *  Output paramters
          *  Parameters WGS84
        */
        public double[] Correction_WGS(double val1, double val2, double val3, double Rot1, double Rot2, double Rot3)
        {
            // response vector declaration
            double[] resp = new double[3];
            double[] resp1;
            double[] resp2;
            double[] resp3;

            // Define Operpoint
            switch (iType)
            {
                // The operating point is set from the raw input before any axis is corrected; for
                // the inercial type neither case matches and the shared operating point keeps its
                // last value.
                case SensorMain.Etype.ETRS89 : Set_OperPoint_ETRS(val1, val2, val3);
                    break;
                case SensorMain.Etype.WGS84: Set_OperPoint_WGS(val1, val2, val3);
                    break;
            }

            // Correction according to WGS (either defined by user or transformation)
            // ---------------------------------------------------------------------
            if (iType != SensorMain.Etype.ETRS89)
            {
                // WGS84 and inercial input pass straight through, val1 to axis 1, val2 to axis 2,
                // val3 to axis 3; the three rotations go to every axis unchanged.
                resp1 = iAxes1.Correction_WGS(val1,Rot1,Rot2,Rot3);
                resp2 = iAxes2.Correction_WGS(val2, Rot1, Rot2, Rot3);
                resp3 = iAxes3.Correction_WGS(val3, Rot1, Rot2, Rot3);
            }
            else
            {
                // ETRS input is converted to WGS first so every axis receives WGS values.
                double[] WGS = ETRStoWGS(val1, val2, val3); //coordinates transformation

                resp1 = iAxes1.Correction_WGS(WGS[0], Rot1, Rot2, Rot3);
                resp2 = iAxes2.Correction_WGS(WGS[1], Rot1, Rot2, Rot3);
                resp3 = iAxes3.Correction_WGS(WGS[2], Rot1, Rot2, Rot3);
            }
            // define response vector 
            resp[0] = resp1[0] + resp2[0] + resp3[0];
            resp[1] = resp1[1] + resp2[1] + resp3[1];
            resp[2] = resp1[2] + resp2[2] + resp3[2];

            // Returns a new array in which each element is the sum of that component from the
            // three axis vectors; for example {1,0,0}, {0,2,0} and {0,0,3} give {1,2,3}.
            return resp;

        }

        /**
          *  Input paramters Local Geocentric
          *  val1, val2, val3,   operpoint paramters
          *  Rot1, Rot2, Rot3, rotation parameters
          *  Output paramters
          *  Parameters Local Geocentric
        */
        public double[] Correction_Local(double val1, double val2, double val3, double Rot1, double Rot2, double Rot3)
        {
            // Define Operpoint
            switch (iType)
            {
                // Same operating-point step as Correction_WGS, with the inercial case again
                // leaving the shared values untouched.
                case SensorMain.Etype.ETRS89: Set_OperPoint_ETRS(val1, val2, val3);
                    break;
                case SensorMain.Etype.WGS84: Set_OperPoint_WGS(val1, val2, val3);
                    break;
            }

            // response vector declaration
            double[] resp = new double[3];
            double[] resp1;
            double[] resp2;
            double[] resp3;

            // Values go to the axes as given whatever the type; no conversion between forms is
            // done here.
            resp1 = iAxes1.Correction_Local(val1, Rot1, Rot2, Rot3);
            resp2 = iAxes2.Correction_Local(val2, Rot1, Rot2, Rot3);
            resp3 = iAxes3.Correction_Local(val3, Rot1, Rot2, Rot3);

            // define response vector 
            resp[0] = resp1[0] + resp2[0] + resp3[0];
            resp[1] = resp1[1] + resp2[1] + resp3[1];
            resp[2] = resp1[2] + resp2[2] + resp3[2];

            return resp;

        }

        /**
          *  Input paramters ETRS
          *  val1, val2, val3,   operpoint paramters
          *  Rot1, Rot2, Rot3, rotation parameters
          *  Output paramters
          *  Parameters ETRS
        */
        public double[] Correction_ETRS(double val1, double val2, double val3, double Rot1, double Rot2, double Rot3)
        {
            // Define Operpoint
            switch (iType)
            {
                case SensorMain.Etype.ETRS89: Set_OperPoint_ETRS(val1, val2, val3);
                    break;
                case SensorMain.Etype.WGS84: Set_OperPoint_WGS(val1, val2, val3);
                    break;
            }
            // response vector declaration
            double[] resp = new double[3];
            double[] resp1;
            double[] resp2;
            double[] resp3;

            // Correction according to ETRS
            // ---------------------------------------------------------------------
            if (iType == SensorMain.Etype.WGS84)
            {
                // Only WGS84 input is converted; ETRS89, inercial and any other type reach the
                // axes unchanged through the else branch.
                double[] ETRS = WGStoETRS(val1, val2, val3); //coordinates transformation

                resp1 = iAxes1.Correction_ETRS(ETRS[0], Rot1, Rot2, Rot3);
                resp2 = iAxes2.Correction_ETRS(ETRS[1], Rot1, Rot2, Rot3);
                resp3 = iAxes3.Correction_ETRS(ETRS[2], Rot1, Rot2, Rot3);
            }
            else
            {
                resp1 = iAxes1.Correction_ETRS(val1, Rot1, Rot2, Rot3);
                resp2 = iAxes2.Correction_ETRS(val2, Rot1, Rot2, Rot3);
                resp3 = iAxes3.Correction_ETRS(val3, Rot1, Rot2, Rot3);

            }
            // define response vector 
            resp[0] = resp1[0] + resp2[0] + resp3[0];
            resp[1] = resp1[1] + resp2[1] + resp3[1];
            resp[2] = resp1[2] + resp2[2] + resp3[2];

            return resp;

        }

       
    }

    /// <summary>
    /// Two-axis rotation sensor; both axes share the rotation and name and differ only in the axis
    /// number 1 or 2.
    /// </summary>
    public class S2DOFRot
    {
        // init class with several axes
        SensorMain.S1DOFRot iAxes1;
        SensorMain.S1DOFRot iAxes2;

        /**
          *  Input paramters
          *  rotx,   axe's rotation x
          *  roty,   axe's rotation y
          *  rotz,   axe's rotation z
          *  name    axe's name
        */
        public S2DOFRot(double rotx, double roty, double rotz, string name)
        {
            iAxes1 = new SensorMain.S1DOFRot(rotx, roty, rotz, name, 1);
            iAxes2 = new SensorMain.S1DOFRot(rotx, roty, rotz, name, 2);
        }

        /**
          *  Input paramters
          *  name    axe's name
        */
        public S2DOFRot(string name)
            : this(0, 0, 0, name)
        { }

        /**
          *  Input paramters
          *  val1, val2, 2 axis measure
          *  Output paramters
          *  Parameters
        */
        public double[] Correction(double val1, double val2)
        {
            // resp has three elements but only the first two are filled, so resp[2] stays 0; each
            // axis result needs at least two elements.
            double[] resp = new double[3];
            double[] resp1;
            double[] resp2;

            // Axis 1 corrects val1 and axis 2 corrects val2, and their results are summed per
            // component.
            resp1 = iAxes1.Correction(val1);
            resp2 = iAxes2.Correction(val2);

            // define response vector 
            resp[0] = resp1[0] + resp2[0];
            resp[1] = resp1[1] + resp2[1];

            return resp;
        }
     
    }

    /// <summary>
    /// Three-axis rotation sensor built like S2DOFRot with a third axis; its Correction sums all
    /// three components of the three axis vectors.
    /// </summary>
    public class S3DOFRot
    {
        // init class with several axes
        SensorMain.S1DOFRot iAxes1;
        SensorMain.S1DOFRot iAxes2;
        SensorMain.S1DOFRot iAxes3;

        /**
          *  Input paramters
          *  rotx,   axe's rotation x
          *  roty,   axe's rotation y
          *  rotz,   axe's rotation z
          *  name    axe's name
        */
        public S3DOFRot(double rotx, double roty, double rotz, string name)
        {
            iAxes1 = new SensorMain.S1DOFRot(rotx, roty, rotz, name, 1);
            iAxes2 = new SensorMain.S1DOFRot(rotx, roty, rotz, name, 2);
            iAxes3 = new SensorMain.S1DOFRot(rotx, roty, rotz, name, 3);
        }

        /**
          *  Input paramters
          *  name    axe's name
        */
        public S3DOFRot(string name)
            : this(0, 0, 0, name)
        { }

        /**
          *  Input paramters
          *  val1, val2, val3, 3 axis measure
          *  Output paramters
          *  Parameters
        */
        public double[] Correction(double val1, double val2, double val3)
        {
            double[] resp1;
            double[] resp2;
            double[] resp3;
            double[] resp = new double[3];

            // Each axis corrects its own measurement, val1 to axis 1 through val3 to axis 3; every
            // result needs at least three elements since indices 0 to 2 are read.
            resp1 = iAxes1.Correction(val1);
            resp2 = iAxes2.Correction(val2);
            resp3 = iAxes3.Correction(val3);

            // define response vector 
            resp[0] = resp1[0] + resp2[0] + resp3[0];
            resp[1] = resp1[1] + resp2[1] + resp3[1];
            resp[2] = resp1[2] + resp2[2] + resp3[2];

            return resp;
        }

    }
}

namespace SensorMain
{
    // enum value defining the axis
    internal enum Eaxis { X = 1, Y = 2, Z = 3 };
    // enum value defining the coordinate system: default WGS84
    internal enum Etype { WGS84 = 0, inercial = 1, ETRS89 = 2 };
}
