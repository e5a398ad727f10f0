/*
 * Represents a 3D point with double coordinates, together with the arithmetic used with SxVec. The
 * static plus and minus return a new SxPos and leave their arguments alone. The instance plus and
 * minus change this point in place and return nothing. Every overload that mixes SxPos and SxVec
 * returns an SxPos.
 */
using System;

namespace sxnet
{
    public class SxPos
    {
        public double x;
        public double y;
        public double z;

        public SxPos()
        {
            x = 0.0;
            y = 0.0;
            z = 0.0;
        }

        public SxPos(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// 2D form: z is set to 0.
        /// </summary>
        public SxPos(double x, double y)
        {
            this.x = x;
            this.y = y;
            z = 0.0;
        }

        public SxPos(SxPos pos)
        {
            x = pos.x;
            y = pos.y;
            z = pos.z;
        }

        /// <summary>
        /// Converts a vector to a point with the same three components.
        /// </summary>
        public SxPos(SxVec vec)
        {
            x = vec.x;
            y = vec.y;
            z = vec.z;
        }

        /// <summary>
        /// Euclidean distance, so the order of the points does not matter. For example, (0,0,0) and
        /// (3,4,0) give sqrt(9+16+0) = 5.
        /// </summary>
        public static double getDist(SxPos p1, SxPos p2)
        {
            double num = p2.x - p1.x;
            double num2 = p2.y - p1.y;
            double num3 = p2.z - p1.z;
            return Math.Sqrt(num * num + num2 * num2 + num3 * num3);
        }

        public static SxPos plus(SxPos pos1, SxPos pos2)
        {
            return new SxPos(pos1.x + pos2.x, pos1.y + pos2.y, pos1.z + pos2.z);
        }

        /// <summary>
        /// Returns pos1 − pos2 as an SxPos rather than an SxVec. For example, (5,5,0) − (2,1,0) =
        /// (3,4,0).
        /// </summary>
        public static SxPos minus(SxPos pos1, SxPos pos2)
        {
            return new SxPos(pos1.x - pos2.x, pos1.y - pos2.y, pos1.z - pos2.z);
        }

        public static SxPos plus(SxVec vec, SxPos pos)
        {
            return new SxPos(vec.x + pos.x, vec.y + pos.y, vec.z + pos.z);
        }

        public static SxPos plus(SxPos pos, SxVec vec)
        {
            return new SxPos(vec.x + pos.x, vec.y + pos.y, vec.z + pos.z);
        }

        public static SxPos plus(SxVec vec1, SxVec vec2)
        {
            return new SxPos(vec1.x + vec2.x, vec1.y + vec2.y, vec1.z + vec2.z);
        }

        /// <summary>
        /// Argument order sets the sign: minus(vec, pos) is vec − pos, and minus(pos, vec) is pos −
        /// vec.
        /// </summary>
        public static SxPos minus(SxVec vec, SxPos pos)
        {
            return new SxPos(vec.x - pos.x, vec.y - pos.y, vec.z - pos.z);
        }

        public static SxPos minus(SxPos pos, SxVec vec)
        {
            return new SxPos(pos.x - vec.x, pos.y - vec.y, pos.z - vec.z);
        }

        public static SxPos minus(SxVec vec1, SxVec vec2)
        {
            return new SxPos(vec1.x - vec2.x, vec1.y - vec2.y, vec1.z - vec2.z);
        }

        /// <summary>
        /// In-place form: this point changes, and every other reference to the same SxPos sees the
        /// new values.
        /// </summary>
        public void plus(SxVec vec)
        {
            x += vec.x;
            y += vec.y;
            z += vec.z;
        }

        public void minus(SxVec vec)
        {
            x -= vec.x;
            y -= vec.y;
            z -= vec.z;
        }

        public void plus(SxPos pos)
        {
            x += pos.x;
            y += pos.y;
            z += pos.z;
        }

        public void minus(SxPos pos)
        {
            x -= pos.x;
            y -= pos.y;
            z -= pos.z;
        }
    }
}
