/*
 * Holds a full ellipse by centre, the two semi-axes and a rotation angle, with internal start and
 * end angles fixed at 0 and 360 so a new ellipse covers a whole turn.
 */
namespace sxnet
{
    /// <summary>楕円２次元形状</summary>
    public class SxGeomEllipse2D : SxGeom
    {
        public SxPos cp;         /* 中心位置座標値 */
        public double radius1;   /* 内径部と外径部の距離の半分（長半径）*/
        public double radius2;   /* 中心位置から外径部または内径部までの距離（短半径）*/
        public double ang;       /* 楕円体の方向角 */
        internal double sang;       /* 未使用 */
        internal double eang;       /* 未使用 */

        /// <summary>楕円２次元形状のコンストラクタ</summary>
        public SxGeomEllipse2D()
        {
            type = 7;
            cp = new SxPos();
            radius1 = 0.0;
            radius2 = 0.0;
            ang = 0.0;
            sang = 0.0;
            eang = 360.0;
        }
    }
}
