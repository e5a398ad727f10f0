/*
 * Describes a disc face of a primitive by a coordinate system, two radii and a normal-orientation
 * flag, and links it back to the generating face through id, prmno and faceno. Ownership is tested
 * only against faces: a segment is never claimed, and a face matches only when all three keys
 * agree.
 */
namespace sxnet
{
    /// <summary>
    /// プリミティブの図形項目で、円盤のジオメトリをあらわすクラス
    /// </summary>
    public class SxGeomCap : SxGeom
    {
        public SxCoordSys cs;      /* 座標系 */
        public double radius1;     /* 半径1 */
        public double radius2;     /* 半径2 */
        public bool orient;       /* 法線反転フラグ false:法線反転 true:通常状態 */
        internal int csgsol;       /* CSG操作の定義番号 */
        internal int prmno;        /* プリミティブ生成命令の番号 */
        internal int faceno;       /* プリミティブの面No. */

        /// <summary>円盤のジオメトリをあらわすクラスのコンストラクタ</summary>
        public SxGeomCap()
        {
            type = SxGeom.TYPE_CAP;
            // cs is allocated here, so callers can set its members without a null check.
            cs = new SxCoordSys();
            radius1 = 0.0;
            radius2 = 0.0;
            orient = true;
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
            // A face with id 3, prmno 2 and faceno 5 is owned only by a cap holding those same
            // three values.
            if (this.id == face.id && this.prmno == face.prmno && this.faceno == face.faceno)
            {
                return (true);
            }
            return (false);
        }
    }
}
