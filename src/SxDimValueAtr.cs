namespace sxnet
{
    /// <summary>
    /// Attributes of a dimension value: marks, leading and trailing words, tolerance, frames and
    /// lines, and the text strings. The constants are the allowed values for mark2, mark3 and
    /// tolexist.
    /// </summary>
    public class SxDimValueAtr
    {
        /// <summary>
        /// 第１引数(マーク有無指定) マークなし
        /// </summary>
        public const int ATRDIM_MARK_NONE = 0;

        /// <summary>
        /// 第２引数(正方形マークの有無指定) smark
        /// </summary>
        public const int ATRDIM_MARK2_SMK = 1;

        /// <summary>
        /// 第２引数(正方形マークの有無指定) qmark
        /// </summary>
        public const int ATRDIM_MARK2_QMK = 2;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) fai mark
        /// </summary>
        public const int ATRDIM_MARK3_FAIMK = 1;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) stsq mark
        /// </summary>
        public const int ATRDIM_MARK3_SQMK = 2;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) r mark
        /// </summary>
        public const int ATRDIM_MARK3_RMK = 3;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) c mark
        /// </summary>
        public const int ATRDIM_MARK3_CMK = 4;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) t mark
        /// </summary>
        public const int ATRDIM_MARK3_TMK = 5;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) m mark
        /// </summary>
        public const int ATRDIM_MARK3_MMK = 6;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) arc mark
        /// </summary>
        public const int ATRDIM_MARK3_ARCMK = 7;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) cr mark
        /// </summary>
        public const int ATRDIM_MARK3_CRMK = 8;

        /// <summary>
        /// 第３引数(キャラクタ指定文字) opt mark
        /// </summary>
        public const int ATRDIM_MARK3_OPT = 9;

        /// <summary>
        /// 寸法公差値の有無指定（寸法公差値なし）
        /// </summary>
        public const int ATRDIM_TOL_NONE = 0;

        /// <summary>
        /// 寸法公差値の有無指定（片側公差）
        /// </summary>
        public const int ATRDIM_TOL_ONE = 1;

        /// <summary>
        /// 寸法公差値の有無指定（両側公差）
        /// </summary>
        public const int ATRDIM_TOL_TWO = 2;

        /// <summary>
        /// 寸法値表示有無
        /// </summary>
        public bool disp;

        /// <summary>
        /// マーク有無指定
        /// </summary>
        public bool mark1;

        /// <summary>
        /// 正方形マーク有無指定(ATRDIM_MARK2_SMK,ATRDIM_MARK2_QMK)
        /// </summary>
        public int mark2;

        /// <summary>
        /// キャラクタ指定文字(ATRDIM_MARK3_FAIMK,...)
        /// </summary>
        public int mark3;

        /// <summary>
        /// 前置語有無指定
        /// </summary>
        public bool fwordexist;

        /// <summary>
        /// 後置語有無指定
        /// </summary>
        public bool bwordexist;

        /// <summary>
        /// 下段文字列有無指定
        /// </summary>
        public bool dwordexist;

        /// <summary>
        /// 寸法公差値の有無指定
        /// </summary>
        public int tolexist;

        /// <summary>
        /// 囲み線指定
        /// </summary>
        public bool frame;

        /// <summary>
        /// 下線の有無指定
        /// </summary>
        public bool underline;

        /// <summary>
        /// 訂正線の有無指定
        /// </summary>
        public bool correctline;

        /// <summary>
        /// 参考寸法表記種別指定
        /// </summary>
        public bool val_refer;

        /// <summary>
        /// 参考公差表記種別指定
        /// </summary>
        public bool tol_refer;

        /// <summary>
        /// 寸法値表記種別
        /// </summary>
        public bool dimval_type;

        /// <summary>
        /// Reserved fields, set to zero by the constructor.
        /// </summary>
        internal int lres14;
        internal int lres15;
        internal int lres16;
        internal int lres17;
        internal int lres18;
        internal int lres19;

        /// <summary>
        /// 第１寸法値
        /// </summary>
        public double dist1;

        /// <summary>
        /// 第２寸法値
        /// </summary>
        public double dist2;

        /// <summary>
        /// Reserved fields, set to zero by the constructor.
        /// </summary>
        internal double dres02;
        internal double dres03;
        internal double dres04;
        internal double dres05;
        internal double dres06;
        internal double dres07;
        internal double dres08;
        internal double dres09;

        /// <summary>
        /// 前置語
        /// </summary>
        public string frontword;

        /// <summary>
        /// 後置語
        /// </summary>
        public string backword;

        /// <summary>
        /// 下段文字列
        /// </summary>
        public string downword;

        /// <summary>
        /// 上公差値文字列
        /// </summary>
        public string upper_tolword;

        /// <summary>
        /// 下公差値文字列
        /// </summary>
        public string down_tolword;

        /// <summary>
        /// 寸法値文字列
        /// </summary>
        public string valword;

        /// <summary>
        /// 補助寸法値文字列
        /// </summary>
        public string hmword;

        /// <summary>
        /// opt の指定文字(ATRDIM_MARK3_OPT 指定時のみ有効)
        /// </summary>
        public string opt_word;

        /// <summary>
        /// 参考寸法表記時編集文字列
        /// </summary>
        public string str_num;

        /// <summary>
        /// Reserved field, set to an empty string by the constructor.
        /// </summary>
        internal string cres09;

        /// <summary>
        /// All strings start empty rather than null, so they can be formatted without a null check.
        /// </summary>
        public SxDimValueAtr()
        {
            disp = true;
            mark1 = false;
            // mark2 and mark3 start at ATRDIM_MARK_NONE (0), a value outside the listed mark
            // constants, meaning no mark.
            mark2 = ATRDIM_MARK_NONE;
            mark3 = ATRDIM_MARK_NONE;
            fwordexist = false;
            bwordexist = false;
            dwordexist = false;
            tolexist = ATRDIM_TOL_NONE;
            frame = false;
            underline = false;
            correctline = false;
            val_refer = false;
            tol_refer = false;
            // dimval_type is the only flag that defaults to true, apart from disp.
            dimval_type = true;
            dist1 = 0.0;
            dist2 = 0.0;
            frontword = "";
            backword = "";
            downword = "";
            upper_tolword = "";
            down_tolword = "";
            valword = "";
            hmword = "";
            opt_word = "";
            str_num = "";
            lres14 = 0;
            lres15 = 0;
            lres16 = 0;
            lres17 = 0;
            lres18 = 0;
            lres19 = 0;
            dres02 = 0.0;
            dres03 = 0.0;
            dres04 = 0.0;
            dres05 = 0.0;
            dres06 = 0.0;
            dres07 = 0.0;
            dres08 = 0.0;
            dres09 = 0.0;
            cres09 = "";
        }
    }
}
