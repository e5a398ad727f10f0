/*
 * Holds a free text label with leaders: up to 20 text lines, text attributes, vertical-line and
 * underline flags, leader lines and internal result slots. SxGeomLeadLine describes one leader as
 * an arrow style, a datum flag and a point list counted by pnt_num. The label's constructor sizes
 * the leader array from lead_line_num but puts no SxGeomLeadLine in it, so lead_line[0] is null
 * until a caller assigns one.
 */
namespace sxnet
{
    /// <summary>
    /// 任意文字場の図形項目（ラベル）
    /// </summary>
    public class SxGeomLabel : SxGeom
    {
        public SxCoordSys cs;    /* 座標系 */

        /// <summary>縦線表示フラグ</summary>
        public bool verline;

        /// <summary>下線表示フラグ</summary>
        public bool underline;
        /// <summary>引出し線の数</summary>
        public int lead_line_num;
        /// <summary>文字の行数</summary>
        public int text_line_num;
        /// <summary>文字の入った要素数文字配列</summary>
        public string[] txt;
        /// <summary>引出し線（文字場の場合は、１本か０本）の配列</summary>
        public SxGeomLeadLine[] lead_line;
        /// <summary>文字付属情報</summary>
        public SxDraftAtrText atr_word;
        internal int lres05;    /* 結果項目（文字数）*/
        internal int lres06;    /* 結果項目（行数）*/
        internal int lres07;    /* 未使用 */
        internal int lres08;    /* 未使用 */
        internal int lres09;    /* 未使用 */
        internal double dres00;  /* 結果項目（引出し線の水平投影長）*/
        internal double dres01;  /* 結果項目（引出し線（途中点までの線分）の垂直投影長）*/
        internal double dres02;  /* 結果項目（文字場（横線を含む部分）の水平投影長）*/
        internal double dres03;  /* 結果項目（文字場（横線を含む部分）の垂直投影長）*/
        internal double dres04;  /* 文字全体の上下辺の位置調整値（縦線等を付加した場合に調整する） */
        internal double dres05;  /* 文字全体の左右辺の位置調整値（縦線等を付加した場合に調整する） */
        internal double dres06;  /* 結果項目（未使用）*/
        internal double dres07;  /* 結果項目（未使用）*/
        internal double dres08;  /* 結果項目（未使用）*/
        internal double dres09;  /* 結果項目（未使用）*/

        /// <summary>任意文字場の図形項目（ラベル）</summary>
        public SxGeomLabel()
        {
            type = SxGeom.TYPE_LBL;
            cs = new SxCoordSys();
            verline = true;
            underline = true;
            // text_line_num starts at 0 even though txt gets 20 slots; the constructor does not
            // tie the two together.
            text_line_num = 0;
            // Must be set before the array below, whose length is read from it. Changing it later
            // does not resize lead_line.
            lead_line_num = 1;
            txt = new string[20];
            SxSys.clear_str(txt);
            // With lead_line_num at 1 this creates a single slot holding null.
            lead_line = new SxGeomLeadLine[lead_line_num];
            atr_word = new SxDraftAtrText();
            // All result slots start at zero and are not computed in this class.
            lres05 = 0;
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
        }
    }
    /// <summary>
    /// 引出し線の情報
    /// </summary>
    public class SxGeomLeadLine
    {
        /// <summary>矢印形状種別</summary>
        public int arrow_type;
        /// <summary>データム用引出し線フラグ</summary>
        public bool is_datum;
        /// <summary>座標列（末端から指定）の数（＝SXGEOM.POTL）</summary>
        public int pnt_num;
        /// <summary>座標列（末端から指定）配列（＝sxgeom.POTL）</summary>
        public SxPos[] pntlist;
        /// <summary>引出し線のコンストラクタ</summary>
        public SxGeomLeadLine()
        {
            // Arrow style 2 is the same default that SxGeomIndicator and SxGeomSmark use.
            arrow_type = 2;
            is_datum = false;
            pnt_num = 0;
            // pntlist starts null with pnt_num 0, so the array has to be allocated before any
            // point can be stored.
            pntlist = null;
        }
    }
}
