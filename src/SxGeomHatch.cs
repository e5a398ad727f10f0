/*
 * Holds hatching settings: a pattern number, angle, offset, line pitch and, for an external
 * pattern, a file name and scale. Pattern numbers run from 1 to 8 for the numbered patterns and 9
 * for PATTERN_EX. Here cs is internal, unlike in most geometry classes, so callers outside the
 * assembly cannot reach it.
 */
namespace sxnet
{
    /// <summary>ハッチングの図形項目（中敷き）</summary>
    public class SxGeomHatch : SxGeom
    {
        /// <summary>1番パターン</summary>
        public const int PATTERN_01 = 1;
        /// <summary>2番パターン</summary>
        public const int PATTERN_02 = 2;
        /// <summary>3番パターン</summary>
        public const int PATTERN_03 = 3;
        /// <summary>4番パターン</summary>
        public const int PATTERN_04 = 4;
        /// <summary>5番パターン</summary>
        public const int PATTERN_05 = 5;
        /// <summary>6番パターン</summary>
        public const int PATTERN_06 = 6;
        /// <summary>7番パターン</summary>
        public const int PATTERN_07 = 7;
        /// <summary>8番パターン</summary>
        public const int PATTERN_08 = 8;
        /// <summary>外部指定パターン</summary>
        public const int PATTERN_EX = 9;

        internal SxCoordSys cs;   /* 座標系 */
        public int pattern;     /* パターン番号 */
        public double ang;      /* バイトの角度 */
        public double dist;     /* バイトの位置 */
        public double pitch;    /* 配置する線分の間隔 */
        public string ex_name;   /* 外部パターンファイル名 */
        public double ex_scale;  /* 外部パターンの拡大率 */

        /// <summary>ハッチングの図形項目のコンストラクタ</summary>
        public SxGeomHatch()
        {
            type = SxGeom.TYPE_HATCH;
            cs = new SxCoordSys();
            // Defaults give pattern 1 at an angle of 45 with offset 3.0 and pitch 0.5.
            pattern = PATTERN_01;
            ang = 45.0;
            dist = 3.0;
            pitch = 0.5;
            // ex_name starts empty rather than null, and ex_scale starts at 1.0, the identity
            // factor.
            ex_name = "";
            ex_scale = 1.0;
        }
    }
}
