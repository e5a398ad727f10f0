namespace sxnet
{
    /// <summary>
    /// Drawing attributes for a dimension line: colors, widths, rounding, arrows, end marks and
    /// text sizes. The constants are the allowed values for the int fields below.
    /// </summary>
    public class SxDimLineAtr
    {
        /// <summary>
        /// 丸め方による分類(寸法値丸めを切り上げて指定)
        /// </summary>
        public const int ATRDIM_ROUND_UP = 1;

        /// <summary>
        /// 丸め方による分類(寸法値丸めを切り捨てて指定)
        /// </summary>
        public const int ATRDIM_ROUND_DOWN = 2;

        /// <summary>
        /// 丸め方による分類(寸法値丸めを四捨五入で指定)
        /// </summary>
        public const int ATRDIM_ROUND_OF = 3;

        /// <summary>
        /// 角度寸法単位が「度」
        /// </summary>
        public const int ATRDIM_DEGREE = 1;

        /// <summary>
        /// 角度寸法単位が「分」
        /// </summary>
        public const int ATRDIM_MINUTE = 2;

        /// <summary>
        /// 角度寸法単位が「秒」
        /// </summary>
        public const int ATRDIM_SECOND = 3;

        /// <summary>
        /// 寸法値方向が「引き出し線に沿った方向」
        /// </summary>
        public const int ATRDIM_ALONG = 1;

        /// <summary>
        /// 寸法値方向が「引き出し線に垂直方向」
        /// </summary>
        public const int ATRDIM_HORIZON = 3;

        /// <summary>
        /// 寸法線方向種別が「矢印なし」
        /// </summary>
        public const int ATRDIM_ARROW_NONE = 0;

        /// <summary>
        /// 寸法線方向種別が「矢印１つ」
        /// </summary>
        public const int ATRDIM_ARROW_ONE = 1;

        /// <summary>
        /// 寸法線方向種別が「矢印２つ」
        /// </summary>
        public const int ATRDIM_ARROW_BOTH = 2;

        /// <summary>
        /// 寸法線方向種別が「ドット」
        /// </summary>
        public const int ATRDIM_ARROW_DOT = 3;

        /// <summary>
        /// 片端マーク種別が「なし」
        /// </summary>
        public const int ATRDIM_TERM_MARK_NONE = 0;

        /// <summary>
        /// 片端マーク種別が「表示」
        /// </summary>
        public const int ATRDIM_TERM_MARK_DISP = 1;

        /// <summary>
        /// 片端マーク種別が「非表示」
        /// </summary>
        public const int ATRDIM_TERM_MARK_HIDE = 2;

        /// <summary>
        /// 補助線種別が「なし」
        /// </summary>
        public const int ATRDIM_AIDLINE_NONE = 0;

        /// <summary>
        /// 補助線種別が「表示」
        /// </summary>
        public const int ATRDIM_AIDLINE_DISP = 1;

        /// <summary>
        /// 補助線種別が「非表示」
        /// </summary>
        public const int ATRDIM_AIDLINE_HIDE = 2;

        /// <summary>
        /// 寸法公差値寄せ位置が「上」
        /// </summary>
        public const int ATRDIM_DIMTOL_POS_TOP = 1;

        /// <summary>
        /// 寸法公差値寄せ位置が「中央」
        /// </summary>
        public const int ATRDIM_DIMTOL_POS_CENTER = 2;

        /// <summary>
        /// 寸法公差値寄せ位置が「下」
        /// </summary>
        public const int ATRDIM_DIMTOL_POS_BOTTOM = 3;

        /// <summary>
        /// 寸法線線色
        /// </summary>
        public int line_color;

        /// <summary>
        /// 寸法線線幅
        /// </summary>
        public int line_width;

        /// <summary>
        /// 寸法値線色
        /// </summary>
        public int text_color;

        /// <summary>
        /// 寸法値線幅
        /// </summary>
        public int text_width;

        /// <summary>
        /// 丸めの方法(ATRDIM_ROUND_UP の時、切り上げ:ATRDIM_ROUND_OF の時、四捨五入:ATRDIM_ROUND_DOWN の時、切り下げ)
        /// </summary>
        public int rouway;

        /// <summary>
        /// 寸法値に対する丸めの有効桁
        /// </summary>
        public int round;

        /// <summary>
        /// 寸法値に先頭０をサプレスする/しないの別(true:する,false:しない)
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
        /// 角度寸法単位
        /// </summary>
        public int angtype;

        /// <summary>
        /// 寸法線矢印を表示するか否か 0=矢印なし,1=矢印１つ,2=矢印２つ,3=ドット
        /// </summary>
        public int dispang;

        /// <summary>
        /// 傾斜寸法値方向
        /// </summary>
        public int tiltang;

        /// <summary>
        /// 第１矢印形状種別
        /// </summary>
        public int arrow1_type;

        /// <summary>
        /// 第２矢印形状種別
        /// </summary>
        public int arrow2_type;

        /// <summary>
        /// 第１片端の補助線指定
        /// </summary>
        public int aidline1;

        /// <summary>
        /// 第２片端の補助線指定
        /// </summary>
        public int aidline2;

        /// <summary>
        /// 第１補助線端部の片端マーク種別
        /// </summary>
        public int term1_mark;

        /// <summary>
        /// 第２補助線端部の片端マーク種別
        /// </summary>
        public int term2_mark;

        /// <summary>
        /// 片端マーク(基準点)は全て黒丸かどうか
        /// </summary>
        public bool dot;

        /// <summary>
        /// (以下予備)
        /// </summary>
        internal int lres18;

        /// <summary>
        /// Reserved field.
        /// </summary>
        internal int lres19;

        /// <summary>
        /// 寸法値高さ
        /// </summary>
        public double dimval_height;

        /// <summary>
        /// 寸法値横倍率
        /// </summary>
        public double dimval_width_ratio;

        /// <summary>
        /// 寸法値スペース比
        /// </summary>
        public double space_ratio;

        /// <summary>
        /// 寸法公差値の大きさ比
        /// </summary>
        public double dimtol_ratio;

        /// <summary>
        /// 引出線の傾斜角
        /// </summary>
        public double aidline_tilt;

        /// <summary>
        /// 矢印高さ倍率
        /// </summary>
        public double arrow_width;

        /// <summary>
        /// 矢印形状角度
        /// </summary>
        public double arrow_ang;

        /// <summary>
        /// 黒丸の直径(Dot)
        /// </summary>
        public double dot_diam;

        /// <summary>
        /// 寸法値倍率
        /// </summary>
        public double dimval_scale;

        /// <summary>
        /// 寸法値間隔
        /// </summary>
        public double dimval_space;

        /// <summary>
        /// 第１下線長さ
        /// </summary>
        public double underline1_len;

        /// <summary>
        /// 第２下線長さ
        /// </summary>
        public double underline2_len;

        /// <summary>
        /// Reserved fields, set to zero by the constructor.
        /// </summary>
        internal double dres13;
        internal double dres14;
        internal double dres15;
        internal double dres16;
        internal double dres17;
        internal double dres18;
        internal double dres19;

        /// <summary>
        /// Only code in this library can create this. The defaults are round-half, dimension value
        /// height 4.0, a single arrow, and end marks shown on both sides.
        /// </summary>
        internal SxDimLineAtr()
        {
            line_color = 1;
            line_width = 3;
            text_color = 1;
            text_width = 2;
            rouway = ATRDIM_ROUND_OF;
            // round starts at -1; the meaning of this value is decided by the receiving side.
            round = -1;
            suppress = true;
            angtype = ATRDIM_DEGREE;
            dispang = ATRDIM_ARROW_ONE;
            tiltang = 0;
            // The arrow shapes use the same type value 2 as SxDraftAtrGeneral.arrow_type.
            arrow1_type = 2;
            arrow2_type = 2;
            aidline1 = 1;
            aidline2 = 1;
            term1_mark = ATRDIM_TERM_MARK_DISP;
            term2_mark = ATRDIM_TERM_MARK_DISP;
            dot = false;
            dimval_height = 4.0;
            dimval_width_ratio = 1.0;
            dimtol_ratio = 0.8;
            aidline_tilt = 0.0;
            arrow_width = 1.5;
            arrow_ang = 15.0;
            dot_diam = 1.0;
            dimval_scale = 1.0;
            space_ratio = 1.0;
            dimval_space = 1.0;
            underline1_len = 3.0;
            underline2_len = 1.0;
            // Default multiplier mode 1 with a multiplier of 0.0. The Notation defaults use the
            // same pair.
            multiple_mode = 1;
            multiple = 0.0;
            lres18 = 0;
            lres19 = 0;
            dres13 = 0.0;
            dres14 = 0.0;
            dres15 = 0.0;
            dres16 = 0.0;
            dres17 = 0.0;
            dres18 = 0.0;
            dres19 = 0.0;
        }
    }
}
