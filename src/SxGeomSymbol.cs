/*
 * Holds a symbol placed at one point with a size and text ratios, together with the integer codes
 * that select which symbol is drawn. Codes 1 to 9 cover finish, centring, sheet-metal, nailing,
 * parting-line and indicator symbols. Codes 10 to 29 form the S group and 30 to 49 the R group.
 * The extra mid-finish symbols take 50 and 51, after the R group, although they are declared next
 * to SYMBOL_MID1. SxGeomSymbolMetal, a second class here, draws a symbol from three parameter
 * points with colour and width.
 */
namespace sxnet
{
    /// <summary>（引出用）シンボルの図形項目（section geometry）</summary>
    public class SxGeomSymbol : SxGeom
    {
        /// <summary>仕上面記号</summary>
        public const int SYMBOL_FINAL = 1;

        /// <summary>仕上面間記号１</summary>
        public const int SYMBOL_MID1 = 2;

        /// <summary>仕上面間記号２</summary>
        public const int SYMBOL_MID2 = 50;

        /// <summary>仕上面間記号３</summary>
        public const int SYMBOL_MID3 = 51;

        /// <summary>中心・芯出し（固定）</summary>
        public const int SYMBOL_CENTER_FIX = 3;

        /// <summary>中心・芯出し（移動可）</summary>
        public const int SYMBOL_CENTER_TAIL = 4;

        /// <summary>中心・芯出し（長穴）</summary>
        public const int SYMBOL_CENTER_SPR = 5;

        /// <summary>板金記号</summary>
        public const int SYMBOL_METAL = 6;

        /// <summary>釘打ち作業指示シンボル</summary>
        public const int SYMBOL_NAIL_ZIP = 7;

        /// <summary>見切り線</summary>
        public const int SYMBOL_MIKIRI = 8;

        /// <summary>寸法補助シンボル種類（OXFIG または Editor 独自で規定した種類）</summary>
        public const int SYMBOL_INDICATOR = 9;

        /* 以下の SYMBOL は、ISO8302 で定義されるシンボル関連 */

        /// <summary>加工方法を図面に記入しない場合に使う記号</summary>
        public const int SYMBOL_S = 10;

        /// <summary>除去加工を必要としない複数の加工方法で実現できる素材表面に適用する記号</summary>
        public const int SYMBOL_S1 = 11;

        /// <summary>除去加工が要求された素材表面に適用する記号</summary>
        public const int SYMBOL_S2 = 12;

        /// <summary>除去加工が使用禁止で場合に適用する記号</summary>
        public const int SYMBOL_S3 = 13;

        /// <summary>指示記号３つと必要なパラメータを使用して記入する拡張部分</summary>
        public const int SYMBOL_S4 = 14;

        /// <summary>単歯工具スクレーパを使っての手仕上げ面</summary>
        public const int SYMBOL_S5 = 15;

        /// <summary>マルチポイントツールを使っての手仕上げ面</summary>
        public const int SYMBOL_S6 = 16;

        /// <summary>硬軸またはフォーマを使っての手仕上げ面</summary>
        public const int SYMBOL_S7 = 17;

        /// <summary>ペイントブラシを使っての手仕上げ面</summary>
        public const int SYMBOL_S8 = 18;

        /// <summary>刃物で手仕上げ加工し、引きずり面を持つ面</summary>
        public const int SYMBOL_S9 = 19;

        /// <summary>
        /// SYMBOL_S10 to SYMBOL_S19 continue the S group with codes 20 to 29. Throughout the group
        /// a constant's value is its suffix plus 10: SYMBOL_S1 is 11, SYMBOL_S15 is 25.
        /// </summary>
        public const int SYMBOL_S10 = 20;
        public const int SYMBOL_S11 = 21;
        public const int SYMBOL_S12 = 22;
        public const int SYMBOL_S13 = 23;
        public const int SYMBOL_S14 = 24;
        public const int SYMBOL_S15 = 25;
        public const int SYMBOL_S16 = 26;
        public const int SYMBOL_S17 = 27;
        public const int SYMBOL_S18 = 28;
        public const int SYMBOL_S19 = 29;

        /// <summary>特別な加工（または行程）要素を指定するだけの記号</summary>
        public const int SYMBOL_R = 30;

        /// <summary>標準スペースイング記号</summary>
        public const int SYMBOL_R1 = 31;

        /// <summary>粗スペースイング記号</summary>
        public const int SYMBOL_R2 = 32;

