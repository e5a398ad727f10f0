/*
 * Holds a 2D straight line as a start point, a direction vector and a length; the end point is not
 * stored.
 */
namespace sxnet
{
    /// <summary>直線の２次元ジオメトリ</summary>
    public class SxGeomLine2D : SxGeom
    {
        public SxPos sp;     /* 始点位置 */
        public SxVec vec;    /* 方向を持つベクトル */
        public double leng;  /* 直線の長さ */

        /// <summary>直線の２次元ジオメトリのコンストラクタ</summary>
        public SxGeomLine2D()
        {
            type = 2;
            sp = new SxPos();
            vec = new SxVec();
            leng = 0.0;
        }
    }
}
