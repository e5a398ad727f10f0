/*
 * Holds a section cut line: coordinate system, cut position, arrow point, label name and text
 * attributes, plus internal result slots for character count, line count and angles. The
 * constructor gives every reference field a fresh object or an empty string and zeroes every
 * result, so nothing is null on a new instance.
 */
namespace sxnet
{
    /// <summary>切断線の図形項目</summary>
    public class SxGeomCutLine : SxGeom
    {
        public SxCoordSys cs;          /* 座標系 */
        public bool arrow;             /* 矢印フラグ （既定値は、矢印を表示させる）*/
        public string name;            /* 切断線名称 */
        public SxPos pnt1;             /* 切断線の座標値（切断位置）*/
        public SxPos pnt2;             /* 切断矢印点の座標値 */
        public SxDraftAtrText atr_word;  /* 文字付属情報 */
        internal int lres01;           /* 結果項目（文字数）*/
        internal int lres02;           /* 結果項目（行数）*/
        internal int lres03;           /* 未使用 */
        internal int lres04;           /* 未使用 */
        internal double dres00;        /* 結果項目（矢印方向角度）*/
        internal double dres01;        /* 結果項目（切断傾き角）*/
        internal double dres02;        /* 結果項目（文字の中心と P1 P2 の成す角度）*/

        /// <summary>切断線のジオメトリのコンストラクタ</summary>
        public SxGeomCutLine()
        {
            type = SxGeom.TYPE_CUTLINE;
            cs = new SxCoordSys();
            arrow = true;
            // The name starts as an empty string, not null, so it can be measured or joined
            // without a null check.
            name = "";
            pnt1 = new SxPos();
            pnt2 = new SxPos();
            atr_word = new SxDraftAtrText();
            // All result slots start at zero and are not set anywhere in this class.
            lres01 = 0;
            lres02 = 0;
            lres03 = 0;
            lres04 = 0;
            dres00 = 0.0;
            dres01 = 0.0;
            dres02 = 0.0;
        }
    }
}
