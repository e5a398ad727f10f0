namespace sxnet
{
    /// <summary>
    /// Text attributes. Other attribute classes create this and then change only the values they
    /// need, such as height.
    /// </summary>
    public class SxDraftAtrText
    {
        /// <summary>
        /// フォントファイル情報の有無
        /// </summary>
        public bool font;

        /// <summary>
        /// フォントファイル名
        /// </summary>
        public string font_name;

        /// <summary>
        /// 文字高さ
        /// </summary>
        public double height;

        /// <summary>
        /// 横倍率
        /// </summary>
        public double width_ratio;

        /// <summary>
        /// 文字傾き
        /// </summary>
        public int tilt;

        /// <summary>
        /// 文字間隔倍率
        /// </summary>
        public double space_ratio;

        /// <summary>
        /// 行間
        /// </summary>
        public double row_space;

        /// <summary>
        /// 色
        /// </summary>
        public int color;

        /// <summary>
        /// 線幅
        /// </summary>
        public int width;

        /// <summary>
        /// Default text: no font file and an empty font name, height 4.0, row spacing 2.5, color 1,
        /// width 2.
        /// </summary>
        public SxDraftAtrText() {
            font = false;
            font_name = "";
            height = 4.0;
            width_ratio = 1.0;
            space_ratio = 1.0;
            tilt = 0;
            row_space = 2.5;
            color = 1;
            width = 2;
        }
    }
}
