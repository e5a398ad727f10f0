namespace sxnet
{
    /// <summary>長さ寸法の図形項目（section geometry）</summary>
    public class SxGeomLengthDim : SxGeom
    {
        public SxCoordSys cs;   /* 座標系 */
        public SxVec dvec;      /* 寸法線の方向ベクトル */
        /// <summary>
        /// pnt4 to pnt6 hold three-dimensional positions: a second angle position for lead lines, a
        /// freely placed text box and the text center. pnt7 to pnt9 all hold the mass center.
        /// </summary>
        internal SxPos pnt4;    /* [4]引き出し線等で使用する角度位置２（３次元値で指定）*/
        internal SxPos pnt5;    /* [5]文字場を任意配置した場合の文字場配置位置（３次元値で指定）*/
        internal SxPos pnt6;    /* [6]文字の中心位置（３次元値で指定）*/
        internal SxPos pnt7;    /* [7]質量の重心位置 */
        internal SxPos pnt8;    /* [8]質量の重心位置 */
        internal SxPos pnt9;    /* [9]質量の重心位置 */
        internal SxPos pnt10;   /* [一般用]未使用（3.0 sx13）*/

        /// <summary>
        /// 寸法線付属情報
        /// </summary>
        public SxDimValueAtr txtinfo;   

        /// <summary>
        /// 寸法数値付属情報
        /// </summary>
        public SxDimLineAtr diminfo;    

        /// <summary>
        /// 図形の付加点の座標（sgeom.pnt1 の転写）
        /// </summary>
        public SxPos pnt1;      /*  [0] 物体を延長させた辺上、または延長させた直線上任意位置の座標値
                                 *   デルタ寸法の場合、座標は、図面での位置（デルタ原紙の場合、
                                 *   原図座標が使用され、図面単位または mm で取得される）
                                 *   [1] 垂直断面、水平断面化形状、部分断面の場合、基準線の設定座標 */

        /// <summary>
        /// 図形の付加点の座標（sgeom.pnt2 の転写）
        /// </summary>
        public SxPos pnt2;      /* [0] 寸法線の位置座標値
                                 * [1] 寸法線設置指定３次元値
                                 *     ただし、垂直断面図、水平断面図形、部分断面図の場合は、
                                 *    断面線上の座標を持つ。
                                 * [2] 断面線の方向ベクトルの始点の座標値）*/
        /// <summary>
        /// 図形の付加点の座標（sgeom.pnt3 の転写）
        /// </summary>
        public SxPos pnt3;       /* [0] 寸法線の方向ベクトルの終点の座標値
                                  * [1] 視線位置３次元値
                                  *     ただし、垂直断面図、水平断面図形、部分断面図の場合は、
                                  *     断面線の方向ベクトルを持つ。
                                  * [2] 断面線の方向ベクトルの終点の座標値 */

        /// <summary>長さ寸法の図形項目クラスのコンストラクタ</summary>
        public SxGeomLengthDim()
        {
            // Unlike the chamfer and diameter dimensions, this one also carries dvec, the
            // direction of the dimension line.
            type = SxGeom.TYPE_DLIN;
            cs = new SxCoordSys();
            dvec = new SxVec();
            txtinfo = new SxDimValueAtr();
            diminfo = new SxDimLineAtr();
            // All ten points and dvec are created so that none is null. What pnt1 to pnt3 mean
            // depends on the view: for section views they hold section line data instead of
            // dimension line data.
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
