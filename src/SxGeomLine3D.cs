/*
 * Describes a 3D line by start point, direction and length, and links it to a primitive edge
 * through id, prmno and edgeno. Edge ownership needs all three keys to match. Segment ownership is
 * handed to the base class only while edgeno is 0.
 */
namespace sxnet
{
    /// <summary>直線の３次元ジオメトリ</summary>
    public class SxGeomLine3D : SxGeom
    {
        public SxPos sp;      /* 始点位置 */
        public SxVec vec;     /* 方向を持つベクトル */
        public double leng;   /* 直線の長さ */
        internal int csgsol;    /* CSG操作の定義番号 */
        internal int prmno;     /* プリミティブ生成命令の番号 */
        internal int edgeno;    /* プリミティブ向線の番号 */

        /// <summary>直線の３次元ジオメトリのコンストラクタ</summary>
        public SxGeomLine3D()
        {
            type = 65;
            sp = new SxPos();
            vec = new SxVec();
            leng = 0.0;
            csgsol = 0;
            prmno = 0;
            edgeno = 0;
        }
        internal override bool isOwner(SxEntSeg seg)
        {
            // While edgeno keeps its default 0 the base rule decides; any non-zero edgeno makes
            // segment queries return false.
            if (edgeno == 0)
            {
                return (base.isOwner(seg));
            }
            return (false);
        }
        internal override bool isOwner(SxEdge edge)
        {
            if (edge == null) return (false);
            // Keys 2, 5, 1 own an edge carrying 2, 5, 1, while an edge carrying 2, 5, 7 fails on
            // edgeno.
            if (this.id == edge.id && this.prmno == edge.prmno && this.edgeno == edge.edgeno)
            {
                return (true);
            }
            return (false);
        }
    }
}
