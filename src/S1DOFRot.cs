/*
 * Turns one reading along a single axis into a three-component vector by scaling one column of a
 * fixed rotation matrix. The three mounting angles are given in degrees, kept in radians, and the
 * matrix is rebuilt from them on every Correction call. The configured axis picks the column that
 * is used.
 */
using System;

namespace SensorMain
{
    public class S1DOFRot
    {
        protected string iName;
        protected double iRotX;
        protected double iRotY;
        protected double iRotZ;
        private Eaxis iAxis;

        /// <summary>
        /// Angles arrive in degrees and are stored in radians because Correction passes them
        /// straight to Math.Sin and Math.Cos. The axis is cast to Eaxis with no range check.
        /// </summary>
        public S1DOFRot(double rotx, double roty, double rotz,  string name, int axis)
        {
            iRotX = rotx * Math.PI / 180.0;
            iRotY = roty * Math.PI / 180.0;
            iRotZ = rotz * Math.PI / 180.0;

            iAxis = (Eaxis)axis;
            iName = name;
        }

        /// <summary>
        /// Leaves every angle at zero and iName null, so Correction then builds the identity
        /// matrix.
        /// </summary>
        public S1DOFRot()
        {
        }
        public S1DOFRot(string name, int axis) : this(0, 0, 0, name, axis)
        {
        }

        /// <summary>
        /// Returns column iAxis of the matrix times Value. With zero angles the matrix is the
        /// identity, so axis X and Value 5 give (5, 0, 0). An axis value that matches no case
        /// leaves all three components zero.
        /// </summary>
        public double[] Correction(double Value)
        {
            double[,] Rot = new double[3, 3];
            double[] vector = new double[3];
            Rot[0, 0] = Math.Cos(iRotY) * Math.Cos(iRotZ);
            Rot[1, 0] = Math.Cos(iRotX) * Math.Sin(iRotZ) - Math.Sin(iRotX) * Math.Sin(iRotY) * Math.Cos(iRotZ);
            Rot[2, 0] = Math.Sin(iRotX) * Math.Sin(iRotZ) + Math.Sin(iRotY) * Math.Cos(iRotX) * Math.Cos(iRotZ);
            
            Rot[0, 1] = -Math.Cos(iRotY) * Math.Sin(iRotZ);
            Rot[1, 1] = Math.Cos(iRotX) * Math.Cos(iRotZ) + Math.Sin(iRotX) * Math.Sin(iRotY) * Math.Sin(iRotZ);
            Rot[2, 1] = Math.Sin(iRotX) * Math.Cos(iRotZ) - Math.Sin(iRotY) * Math.Cos(iRotX) * Math.Sin(iRotZ);
            
            Rot[0, 2] = -Math.Sin(iRotY);
            Rot[1, 2] = -Math.Cos(iRotY)*Math.Sin(iRotX);
            Rot[2, 2] = Math.Cos(iRotX) * Math.Cos(iRotY);

            switch (iAxis)
            {
                case Eaxis.X:
                    vector[0] = Rot[0, 0] * Value;
                    vector[1] = Rot[1, 0] * Value;
                    vector[2] = Rot[2, 0] * Value;
                    break;
                case Eaxis.Y:
                    vector[0] = Rot[0, 1] * Value;
                    vector[1] = Rot[1, 1] * Value;
                    vector[2] = Rot[2, 1] * Value;
                    break;
                case Eaxis.Z:
                    vector[0] = Rot[0, 2] * Value;
                    vector[1] = Rot[1, 2] * Value;
                    vector[2] = Rot[2, 2] * Value;
                    break;
            }

            return vector;

        }
    }
}
