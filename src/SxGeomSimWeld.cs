/*
 * Holds a simple weld symbol: kind, colour, width, tilt, overall size and start point, plus an
 * internal end point. pnt_num starts at 1 while both pnt and pnt1 are allocated.
 */
namespace sxnet
{
    /// <summary>シンプル溶接の図形項目</summary>
    public class SxGeomSimWeld : SxGeom
    {
        public SxCoordSys cs;    /* 座標系 */
        public int mark_type;    /* 種類 */
        public int color;        /* カラー */
        public int width;        /* 線幅 */
        public int tilt;         /* 傾き種別 */
        public double height;    /* 記号の総寸法 */
        public SxPos pnt;        /* 起点 */
        internal int pnt_num;      /* 座標数 */
        internal SxPos pnt1;       /* 座標値（終点） */

        /// <summary>シンプル溶接の図形クラスのコンストラクタ</summary>
        public SxGeomSimWeld()
        {
            type = SxGeom.TYPE_SIMWELD;
            cs = new SxCoordSys();
            mark_type = 1;
            color = 1;
            width = 2;
            tilt = 0;
            // An overall size of 4.0 and colour 1 with width 2 are the same defaults
            // SxGeomFinishMark uses.
            height = 4.0;
            pnt_num = 1;
            pnt = new SxPos();
            pnt1 = new SxPos();
        }
    }
}
