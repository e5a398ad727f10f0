namespace sxnet
{
    /// <summary>
    /// Settings for dimension value rounding, tolerance layout and arrows.
    /// </summary>
    public class SxDraftAtrNotation
    {
        /// <summary>
        /// 丸めの方法
        /// </summary>
        public int rouway;

        /// <summary>
        /// 丸めの桁
        /// </summary>
        public int round;

        /// <summary>
        /// 寸法値の先頭０サプレス有無 true:有り
        /// </summary>
        public bool suppress;

        /// <summary>
        /// 寸法値倍率モード
        /// </summary>
        internal int multiple_mode;

        /// <summary>
        /// 寸法値倍率
        /// </summary>
        public double multiple;

        /// <summary>
        /// 上下寸法の上下公差値の大きさ比
        /// </summary>
        public double dimtol1_ratio;

        /// <summary>
        /// 両側公差の上下公差値の大きさ比
        /// </summary>
        public double dimtol2_ratio;

        /// <summary>
        /// 両側公差の間隔
        /// </summary>
        public double dimtol2_space;

        /// <summary>
        /// 公差値の寄せ位置
        /// </summary>
        public int dimtol_pos;

        /// <summary>
        /// 角度寸法の単位
        /// </summary>
        public int angtype;

        /// <summary>
        /// 寸法線の矢印表示
        /// </summary>
        public int dispang;

        /// <summary>
        /// 角度寸法の矢印表示
        /// </summary>
        public int dispang_angdim;

        /// <summary>
        /// 寸法値の倍率
        /// </summary>
        public double dimval_scale;

        internal SxDraftAtrNotation()
        {
            // rouway 3 is the same value as SxDimLineAtr.ATRDIM_ROUND_OF (round half), and angtype
            // 1 is ATRDIM_DEGREE.
            rouway = 3;
            round = -1;
            suppress = true;
            multiple_mode = 1;
            multiple = 0.0;
            dimtol1_ratio = 0.8;
            dimtol2_ratio = 0.8;
            dimtol2_space = 0.5;
            // dimtol_pos 2 is the same value as ATRDIM_DIMTOL_POS_CENTER.
            dimtol_pos = 2;
            angtype = 1;
            dispang = 1;
            dispang_angdim = 1;
            dimval_scale = 1.0;
        }
    }
}
