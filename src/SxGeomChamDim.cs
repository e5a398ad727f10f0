/*
 * Carries the section geometry of a chamfer dimension: a coordinate system, dimension text and
 * line attribute blocks, and ten point slots. The attribute blocks and pnt1 to pnt3 are public,
 * while pnt4 to pnt10 are internal and reachable only within this assembly. The constructor
 * allocates every reference field, so a new instance has no null member and coordinates can be
 * written straight into any slot.
 */
namespace sxnet
{
    /// <summary>面取り寸法の図形項目（section geometry）</summary>
    public class SxGeomChamDim : SxGeom
    {
        public SxCoordSys cs;    /* 座標系 */
        internal SxPos pnt4;     /* [4]未使用 */
        internal SxPos pnt5;     /* [5]未使用 */
        internal SxPos pnt6;     /* [6]未使用 */
        internal SxPos pnt7;     /* [7]質量の重心位置 */
        internal SxPos pnt8;     /* [8]質量の重心位置 */
        internal SxPos pnt9;     /* [9]質量の重心位置 */
        internal SxPos pnt10;    /* [一般用]未使用（3.0 sx13） */

        /// <summary>
        /// 寸法線付属情報
        /// </summary>
        public SxDimValueAtr txtinfo;

        /// <summary>
        /// 寸法数値付属情報
        /// </summary>
        public SxDimLineAtr diminfo;

        /// <summary>
        /// 図形の付加点の座標<br></br>
        /// 寸法線任意位置から切出す場合は、切出し開始点
        /// </summary>
        public SxPos pnt1;

        /// <summary>
        /// 図形の付加点の座標<br></br>
        /// 寸法線任意位置から切出す場合は、切出し終了点
        /// </summary>
        public SxPos pnt2;

        /// <summary>
        /// 図形の付加点の座標<br></br>
        /// 寸法線寸法線任意位置から切出す場合は、寸法線位置
        /// </summary>
        public SxPos pnt3;

        /// <summary>SxGeomChamDim コンストラクタ</summary>
        public SxGeomChamDim()
        {
            // Sets the inherited type tag to TYPE_DCHA; nothing else in this class records which
            // kind of geometry it holds.
            type = SxGeom.TYPE_DCHA;
            cs = new SxCoordSys();
            txtinfo = new SxDimValueAtr();
            diminfo = new SxDimLineAtr();
            pnt1 = new SxPos();
            pnt2 = new SxPos();
            pnt3 = new SxPos();
            // The internal slots are allocated as well, so code inside the assembly can also write
            // into them without a null check.
            pnt4 = new SxPos();
            pnt5 = new SxPos();
            pnt6 = new SxPos();
            pnt7 = new SxPos();
            pnt8 = new SxPos();
            pnt9 = new SxPos();
            pnt10 = new SxPos();
        }
    }
}
