namespace sxnet
{
    /// <summary>直径寸法の図形項目（section geometry）</summary>
    public class SxGeomDiaDim : SxGeom
    {
        public SxCoordSys cs;   /* 座標系 */
        /// <summary>
        /// These internal points keep their slot numbers 5 to 10. The public pnt1 to pnt4 mirror
        /// sgeom.pnt1 to pnt4.
        /// </summary>
        internal SxPos pnt5;    /* [5]未使用  （3.0 sx12以降 SxGeom.potl から移行）*/
        internal SxPos pnt6;    /* [6]未使用  （3.0 sx12以降 SxGeom.potl から移行）*/
        internal SxPos pnt7;    /* [7]（未使用）*/
        internal SxPos pnt8;    /* [8]（未使用）*/
        internal SxPos pnt9;    /* [9]（一般用）未使用（3.0 sx12以降 SxGeom.potl から移行）*/
        internal SxPos pnt10;   /* [10]（一般用）未使用（3.0 sx13）*/

        /// <summary>寸法線付属情報</summary>
        public SxDimValueAtr txtinfo;

        /// <summary>寸法数値付属情報</summary>
        public SxDimLineAtr diminfo;

        /// <summary>
        /// 図形の付加点の座標（sgeom.pnt1 の転写）
        /// </summary>
        public SxPos pnt1;

        /// <summary>
        /// 図形の付加点の座標（sgeom.pnt2 の転写）
        /// </summary>
        public SxPos pnt2;

        /// <summary>
        /// 図形の付加点の座標（sgeom.pnt3 の転写）
        /// </summary>
        public SxPos pnt3;

        /// <summary>
        /// 図形の付加点の座標（sgeom.pnt4 の転写）
        /// </summary>
        public SxPos pnt4;

        /// <summary>直径寸法の図形項目クラスのコンストラクタ</summary>
        public SxGeomDiaDim()
        {
            // The type is TYPE_DARC. Every point is created, the unused pnt5 to pnt10 too, so no
            // field is left null.
            type = SxGeom.TYPE_DARC;
            cs = new SxCoordSys();
            txtinfo = new SxDimValueAtr();
            diminfo = new SxDimLineAtr();
            pnt1 = new SxPos();
            pnt2 = new SxPos();
            pnt3 = new SxPos();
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
