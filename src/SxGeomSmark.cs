/*
 * Holds a mark built from up to nine text fields, an optional circle and leader lines, together
 * with a coordinate system, text attributes, removal and streak direction codes, a format code and
 * internal result slots. Removal codes run from 0 to 2, streak codes from 0 to 8 and format codes
 * are 0 or 1, each given as a named constant. The constructor sets every text field to an empty
 * string and every result to zero. It leaves lead_line null with lead_line_num 0, so the leader
 * array has to be created before a leader can be added.
 */
namespace sxnet
{
    /// <summary>切断マークの図形項目</summary>
    public class SxGeomSmark : SxGeom
    {
        /// <summary>指定方向に捨てない</summary>
        public const int REMOVTYP_NOREMOVE = 0;

        /// <summary>指定方向に捨てる</summary>
        public const int REMOVTYP_REMOVE = 1;

        /// <summary>設定してもなにもしない</summary>
        public const int REMOVTYP_NODEL = 2;

        /// <summary>縞模様の方向はなし</summary>
        public const int STREAK_NONE = 0;

        /// <summary>縞模様の方向は指示線の水平</summary>
        public const int STREAK_PAR = 1;

        /// <summary>縞模様の方向は指示線の垂直</summary>
        public const int STREAK_VER = 2;

        /// <summary>縞模様の方向は指示線に対して平行な辺（長い方）</summary>
        public const int STREAK_X = 3;

        /// <summary>縞模様の方向は指示線に対して垂直な辺（長い方）</summary>
        public const int STREAK_M = 4;

        /// <summary>縞模様の方向は指示線から見たテキストの方向（長い方）</summary>
        public const int STREAK_C = 5;

        /// <summary>縞模様の方向は指示線から見たテキストの方向（短い方）</summary>
        public const int STREAK_R = 6;

        /// <summary>縞模様の方向は矢印おりかえし線から見たテキストの方向</summary>
        public const int STREAK_N = 7;

        /// <summary>縞模様の方向は指示線に対して平行な辺（短い方）</summary>
        public const int STREAK_P = 8;

        /// <summary>文字核の定義は JIS B0031-1994</summary>
        public const int JIS_B0031_1994 = 0;

        /// <summary>文字核の定義は JIS B0031-2003</summary>
        public const int JIS_B0031_2003 = 1;

        // 編集する文字核（SxEntSeg.editDimText）
        internal const int FORMAT_DIM = JIS_B0031_2003;
        /// <summary>
        /// FORMAT_DIM and FORMAT_DIMW are aliases: FORMAT_DIM equals JIS_B0031_2003, which is 1,
        /// and FORMAT_DIMW equals JIS_B0031_1994, which is 0. Renumbering either base constant
        /// changes them too.
        /// </summary>
        internal const int FORMAT_DIMW = JIS_B0031_1994;

        /* SMARK で追加された各項目の意味 */
        public SxCoordSys cs;   /* 座標系 */

        /// <summary>文字付属情報</summary>
        public SxDraftAtrText atr_word;

        /// <summary>
        /// remove_type takes a REMOVTYP_* value and streak_dir a STREAK_* value; both are plain
        /// int, so nothing here rejects a value outside those sets.
        /// </summary>
        public int remove_type;    /* 方向種別 */
        public int streak_dir;     /* 縞方向種別 */
        /// <summary>
        /// Holds JIS_B0031_1994 or JIS_B0031_2003. The constructor picks the first, which equals
        /// FORMAT_DIMW, not FORMAT_DIM.
        /// </summary>
        public int format;         /* 文字核 */
        public bool circle_mark; /* マーク円無し/有り */
        internal int lres06;       /* 結果項目（改行間隔）*/
        internal int lres07;       /* 結果項目（未使用）*/
        internal int lres08;       /* 未使用 */
        internal int lres09;       /* 未使用 */
        internal double dres00;    /* 結果項目（文字の角度）*/
        internal double dres01;    /* 結果項目（文字の下側と外枠線の間隔）*/
        internal double dres02;    /* 結果項目（文字の大きい方の幅）*/
        internal double dres03;    /* 結果項目（文字の小さい方の幅）*/
        internal double dres04;    /* 結果項目（マーク円中心と文字の垂直オフセット）*/
        internal double dres05;    /* 結果項目（マーク円中心と文字の水平オフセット）*/
        internal double dres06;    /* 結果項目（外枠線の大きい方角部のR）*/
        internal double dres07;    /* 結果項目（外枠線の小さい方角部のR）*/
        internal double dres08;    /* 結果項目（外枠線最長辺長）*/
        internal double dres09;    /* 結果項目（外枠線最短辺長）*/
        /// <summary>
        /// The bracketed numbers give each field's position in a nine-entry sequence, from val1 at
        /// 0 to parm3 at 8. They do not follow the field names, so proway is entry 4 and cut_word
        /// entry 5.
        /// </summary>
        public string val1;        /* [0] 数値フィールド（上側右寄せ 1 行目）*/
        public string val2;        /* [1] 数値フィールド（上側右寄せ 2 行目）*/
        public string val3;        /* [2] 数値フィールド（上側中央寄せ 1 行目）*/
        public string val4;        /* [3] 数値フィールド（上側中央寄せ 2 行目）*/
        public string proway;      /* [4] 数値フィールド（下側左寄せ 1 行目）*/
        public string cut_word;    /* [5] 数値フィールド（下側左寄せ 2 行目）*/
        public string parm1;       /* [6] 数値フィールド（下側中央寄せ 1 行目）*/
        public string parm2;       /* [7] 数値フィールド（下側中央寄せ 2 行目）*/
        public string parm3;       /* [8] 数値フィールド（下側右寄せ 1 行目）*/
        internal string cres09;    /* 結果項目（未使用）*/
        public SxPos pnt;          /* 指示線の切断点（２次元値を３次元値で指定）*/
        internal int arrow_type;   /* 引出し線の矢印形状種別（(IS 1101-2014 コンバートで切断マークには未使用） */

        /// <summary>
        /// lead_line_num and lead_line are set separately; the constructor gives 0 and null, and
        /// nothing here keeps the count equal to the array length.
        /// </summary>
        public int lead_line_num;          /* 引き出し線の数 */
        public SxGeomLeadLine[] lead_line; /* 引出し線 */

        /// <summary>切断マークの図形項目クラスのコンストラクタ</summary>
        public SxGeomSmark()
        {
            type = SxGeom.TYPE_SMRK;
            cs = new SxCoordSys();
            atr_word = new SxDraftAtrText();
            // New marks start with REMOVTYP_NOREMOVE, STREAK_NONE and no circle.
            remove_type = REMOVTYP_NOREMOVE;
            streak_dir = STREAK_NONE;
            format = JIS_B0031_1994;
            circle_mark = false;
            lead_line_num = 0;
            lead_line = null;
            val1 = "";
            val2 = "";
            val3 = "";
            val4 = "";
            proway = "";
            cut_word = "";
            parm1 = "";
            parm2 = "";
            parm3 = "";
            // pnt is the only point allocated here; leader points belong to the SxGeomLeadLine
            // entries.
            pnt = new SxPos();
            /* 矢印影種別の初期値設定は不要だが、（図読取りで用途不明の場合、default として OXFIG へ出力するために設定しておく） */
            arrow_type = 2;
            // Every internal result slot, and cres09 below, starts at zero or an empty string.
            lres06 = 0;
            lres07 = 0;
            lres08 = 0;
            lres09 = 0;
            dres00 = 0.0;
            dres01 = 0.0;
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
