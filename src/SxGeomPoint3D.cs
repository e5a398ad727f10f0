/*
 * Holds a single 3D point; the position object is allocated at construction, so it is never null
 * on a new instance.
 */
namespace sxnet
{
    /// <summary>点の３次元ジオメトリ</summary>
    public class SxGeomPoint3D : SxGeom
    {
        public SxPos point;   /* 値のセットされている点の座標 */

        /// <summary>点の３次元ジオメトリのコンストラクタ</summary>
        public SxGeomPoint3D()
        {
            type = 64;
            point = new SxPos();
        }
    }
}
