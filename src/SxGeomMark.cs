/*
 * Holds a named mark placed at a position with a height and rotation angle. The name starts empty
 * and the coordinate system is internal, so callers outside the assembly set only name, pos,
 * height and angle.
 */
namespace sxnet
{
    /// <summary>マーク種別の図形項目</summary>
    public class SxGeomMark : SxGeom
    {
        public string name;     /* マーク図形名称 */
        public SxPos pos;       /* 配置位置 */
        public double height;   /* 高さ */
        public double angle;    /* 回転角度 */
        internal SxCoordSys cs;   /* 座標系 */

        /// <summary>マーク種別の図形クラスのコンストラクタ</summary>
        public SxGeomMark()
        {
            type = SxGeom.TYPE_MARK;
            name = "";
            pos = new SxPos();
            height = 0.0;
            angle = 0.0;
            cs = new SxCoordSys();
        }
    }
}
