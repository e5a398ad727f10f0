/*
 * Holds a 2D curve as a kind code, start position, vector list and the tangent angles at both
 * ends.
 */
namespace sxnet
{
    /// <summary>状態による２次元ジオメトリ</summary>
    public class SxGeomSpline2D : SxGeom
    {
        public int kind;        /* 種類 */
        public SxPos pos;       /* 始点位置の座標値 */
        public SxVec[] vec_list;   /* 形状を定義する座標値列 */
        public double sang;     /* 始点の接線が平面上で x 軸正方向から成す角度 */
        public double eang;     /* 終点の接線が平面上で x 軸正方向から成す角度 */

        /// <summary>状態による２次元ジオメトリのコンストラクタ</summary>
        public SxGeomSpline2D()
        {
            type = 16;
            kind = 1;
            pos = new SxPos();
            // vec_list starts null, so it must be allocated before any vector is stored; kind
            // starts at 1.
            vec_list = null;
            sang = 0.0;
            eang = 0.0;
        }
    }
}
