/*
 * Stands for a primitive face of a kind not covered by the other surface classes and keeps only an
 * orientation flag and the keys that tie it to a face. Unlike in the cylinder or sphere class,
 * orient is internal here. A face is owned only when id, prmno and faceno all match.
 */
namespace sxnet
{
    /// <summary>プリミティブの図形項目で、その他面のジオメトリをあらわすクラス</summary>
    public class SxGeomOtherSurf : SxGeom
    {
        internal bool orient; /* 法線反転フラグ false:法線反転 true:通常状態 */
        internal int csgsol;  /* CSG操作の定義番号 */
        internal int prmno;   /* プリミティブ生成命令の番号 */
        internal int faceno;  /* プリミティブの面No. */

        /// <summary>プリミティブの図形項目で、その他面のジオメトリをあらわすクラスのコンストラクタ</summary>
        public SxGeomOtherSurf()
        {
            type = SxGeom.TYPE_OTHER_SURF;
            orient = true;
            csgsol = 0;
            prmno = 0;
            faceno = 0;
        }
        /// <summary>
        /// Always false, so this geometry is never found through a segment.
        /// </summary>
        internal override bool isOwner(SxEntSeg seg)
        {
            return (false);
        }
        internal override bool isOwner(SxFace face)
        {
            if (face == null) return (false);
            if (this.id == face.id && this.prmno == face.prmno && this.faceno == face.faceno)
            {
                return (true);
            }
            return (false);
        }
    }
}
