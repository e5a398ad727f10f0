namespace sxnet
{
    /// <summary>
    /// Spacing and length settings for dimension forms, notes and progressive marks.
    /// </summary>
    public class SxDraftAtrDimForm
    {
        /// <summary>
        /// 寸法値スペース比
        /// </summary>
        public double dimval_space;

        /// <summary>
        /// 注記文下線長さ
        /// </summary>
        public double note_underline_len;

        /// <summary>
        /// 第１下線長さ
        /// </summary>
        public double underline1_len;

        /// <summary>
        /// 第２下線長さ
        /// </summary>
        public double underline2_len;

        /// <summary>
        /// 段付き間隔
        /// </summary>
        public double step_space;

        /// <summary>
        /// プログレッシブ径
        /// </summary>
        public double prog_diameter;

        /// <summary>
        /// プログレッシブ間隔
        /// </summary>
        public double prog_space;

        /// <summary>
        /// プログレッシブ文字列ボックス長さ
        /// </summary>
        public double prog_bend_width;

        /// <summary>
        /// 注記文文間
        /// </summary>
        public double note_space;

        /// <summary>
        /// The underline lengths 3.0 and 1.0 and the spacing 1.0 match the SxDimLineAtr defaults.
        /// </summary>
        internal SxDraftAtrDimForm()
        {
            dimval_space = 1.0;
            note_underline_len = 2.0;
            underline2_len = 1.0;
            underline1_len = 3.0;
            step_space =9.0;
            prog_diameter = 2.5;
            prog_space = 3.0;
            prog_bend_width = 5.0;
            note_space = 1.0;
        }
    }
}
