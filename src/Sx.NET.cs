/*
 * Holds a TCP client wrapper that can report whether it is connected, and a three-component double
 * vector with arithmetic on it. The static vector operations allocate and return a new SxVec and
 * leave their arguments unchanged. The instance operations change this vector in place and return
 * nothing. Overloads that take SxPos read its x, y and z fields and still produce an SxVec.
 * In-place matrix multiplication treats the vector as a row and sums the three vectors held in
 * rm.vec.
 */
using System;
using System.Net.Sockets;

namespace sxnet
{
    /// <summary>
    /// SxTcpClient
    /// </summary>
    internal class SxTcpClient : TcpClient
    {
        /// <summary>
        /// The base constructor connects at once and throws if the host cannot be reached, so no
        /// object exists for a failed connection.
        /// </summary>
        public SxTcpClient ( string server, int port ) : base ( server, port ) { }

        /// <summary>
        /// Returns false when the underlying Socket is null. Otherwise it returns Socket.Connected,
        /// which reflects the state at the last I/O operation, not a live probe.
        /// </summary>
        public bool  isConnected {
            get {
                return ( ( Client != null )
                    && ( Client.Connected ) );
            }
        }
    }

    /// <summary>
    /// SxVec
    /// </summary>
    public class SxVec
    {
        /// <summary>
        /// EPS_LENG is the tolerance isNormal allows between the length and 1.
        /// </summary>
        internal const double EPS_LENG = 1e-8;
        internal const double EPS_ANG = 1e-11;

        public double  x;
        public double  y;
        public double  z;

        public SxVec ()
        {
            this.x = 0.0;
            this.y = 0.0;
            this.z = 0.0;
        }

        public SxVec ( double x, double y, double z )
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public SxVec ( SxVec vec )
        {
            this.x = vec.x;
            this.y = vec.y;
            this.z = vec.z;
        }

        /// <summary>
        /// Copies the coordinates of a point so it can be used as a vector.
        /// </summary>
        public SxVec ( SxPos pos )
        {
            x = pos.x;
            y = pos.y;
            z = pos.z;
        }

        public static SxVec  plus ( SxVec vec1, SxVec vec2 )
        {
            SxVec  rc = new SxVec ();
            rc.x = vec1.x + vec2.x;
            rc.y = vec1.y + vec2.y;
            rc.z = vec1.z + vec2.z;
            return ( rc );
        }

        public static SxVec  minus ( SxVec vec1, SxVec vec2 )
        {
            SxVec  rc = new SxVec ();
            rc.x = vec1.x - vec2.x;
            rc.y = vec1.y - vec2.y;
            rc.z = vec1.z - vec2.z;
            return ( rc );
        }

        public static SxVec cross(SxVec vec1, SxVec vec2) 
        {
            // Uses the right-hand rule: for (1,0,0) and (0,1,0), x = 0·0 − 0·1 = 0, y = 0·0 − 1·0
            // = 0 and z = 1·1 − 0·0 = 1, giving (0,0,1).
            SxVec rc = new SxVec(); // 外積
            rc.x = vec1.y * vec2.z - vec1.z * vec2.y;
            rc.y = vec1.z * vec2.x - vec1.x * vec2.z;
            rc.z = vec1.x * vec2.y - vec1.y * vec2.x;
            return(rc);
        }

        public static double dot(SxVec vec1, SxVec vec2)
        {
            // 内積
            return (vec1.x * vec2.x + vec1.y * vec2.y + vec1.z * vec2.z);
        }

        /// <summary>
        /// 正規化
        /// </summary>
        public void normalize()
        {
            // A zero vector is left as is rather than divided by zero, so the result is not NaN.
            // For example, (3,0,4) has length 5 and becomes (0.6,0,0.8).
            double leng = getLeng();
            if (leng > 0.0) {
                x /= leng;
                y /= leng;
                z /= leng;
            }
        }

        /// <summary>
        /// ベクトルの大きさを返す
        /// </summary>
        public double getLeng()
        {
            return Math.Sqrt(x * x + y * y + z * z);
        }

        /// <summary>
        /// 単位ベクトルであるかを判定する
        /// </summary>
        public bool isNormal()
        {
            // A length of 1.000000005 differs from 1 by 5e-9, so it counts as a unit vector. A
            // length of 1.00000002 does not.
            if (Math.Abs(getLeng() - 1.0) < EPS_LENG) return true;
            return false;
        }

        public static SxVec plus (SxVec vec, SxPos pos) 
        {
            SxVec rc = new SxVec ();
            rc.x = vec.x + pos.x;
            rc.y = vec.y + pos.y;
            rc.z = vec.z + pos.z;
            return(rc);
        }

        public static SxVec plus (SxPos pos, SxVec vec) 
        {
            SxVec rc = new SxVec ();
            rc.x = vec.x + pos.x;
            rc.y = vec.y + pos.y;
            rc.z = vec.z + pos.z;
            return(rc);
        }

        public static SxVec plus (SxPos pos1, SxPos pos2)
        {
            SxVec rc = new SxVec ();
            rc.x = pos1.x + pos2.x;
            rc.y = pos1.y + pos2.y;
            rc.z = pos1.z + pos2.z;
            return(rc);
        }

        /// <summary>
        /// Subtracts the point from the vector.
        /// </summary>
        public static SxVec minus (SxVec vec, SxPos pos) 
        {
            SxVec rc = new SxVec ();
            rc.x = vec.x - pos.x;
            rc.y = vec.y - pos.y;
            rc.z = vec.z - pos.z;
            return(rc);
        }

        /// <summary>
        /// Operand order matters: this overload gives pos − vec, the reverse of the overload above.
        /// </summary>
        public static SxVec minus (SxPos pos, SxVec vec) 
        {
            SxVec rc = new SxVec ();
            rc.x = pos.x - vec.x;
            rc.y = pos.y - vec.y;
            rc.z = pos.z - vec.z;
            return(rc);
        }

        public static SxVec minus (SxPos pos1, SxPos pos2)
        {
            SxVec rc = new SxVec ();
            rc.x = pos1.x - pos2.x;
            rc.y = pos1.y - pos2.y;
            rc.z = pos1.z - pos2.z;
            return(rc);
        }

        /// <summary>
        /// The argument order is swapped when the call is passed on to the matrix's own multi.
        /// </summary>
        public static SxVec multi (SxVec vec, SxMatrix3 rm) 
        {
            return(rm.multi(vec));
        }

        /// <summary>
        /// The in-place overloads change this object, which is visible to anyone else holding the
        /// same reference.
        /// </summary>
        public void plus(SxVec vec)
        {
            this.x += vec.x;
            this.y += vec.y;
            this.z += vec.z;
        }

        public void minus(SxVec vec)
        {
            this.x -= vec.x;
            this.y -= vec.y;
            this.z -= vec.z;
        }

        public void plus (SxPos pos)
        {
            x += pos.x;
            y += pos.y;
            z += pos.z;
        }

        public void minus (SxPos pos)
        {
            x -= pos.x;
            y -= pos.y;
            z -= pos.z;
        }

        public  void multi ( SxMatrix3 rm )
        {
            double  dx, dy, dz;

            // The old values must be saved first, because x is overwritten before y and z are
            // computed from it.
            dx = x;     dy = y;     dz = z;
            x = dx*rm.vec[0].x + dy*rm.vec[1].x + dz*rm.vec[2].x;
            y = dx*rm.vec[0].y + dy*rm.vec[1].y + dz*rm.vec[2].y;
            z = dx*rm.vec[0].z + dy*rm.vec[1].z + dz*rm.vec[2].z;
    }
    }
}
