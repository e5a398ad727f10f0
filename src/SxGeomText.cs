/*
 * Holds a block of text: coordinate system, base-point code, arrangement code, the base point
 * itself, up to 20 lines and text attributes, plus internal result slots. The constructor fixes
 * txt at 20 slots and sets text_line_num to 0. The two are not tied together, so filling lines
 * does not update the count. Every result slot starts at zero.
 */
namespace sxnet
{
    /// <summary>文字場の図形項目</summary>
    public class SxGeomText : SxGeom
    {
        public SxCoordSys cs;       /* 座標系 */
        public int base_pnt;        /* 基準点位置 */
        public int way;             /* 配列の種類 */
        public SxPos pnt;           /* 基準点位置（base_pnt）の座標値 */
        public string[] txt;           /* 各行の文字 */
        public SxDraftAtrText atr_word;      /* 文字付属情報 */
        public int text_line_num;   /* 配置する文字行数 */
        internal int lres03;        /* 結果項目（文字数）*/
        internal int lres04;        /* 結果項目（文字の段落数）*/
        internal int lres05;        /* 未使用 */
        internal int lres06;        /* 未使用 */
        internal int lres07;        /* 未使用 */
        internal int lres08;        /* 未使用 */
        internal int lres09;        /* 未使用 */
        internal double dres00;      /* 基準点の垂直位置 */
        internal double dres01;      /* 基準点の水平位置 */
        internal double dres02;      /* 結果項目（文字行の総行送り数）*/
        internal double dres03;      /* 結果項目（文字場の高さ）*/
        internal double dres04;      /* 結果項目（水平方向に配置する文字場の場合の垂直位置）*/
        internal double dres05;      /* 結果項目（水平方向に配置する文字場の場合の水平位置）*/
        internal double dres06;      /* 結果項目（垂直方向に配置する文字場の場合の垂直位置）*/
        internal double dres07;      /* 結果項目（未使用）*/
        internal double dres08;      /* 結果項目（未使用）*/
        internal double dres09;      /* 結果項目（未使用）*/

        /// <summary>文字場の図形項目</summary>
        public SxGeomText()
        {
            type = SxGeom.TYPE_NOTE;
            cs = new SxCoordSys();
            // base_pnt starts at 7 and way at 3; pnt holds the coordinates of whichever base point
            // base_pnt selects.
            base_pnt = 7;
            way = 3;
            pnt = new SxPos();
            // Twenty slots are created and passed to SxSys.clear_str before any line is set, the
            // same steps SxGeomLabel follows.
            txt = new string[20];
            SxSys.clear_str(txt);
            atr_word = new SxDraftAtrText();
            text_line_num = 0;
            // The result slots are only zeroed here; no code in this class computes them.
            lres03 = 0;
            lres04 = 0;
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
}
