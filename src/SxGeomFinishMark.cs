/*
 * Holds a finish mark: coordinate system, mark kind, colour, width, side length and position.
 * mark_type takes one of FINISH_MARK1 to FINISH_MARK5, whose values are 1 to 5, and is a plain
 * int, so nothing here rejects other values.
 */
namespace sxnet
{
    /// <summary>仕上げ記号の図形項目</summary>
    public class SxGeomFinishMark : SxGeom
    {
        /// <summary>目差しビ記号（L型目差し）</summary>
        public const int FINISH_MARK1 = 1;

        /// <summary>目差しビ記号（筆記体E型目差し）</summary>
        public const int FINISH_MARK2 = 2;

        /// <summary>目差しビ記号（筆記体F型目差し）</summary>
        public const int FINISH_MARK3 = 3;

        /// <summary>目差しビ記号（筆記体P型目差し）</summary>
        public const int FINISH_MARK4 = 4;

        /// <summary>目差しビ記号（筆記体P限定型目差し）</summary>
        public const int FINISH_MARK5 = 5;

        public SxCoordSys cs;     /* 座標系 */
        public int mark_type;     /* 記号の種類 */
        public int color;         /* カラー番号 */
        public int width;         /* 幅 */
        public double side_leng;  /* 記号サイズを表わす辺長 */
        public SxPos pnt;         /* 座標値 */

        /// <summary>仕上げ記号のジオメトリのコンストラクタ</summary>
        public SxGeomFinishMark()
        {
            // cs is assigned before type here; the order has no effect because neither assignment
            // depends on the other.
            cs = new SxCoordSys();
            type = SxGeom.TYPE_FMRK;
            // A new mark is of the first kind, FINISH_MARK1.
            mark_type = FINISH_MARK1;
            color = 1;
            width = 2;
            // Side length 4.0 is the size a mark gets when a caller leaves it unchanged.
            side_leng = 4.0;
            pnt = new SxPos();
        }
    }
}
