/*
 * Holds a single 2D point; the position object is allocated at construction, so it is never null
 * on a new instance.
 */
namespace sxnet
{
    /// <summary>点の２次元ジオメトリ</summary>
    public class SxGeomPoint2D : SxGeom
    {
        public SxPos point;   /* 値のセットされている点の座標 */

        /// <summary>点の２次元ジオメトリのコンストラクタ</summary>
        public SxGeomPoint2D()
        {
            type = 1;
            point = new SxPos();
        }
    }
}
