/*
 * Describes a 3D circle by centre, normal axis and radius, and ties it to a primitive edge through
 * id, prmno and edgeno. An edge is owned only when all three keys match. Segment ownership is
 * handed to the base class only while edgeno is 0.
 */
namespace sxnet
{
    /// <summary>円の３次元ジオメトリ</summary>
    public class SxGeomCircle3D : SxGeom
    {
        public SxPos cp;          /* 円の中心位置の座標 */
        public SxVec axis;        /* 法線方向ベクトル */
        public double radius;     /* 半径 */
        internal int csgsol;      /* CSG操作の定義番号 */
        internal int prmno;       /* プリミティブ生成命令の番号 */
        internal int edgeno;      /* プリミティブのストローク番号 */

        /// <summary>円の３次元ジオメトリのコンストラクタ</summary>
        public SxGeomCircle3D()
        {
            type = 67;
            cp = new SxPos();
            axis = new SxVec();
            radius = 0.0;
            csgsol = 0;
            prmno = 0;
            edgeno = 0;
        }
        internal override bool isOwner(SxEntSeg seg)
        {
            // edgeno 0 is the constructor default, and while it stays 0 the base rule decides.
            // Once it is non-zero, for example 3, every segment query returns false.
            if (edgeno == 0)
            {
                return (base.isOwner(seg));
            }
            return (false);
        }
        internal override bool isOwner(SxEdge edge)
        {
            if (edge == null) return (false);
            // Null is rejected before any key is read. Keys 4, 1, 2 own an edge carrying 4, 1, 2
            // and no other.
            if (this.id == edge.id && this.prmno == edge.prmno && this.edgeno == edge.edgeno)
            {
                return (true);
            }
            return (false);
        }
    }
}
