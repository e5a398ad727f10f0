/*
 * Holds a leader line used with symbols: arrow style, text height and ratios, arrow and dot sizes,
 * four fixed points and a list of up to 32 further points. symbol_type is read-only and always
 * reports SxGeomSymbol.SYMBOL_INDICATOR, so an indicator cannot be re-tagged through it.
 */
namespace sxnet
{
    /// <summary>引出し線（含シンボル用）の図形項目（section geometry）</summary>
    public class SxGeomIndicator : SxGeom
    {
        /* シンボルタイプ (指示線）*/
        public int symbol_type
        {
            // Has no backing field: every read returns the constant 9 from SxGeomSymbol.
            get
            {
                return (SxGeomSymbol.SYMBOL_INDICATOR);
            }
        }

        public SxCoordSys cs;       /* 座標系 */
        public int arrow_type;      /* 矢印種類 */
        public double height;       /* 上部文字高 */
        public double width_ratio;  /* 文字幅比率 */
        public double space_ratio;  /* 文字間隔比率 */
        public double arrow_width;  /* 矢印線最後の線長 */
        public double arrow_ang;    /* 矢印線最後の線の角度 */
        public double dot_diam;     /* ドット（黒丸・白丸共用）直径 */
        public SxPos pnt1;          /* 座標値 */
        public SxPos pnt2;          /* 座標値 */
        public SxPos pnt3;          /* 座標値 */
        public SxPos pnt4;          /* 座標値 */
        public int pnt_num;         /* 描いた PntList の数 */
        public SxPos[] pntlist;     /* 座標列 */

        /// <summary>引出し線（含シンボル用）の図形項目クラスのコンストラクタ</summary>
        public SxGeomIndicator()
        {
            cs = new SxCoordSys();
            type = SxGeom.TYPE_SYM_INDICATOR;
            arrow_type = 2;    /* レ型 */
            // Height 4.0 with width and spacing ratios of 1.0 are the same text defaults that
            // SxGeomSymbol uses.
            height = 4.0;
            width_ratio = 1.0;
            space_ratio = 1.0;
            arrow_width = 1.5;
            arrow_ang = 15.0;
            dot_diam = 1.0;
            pnt_num = 0;
            pnt1 = new SxPos();
            pnt2 = new SxPos();
            pnt3 = new SxPos();
            pnt4 = new SxPos();
            // Creates 32 slots that all hold null, while pnt_num starts at 0. Storing a point does
            // not update pnt_num, so the count and the filled entries are not kept in step by this
            // class.
            pntlist = new SxPos[32];
        }
    }
}
