/*
 * Holds a circle in the X-Y plane as a centre and a radius, with internal start and end angles
 * fixed at 0 and 360 so a new circle spans one full turn.
 */
namespace sxnet
{
    /// <summary>円の２次元ジオメトリ</summary>
    public class SxGeomCircle2D : SxGeom
    {
        public SxPos cp;         /* Ｘ－Ｙ平面上に書かれた円の 中心位置の座標 */
        public double radius;    /* 半径 */
        internal double sang;       /* 未使用(始角度) */
        internal double eang;       /* 未使用(終角度) */

        /// <summary>円のジオメトリのコンストラクタ</summary>
        public SxGeomCircle2D()
        {
            type = 4;
            cp = new SxPos();
            radius = 0.0;
            sang = 0.0;
            eang = 360.0;
        }
    }
}
