/*
 * Describes a spherical face of a primitive by coordinate system, radius and normal flag, and
 * links it to the generating face through id, prmno and faceno. A face is owned only when all
 * three keys agree.
 */
namespace sxnet
{
    /// <summary>プリミティブの図形項目で、球体のジオメトリをあらわすクラス</summary>
    public class SxGeomSphere : SxGeom
    {
        public SxCoordSys cs;  /* 座標系 */
        public double radius;  /* 半径 */
        public bool orient;   /* 法線反転フラグ false:法線反転 true:通常状態 */
        internal int csgsol;    /* CSG操作の定義番号 */
        internal int prmno;     /* プリミティブ生成命令の番号 */
        internal int faceno;    /* プリミティブの面No. */

        /// <summary>球体のジオメトリをあらわすクラスのコンストラクタ</summary>
        public SxGeomSphere()
        {
            type = SxGeom.TYPE_SPHERE;
            cs = new SxCoordSys();
            radius = 0.0;
            orient = true;
            csgsol = 0;
            prmno = 0;
            faceno = 0;
        }
        internal override bool isOwner(SxEntSeg seg)
        {
            // The argument is ignored and false returned, so a sphere face is found only through
            // the face overload.
            return (false);
        }
        internal override bool isOwner(SxFace face)
        {
            if (face == null) return (false);
            // Null is rejected first; a face with faceno 2 is not owned by a sphere holding faceno
            // 1 even if id and prmno match.
            if (this.id == face.id && this.prmno == face.prmno && this.faceno == face.faceno)
            {
                return (true);
            }
            return (false);
        }
    }
}
