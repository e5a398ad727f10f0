/*
 * Records which primitive face a swept result belongs to, through id, prmno and faceno. Segments
 * are never claimed, and a face is owned only when all three keys match.
 */
namespace sxnet
{
    /// <summary>掃引体のジオメトリをあらわすクラス</summary>
    internal class SxGeomSwept : SxGeom
    {
        internal int csgsol;  /* CSG操作の定義番号 */
        internal int prmno;   /* プリミティブ生成命令の番号 */
        internal int faceno;  /* プリミティブの面No. */

        /// <summary>掃引体のジオメトリをあらわすクラスのコンストラクタ</summary>
        public SxGeomSwept()
        {
            type = SxGeom.TYPE_SWEPT;
            csgsol = 0;
            prmno = 0;
            faceno = 0;
        }
        internal override bool isOwner(SxEntSeg seg)
        {
            return (false);
        }
        internal override bool isOwner(SxFace face)
        {
            if (face == null) return (false);
            // A null face returns false. Keys 7, 1, 1 own a face carrying 7, 1, 1, while 7, 1, 2
            // fails.
            if (this.id == face.id && this.prmno == face.prmno && this.faceno == face.faceno)
            {
                return (true);
            }
            return (false);
        }
    }
}