        /// <summary>密スペースイング記号</summary>
        public const int SYMBOL_R3 = 33;

        /// <summary>溶射記号</summary>
        public const int SYMBOL_R4 = 34;

        /// <summary>熱処理記号</summary>
        public const int SYMBOL_R5 = 35;

        /// <summary>コールドピーニング（ショットピーニング）記号</summary>
        public const int SYMBOL_R6 = 36;

        /// <summary>火炎硬化記号</summary>
        public const int SYMBOL_R7 = 37;

        /// <summary>研磨法記号</summary>
        public const int SYMBOL_R8 = 38;

        /// <summary>研り(みがき)法記号</summary>
        public const int SYMBOL_R9 = 39;

        /// <summary>ゆず肌記号</summary>
        public const int SYMBOL_R10 = 40;

        /// <summary>研削き裂き停止装置記号</summary>
        public const int SYMBOL_R11 = 41;

        /// <summary>研磨傷装置記号</summary>
        public const int SYMBOL_R12 = 42;

        /// <summary>非パラメータ記号と関連する指示記号を使用して記入する拡張部分</summary>
        public const int SYMBOL_R13 = 43;

        /// <summary>パラメータ記号と関連する指示記号を使用して記入する拡張部分</summary>
        public const int SYMBOL_R14 = 44;

        /// <summary>パラメータ記号・非パラメータ記号の補助記入の規則</summary>
        public const int SYMBOL_R15 = 45;

        /// <summary>拡張スペースイング記号</summary>
        public const int SYMBOL_R16 = 46;

        /// <summary>プラズマ溶射記号</summary>
        public const int SYMBOL_R17 = 47;

        /// <summary>レーザーピーニング記号</summary>
        public const int SYMBOL_R18 = 48;

        /// <summary>逆方向加工の記号</summary>
        public const int SYMBOL_R19 = 49;

        /// <summary>
        /// symbol_type holds one of the SYMBOL_* codes above. It is a plain int, so values outside
        /// them are not rejected here.
        /// </summary>
        public SxCoordSys cs;   /* 座標系 */
        public int symbol_type; /* 記号の種類 */
        public double height;   /* 記号の大きさ */
        public double width_ratio; /* 文字の相対幅 */
        public double space_ratio; /* 文字の相対間隔 */
        public SxPos pnt;       /* 記号の点 */

        /// <summary>（引出用）シンボルの図形項目クラスのコンストラクタ</summary>
        public SxGeomSymbol()
        {
            cs = new SxCoordSys();
            type = SxGeom.TYPE_SYMBOL;
            // Starts at 0, below SYMBOL_FINAL, which is 1, so a new symbol carries no declared
            // kind until one is assigned.
            symbol_type = 0;
            // Height 4.0 with width and spacing ratios of 1.0 gives the same default text sizing
            // as SxGeomIndicator.
            height = 4.0;
            width_ratio = 1.0;
            space_ratio = 1.0;
            pnt = new SxPos();
        }
    }
    /// <summary>局所形体の特性記号を除くシンボルを描くための図形情報（SYMBOL）</summary>
    public class SxGeomSymbolMetal : SxGeom
    {
        /// <summary>
        /// All public fields, including the three parameter points, are allocated or set by the
        /// constructor below, so none is null on a new instance.
        /// </summary>
        public SxCoordSys cs; /* 座標系 */
        public int symbol_type; /* シンボルの種類 */
        public int color; /* カラー番号 */
        public int width; /* 線幅の三角形記号の辺の長さ */
        public SxPos pnt1; /* パラメータ１ */
        public SxPos pnt2; /* パラメータ２ */
        public SxPos pnt3; /* パラメータ３ */

        /// <summary>局所形体の特性記号を除くシンボルを描くための図形情報（SYMBOL）のコンストラクタ</summary>
        public SxGeomSymbolMetal()
        {
            cs = new SxCoordSys();
            type = SxGeom.TYPE_SYM_METAL;
            // symbol_type takes the same value as type, TYPE_SYM_METAL, rather than one of the
            // SYMBOL_* codes of SxGeomSymbol.
            symbol_type = SxGeom.TYPE_SYM_METAL;
            // Colour 1 and width 2 match the defaults of SxGeomFinishMark and SxGeomSimWeld.
            color = 1;
            width = 2;
            pnt1 = new SxPos();
            pnt2 = new SxPos();
            pnt3 = new SxPos();
        }
    }
}
