namespace sxnet
{
    /// <summary>
    /// General line and arrow settings shared by drafting items.
    /// </summary>
    public class SxDraftAtrGeneral
    {
        /// <summary>
        /// 色
        /// </summary>
        public int color;

        /// <summary>
        /// 線幅
        /// </summary>
        public int width;

        /// <summary>
        /// 引出線の延長長さ
        /// </summary>
        public double aidline_extlen;

        /// <summary>
        /// 引出線の分離長さ
        /// </summary>
        public double aidline_space;

        /// <summary>
        /// 傾斜角
        /// </summary>
        public double aidline_tilt;

        /// <summary>
        /// 矢印形状タイプ
        /// </summary>
        public int arrow_type;

        /// <summary>
        /// 基準線を表示するかどうかのフラグ
        /// </summary>
        internal bool disp_baseline;

        /// <summary>
        /// 矢印高さ倍率
        /// </summary>
        public double arrow_width;

        /// <summary>
        /// 矢印形状角度
        /// </summary>
        public double arrow_ang;

        /// <summary>
        /// ドット形状寸法
        /// </summary>
        public double dot_diam;

        /// <summary>
        /// Color 1, width 3, arrow type 2 and arrow values 1.5 and 15.0 match the SxDimLineAtr
        /// defaults.
        /// </summary>
        internal SxDraftAtrGeneral()
        {
            color = 1;
            width = 3;
            aidline_extlen = 2.8;
            aidline_space = 0.0;
            aidline_tilt = 0.0;
            arrow_type = 2;
            // disp_baseline is internal, so only this library can change it; it defaults to true.
            disp_baseline = true;
            arrow_width = 1.5;
            arrow_ang = 15.0;
            dot_diam = 1.0;
        }
    }
}
