/*
 * Records which primitive face a B-surface result belongs to, using the keys id, prmno and faceno,
 * and answers ownership queries by comparing those keys rather than any geometry.
 */
namespace sxnet
{
    /// <summary>
    /// SXGEOM 構造体と結果物 Bsurf との対応づけに使う。
    /// </summary>
    /// 
    internal class SxGeomBSurf : SxGeom
    {
        internal int csgsol;  /* CSG操作の定義番号 */
        internal int prmno;   /* プリミティブ生成命令の番号 */
        internal int faceno;  /* プリミティブの面No. */
        public SxGeomBSurf()
        {
            type = SxGeom.TYPE_BSURF;
            csgsol = 0;
            prmno = 0;
            faceno = 0;
        }
        /// <summary>
        /// Always false: this geometry never claims a drawing segment, so only the face overload
        /// can report ownership.
        /// </summary>
        internal override bool isOwner(SxEntSeg seg)
        {
            return false;
        }
        internal override bool isOwner(SxFace face)
        {
            if (face == null) return (false);
            // Every key must match. Keys 3, 2, 5 own a face carrying 3, 2, 5 but not one carrying
            // 3, 2, 4, and csgsol is not compared.
            if (this.id == face.id && this.prmno == face.prmno && this.faceno == face.faceno)
            {
                return (true);
            }
            return (false);
        }
    }
}
