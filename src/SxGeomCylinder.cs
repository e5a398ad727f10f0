/*
 * Describes a cylindrical face of a primitive by coordinate system, radius and normal flag, and
 * links it to the generating face through id, prmno and faceno. Only faces can be owned, and only
 * when all three keys agree.
 */
namespace sxnet
{
    /// <summary>プリミティブの図形項目で、円筒のジオメトリをあらわすクラス</summary>
    public class SxGeomCylinder : SxGeom
    {
        public SxCoordSys cs;      /* 座標系 */
        public double radius;      /* 半径 */
        public bool orient;        /* 法線反転フラグ false:法線反転 true:通常状態 */
        internal int csgsol;       /* CSG操作の定義番号 */
        internal int prmno;        /* プリミティブ生成命令の番号 */
        internal int faceno;       /* プリミティブの面No. */

        /// <summary>円筒のジオメトリをあらわすクラスのコンストラクタ</summary>
        public SxGeomCylinder()
        {
            type = SxGeom.TYPE_CYLINDER;
            cs = new SxCoordSys();
            radius = 0.0;
            orient = true;
            csgsol = 0;
            prmno = 0;
            faceno = 0;
        }
        /// <summary>
        /// Always false whatever is passed, including null, so a cylinder face never claims a
        /// drawing segment.
        /// </summary>
        internal override bool isOwner(SxEntSeg seg)
        {
            return (false);
        }
        internal override bool isOwner(SxFace face)
        {
            if (face == null) return (false);
            // Keys 1, 1, 3 own a face carrying 1, 1, 3, while a face carrying 1, 2, 3 fails on
            // prmno.
            if (this.id == face.id && this.prmno == face.prmno && this.faceno == face.faceno)
            {
                return (true);
            }
            return (false);
        }
    }
}
