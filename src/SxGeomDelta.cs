/*
 * Holds a delta mark: where to draw it, its label text, text attributes and the side length, along
 * with internal kind, display and result slots. The constructor allocates the coordinate system,
 * position and text attributes and starts the label as an empty string, so a new mark has no null
 * member. Every numeric slot starts at zero except sidelen, which alone gets a non-zero default.
 */
namespace sxnet
{
    /// <summary>デルタマークの図形項目</summary>
    public class SxGeomDelta : SxGeom
    {
        public SxCoordSys cs;           /* 座標系 */
        public SxDraftAtrText atr_word;  /* デルタ用文字付属情報 */
        public double sidelen;           /* デルタマークの辺の長さ [%]*/

        public SxPos pnt;          /* 表示する位置 */
        public string txt;         /* マーク名称 */
        internal int lres00;       /* デルタの種類 */
        internal int lres01;       /* 結果項目（未使用）*/
        internal int lres02;       /* 結果項目（未使用）*/
        internal int lres03;       /* 結果項目（未使用）*/
        internal int lres04;       /* 結果項目（未使用）*/
        internal int lres05;       /* 表示種類 */
        internal int lres06;       /* 結果項目（未使用）*/
        internal int lres07;       /* 結果項目（未使用）*/
        internal int lres08;       /* 結果項目（未使用）*/
        internal int lres09;       /* 結果項目（未使用）*/
        internal double dres01;    /* 結果項目（未使用）*/
        internal double dres02;    /* 結果項目（未使用）*/
        internal double dres03;    /* 結果項目（未使用）*/
        internal double dres04;    /* 結果項目（未使用）*/
        internal double dres05;    /* 結果項目（未使用）*/
        internal double dres06;    /* 結果項目（未使用）*/
        internal double dres07;    /* 結果項目（未使用）*/
        internal double dres08;    /* 結果項目（未使用）*/
        internal double dres09;    /* 結果項目（未使用）*/

        /// <summary>デルタマーク図形項目クラスのコンストラクタ</summary>
        public SxGeomDelta()
        {
            type = SxGeom.TYPE_DELTA;
            cs = new SxCoordSys();
            atr_word = new SxDraftAtrText();
            // A delta mark created without an explicit side length uses 8; changing this value
            // changes the size of every such mark.
            sidelen = 8.0;
            pnt = new SxPos();
            txt = "";
            // lres00 holds the delta kind and lres05 the display kind; both start at 0, a value
            // this class gives no meaning to.
            lres00 = 0;
            lres01 = 0;
            lres02 = 0;
            lres03 = 0;
            lres04 = 0;
            lres05 = 0;
            lres06 = 0;
            lres07 = 0;
            lres08 = 0;
            lres09 = 0;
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
