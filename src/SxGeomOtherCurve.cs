/*
 * Stands for a curve of a kind not covered by the other curve classes and holds only the keys that
 * tie it to a primitive edge. Ownership follows the same rule as the 3D line and circle: id, prmno
 * and edgeno must all match the edge.
 */
namespace sxnet
{
    /// <summary>曲線ジオメトリの曲線種類以外の指定された場合のジオメトリ</summary>
    public class SxGeomOtherCurve : SxGeom
    {
        internal int csgsol;  /* CSG操作の定義番号 */
        internal int prmno;   /* プリミティブ生成命令の番号 */
        internal int edgeno;  /* プリミティブの稜線の番号 */

        /// <summary>曲線ジオメトリの曲線種類以外の指定された ジオメトリのコンストラクタ</summary>
        public SxGeomOtherCurve()
        {
            type = 255;
            csgsol = 0;
            prmno = 0;
            edgeno = 0;
        }
        internal override bool isOwner(SxEntSeg seg)
        {
            // edgeno 0 is the constructor default; only then is the base class asked about a
            // segment.
            if (edgeno == 0)
            {
                return (base.isOwner(seg));
            }
            return (false);
        }
        internal override bool isOwner(SxEdge edge)
        {
            if (edge == null) return (false);
            // A null edge returns false; otherwise all three keys must be equal.
            if (this.id == edge.id && this.prmno == edge.prmno && this.edgeno == edge.edgeno)
            {
                return (true);
            }
            return (false);
        }
    }
}
